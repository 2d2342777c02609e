/*
 * Declares async mail sending, where both flags default to false.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace zennorex.Core
{
	public interface IMailService
	{
		Task<bool> SendMailAsync (string MailBody, bool errorMail = false, bool genericError = false);
	}
}
