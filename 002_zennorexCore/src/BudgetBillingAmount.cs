/*
 * Holds a contract's budget billing data in app-side form. It is built from the SOAP response by
 * copying each field and converting every payment through Payment.FromSoapPayment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace zennorex.Core
{
	public class BudgetBillingAmount
    {
        public string Contract_Id { get; set; }
        public string IntId { get; set; }
        public DateTime Next_Due_Date { get; set; }
        public List<Payment> Payments { get; set; }

        public static BudgetBillingAmount FromSoapBudgetBillingAmount(SoapBudgetBillingAmount soapResponse)
        {
            return new BudgetBillingAmount
            {
                Contract_Id = soapResponse.Contract_Id,
                IntId = soapResponse.IntId,
                Next_Due_Date = soapResponse.Next_Due_Date,
                Payments = soapResponse.Payments.Select(payment => Payment.FromSoapPayment(payment)).ToList()
            };

        }
    }
}
