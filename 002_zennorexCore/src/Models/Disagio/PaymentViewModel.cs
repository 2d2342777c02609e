/*
 * Holds one payment's type, amount and currency together with the edited NewAmount.
 */
using zennorex.Core.Resources;

namespace zennorex.Core.Models.Disagio
{
	public class PaymentViewModel
	{
		public PaymentsConsumptionType ConsumptionType { get; set; }

		public string ConsumptionDescription { get; set; }

		public decimal Amount { get; set; }

        public string Currency { get; set; }

		public bool Editable { get; set; }

		public decimal NewAmount { get; set; } = 0;

		/// <summary>
		/// Any negative new amount yields the error text; zero and above give null, which means
		/// valid.
		/// </summary>
		public string NewAmountValid => (NewAmount < 0) ? DisagioResources.InvalidAmount : null;
	}
}
