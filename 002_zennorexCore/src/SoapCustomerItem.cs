/*
 * Plain data holder with lowercase names. Each phone, fax, mobile and email value sits beside its
 * own _id property, and every member except status is a string.
 */
namespace zennorex.Core
{
    /// <summary>
    /// Raw read result of the customer service before mapping to Customer.
    /// </summary>
    public class SoapCustomerItem
    {
        /// <summary>
        /// Nested, so outside code names it SoapCustomerItem.CustomerDataStatus; E is its first
        /// member, with value 0.
        /// </summary>
        public enum CustomerDataStatus { E, I }

        /// <summary>
        /// A string here, while SoapContractItem keeps CustomerId as an int, so matching the two
        /// needs a conversion.
        /// </summary>
        public string customer_Id { get; set; }
        public string title { get; set; }
        public string salutation { get; set; }
        public string firstname { get; set; }
        public string lastname1 { get; set; }
        public string lastname2 { get; set; }
        public string name_affix { get; set; }
        public string street { get; set; }
        public string housenumber { get; set; }
        public string zip { get; set; }
        public string city { get; set; }
        public string phone_priv_id { get; set; }
        public string phone_priv { get; set; }
        public string phone_busi_id { get; set; }
        public string phone_busi { get; set; }
        public string fax_priv_id { get; set; }
        public string fax_priv { get; set; }
        public string fax_busi_id { get; set; }
        public string fax_busi { get; set; }
        public string mobile_priv_id { get; set; }
        public string mobile_priv { get; set; }
        public string mobile_busi_id { get; set; }
        public string mobile_busi { get; set; }
        public string email_priv_id { get; set; }
        public string email_priv { get; set; }
        public string email_busi_id { get; set; }
        public string email_busi { get; set; }
        public string code { get; set; }
        public string text { get; set; }
        /// <summary>
        /// Not nullable, so an item whose status was never set reports E, the enum default.
        /// </summary>
        public CustomerDataStatus status { get; set; }
    }
}
