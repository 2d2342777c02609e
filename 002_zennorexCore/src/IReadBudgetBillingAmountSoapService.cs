/*
 * Declares one async read of a SoapBudgetBillingAmount from a contract id and an access token.
 */
namespace zennorex.Core

{
    using System.Threading.Tasks;
    using System.Xml.XPath;
    using System.Net.Http;
    using LoggerService;

    public interface IReadBudgetBillingAmountSoapService
    {
        Task<SoapBudgetBillingAmount> ReadBudgetBillingAmount(string contractId, string accessToken);
    }
}
