/*
 * Carries one payment line as the SOAP layer returns it; Payment.FromSoapPayment copies every
 * property into a Payment.
 */
using zennorex.Core.Models.Disagio;

namespace zennorex.Core
{
    public class SoapPayment
    {     
        public PaymentsConsumptionType Consumption_Type { get; set; }

        public string Consumption_Descr { get; set; }

        public decimal Amount { get; set; }

        public string Curreny { get; set; }

        public bool Editable { get; set; }
    }
}
