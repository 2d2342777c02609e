/*
 * Declares one async load of a SoapMeterItem from a contract id and a token.
 */
namespace zennorex.Core
{
     using System.Net.Http;
     using System.Threading.Tasks;

    public interface IMeterSoapService
    {
        Task<SoapMeterItem> LoadMeters(string contractId, string token);
    }
}
