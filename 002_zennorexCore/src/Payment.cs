/*
 * Holds one payment line of a budget billing plan in app form. It converts into that form from
 * either the SOAP payment or the payment view model, copying the fields across.
 */
using zennorex.Core.Models.Disagio;

namespace zennorex.Core
{
    public class Payment
	{     
        public PaymentsConsumptionType Consumption_Type { get; set; }

        public string Consumption_Descr { get; set; }

        public decimal Amount { get; set; }

        public string Curreny { get; set; }

        public bool Editable { get; set; }

		internal static Payment FromSoapPayment(SoapPayment payment)
		{
			return new Payment()
			{
				Amount = payment.Amount,
				Consumption_Descr = payment.Consumption_Descr,
				Curreny = payment.Curreny,
				Editable = payment.Editable,
				Consumption_Type = payment.Consumption_Type
			};
		}

        internal static Payment FromPaymentViewModel(PaymentViewModel paymentViewModel, decimal newAmount)
        {
            return new Payment()
            {
                Amount = (newAmount == decimal.Zero) ? paymentViewModel.Amount : paymentViewModel.NewAmount,
                Consumption_Descr = paymentViewModel.ConsumptionDescription,
                Curreny = paymentViewModel.Currency,
                Editable = paymentViewModel.Editable,
                Consumption_Type = paymentViewModel.ConsumptionType
            };
        }
	}
}
