/*
 * Plain settable data holder with no logic. A member that is never set stays at its default, so
 * strings are null, the five flags false and CustomerId 0.
 */
namespace zennorex.Core
{
    /// <summary>
    /// Raw read result of the contracts service before mapping to Contract.
    /// </summary>
    public class SoapContractItem
    {
        public bool Bank { get; set; }
        public bool ADV_Payment_Extrapolation { get; set; }
        public bool ADV_Payment_Plan { get; set; }
        public bool Meter { get; set; }
        public bool Invoice { get; set; }
        public string Adress_Line { get; set; }
        public string Country_Key { get; set; }
        public string Country { get; set; }
        public string City_District { get; set; }
        public string PO_Bos_ZIP { get; set; }
        public string PO_Box { get; set; }
        public string City { get; set; }
        public string ZIP { get; set; }
        public string House_Number { get; set; }
        public string Street { get; set; }
        /// <summary>
        /// Contract_ID is text while CustomerId is an int, so the customer id here cannot keep
        /// leading zeros.
        /// </summary>
        public string Contract_ID { get; set; }
        public int CustomerId { get; set; }
    }
}
