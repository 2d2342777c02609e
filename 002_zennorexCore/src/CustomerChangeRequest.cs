/*
 * Carries a proposed edit of a customer's name and contact details as plain strings.
 * CustomerViewModel.TryApplyChange normalises it in place, setting unchanged values to null and
 * cleared contact values to an empty string, and ApplyChange copies its values onto the customer.
 */
namespace zennorex.Core
{
    public class CustomerChangeRequest
    {
        public string Salutation  { get; set; }
        public string Title { get; set; }
        public string Firstname { get; set; }
        public string Lastname1 { get; set; }
        public string Lastname2 { get; set; }
        public string NameAffix { get; set; }
        public string PhonePrivate { get; set; }
        /// <summary>
        /// Each ...Id sits beside its value; TryApplyChange nulls it only when the value is
        /// unchanged, and ApplyChange never copies it.
        /// </summary>
        public string PhonePrivateId { get; set; }
        public string PhoneBusiness { get; set; }
        public string PhoneBusinessId { get; set; }
        public string FaxPrivate { get; set; }
        public string FaxPrivateId { get; set; }
        public string FaxBusiness { get; set; }
        public string FaxBusinessId { get; set; }
        public string MobilePrivate { get; set; }
        public string MobilePrivateId { get; set; }
        public string MobileBusiness { get; set; }
        public string MobileBusinessId { get; set; }
        public string EmailPrivate { get; set; }
        public string EmailPrivateId { get; set; }
        public string EmailBusiness { get; set; }
        public string EmailBusinessId { get; set; }
        /// <summary>
        /// Filled in by TryApplyChange from resources, with a different text when first name or a
        /// last name changes.
        /// </summary>
        public string ChangeReason { get; set; }
    }
}
