/*
 * Carries budget billing data as the SOAP layer returns it, before
 * BudgetBillingAmount.FromSoapBudgetBillingAmount converts it.
 */
using System;
using System.Collections.Generic;

namespace zennorex.Core
{
    public class SoapBudgetBillingAmount
    {
        public string Contract_Id { get; set; }
        public string IntId { get; set; }
        public DateTime Next_Due_Date { get; set; }
        public List<SoapPayment> Payments { get; set; }
    }
}
