/*
 * Holds the reply to a budget billing calculation: invoice amount, currency and, per consumption
 * type, old and new advance amounts. GetConsumptionTypeFromString maps the codes "G", "W" and "E"
 * to enum values, and any other string, including null, yields None.
 */
namespace zennorex.Core
{
	public class CalculateBudgetBillingAmountResponse : SoapResponse
	{
		public string Periodic_Month { get; set; }
		public decimal Invoice_Amount { get; set; }
		public string Currency { get; set; }
		public System.Collections.Generic.List<AdvpayAmount> AdvpayAmount { get; set; }
	}

	public class AdvpayAmount
	{
		public AdvpayAmountConsumptionType Consumption_Type { get; set; }
		public decimal Consumption { get; set; }
		public decimal Amount_Old { get; set; }
		public decimal Amount_New { get; set; }

		public static AdvpayAmountConsumptionType GetConsumptionTypeFromString(string type)
		{
			switch (type)
			{
				case "G": return AdvpayAmountConsumptionType.G;
				case "W": return AdvpayAmountConsumptionType.W;
				case "E": return AdvpayAmountConsumptionType.E;
				default: return AdvpayAmountConsumptionType.None;
			}
		}
	}
}
