/*
 * Wraps a customer record for a profile screen: it exposes the salutation and title choice lists,
 * formats the stored name, contact and address fields as display text, and validates proposed
 * edits. TryApplyChange normalises a CustomerChangeRequest against the current customer and checks
 * its names, phone, fax, mobile and email values; on failure it stores the request so the ...Error
 * properties can recompute per-field messages, on success it clears it and sets
 * NeedsAuthentication. ApplyChange then copies the request onto customer. The customer property
 * must be set before any of these members are read.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using zennorex.Core.Util;

namespace zennorex.Core
{
    public class CustomerViewModel
    {
        /// <summary>
        /// Both lists return the same array instance each time; SalutationIndex and TitleIndex
        /// depend on their order.
        /// </summary>
        public string[] Salutations { get { return SALUTATIONS; } }
        public string[] Titles { get { return TITLES; } }

        /// <summary>
        /// The stored values that every validation compares against and that ApplyChange,
        /// PersonalData and AddressData read.
        /// </summary>
        public Customer customer { get; set; }

        public List<ContractViewModel> Contracts {get;set;}

        /// <summary>
        /// Holds the normalised request from the last failed TryApplyChange so the error properties
        /// can recompute messages; a successful call resets it to null.
        /// </summary>
        private CustomerChangeRequest lastUnacceptedChangeRequest = null;

        private bool HadChangeRequest { get { return lastUnacceptedChangeRequest != null; } }

        /// <summary>
        /// Mutates the request in place: each name field that is empty or equal to the stored value
        /// becomes null, each changed field is validated, and contact fields are further split into
        /// unchanged and cleared. Returns true and forgets any earlier rejection when all changed
        /// values pass; otherwise keeps the request for the error getters.
        /// </summary>
        public bool TryApplyChange(CustomerChangeRequest request)
        {
            bool validNewValues = true;
            // Default reason, replaced below only when first name or either last name changes.
            request.ChangeReason = Resources.ProfileResources.ChangeReason;

            //First- and LastName -----------
            if (!string.IsNullOrEmpty(request.Firstname) && request.Firstname != customer.firstname)
            {
                // Once validNewValues is false the && skips the remaining checks; the error
                // getters recheck each field on their own.
                validNewValues = validNewValues && IsValidNewName(customer.firstname, request.Firstname, true);
                request.ChangeReason = Resources.ProfileResources.ChangeReasonFirstLastname;
            }
            else
            {
                // Null marks the name as unchanged; an empty name is treated the same way here, so
                // a name can never be cleared through this path.
                request.Firstname = null;
            }

            if (!string.IsNullOrEmpty(request.Lastname1) && request.Lastname1 != customer.lastname1)
            {
                validNewValues = validNewValues && IsValidNewName(customer.lastname1, request.Lastname1, true);
                request.ChangeReason = Resources.ProfileResources.ChangeReasonFirstLastname;
            }
            else
            {
                request.Lastname1 = null;
            }

            if (!string.IsNullOrEmpty(request.Lastname2) && request.Lastname2 != customer.lastname2)
            {
                // Second last name is optional, so an empty value would not be an error, though
                // empty values never reach this call.
                validNewValues = validNewValues && IsValidNewName(customer.lastname2, request.Lastname2, false);
                request.ChangeReason = Resources.ProfileResources.ChangeReasonFirstLastname;
            }
            else
            {
                request.Lastname2 = null;
            }

            if (!string.IsNullOrEmpty(request.NameAffix) && request.NameAffix != customer.name_affix)
            {
                // A changed name affix is validated but leaves ChangeReason untouched.
                validNewValues = validNewValues && IsValidNewName(customer.name_affix, request.NameAffix, false);
            }
            else
            {
                request.NameAffix = null;
            }

            // phone numbers ----------------------------------------------
            if (!string.IsNullOrEmpty(request.PhonePrivate) && request.PhonePrivate != customer.phone_priv)
            {
                // Phone, fax, mobile and email blocks all follow this pattern with their own
                // stored field and validator.
                validNewValues = validNewValues && IsValidPhoneNumber(customer.phone_priv, request.PhonePrivate);
            }
            else
            {
                // Example with stored "123": request "123" or "" with stored null counts as
                // unchanged and both value and Id become null; request null or "" with stored
                // "123" falls to the else and becomes string.Empty. A null request with stored
                // null also becomes string.Empty, since null does not equal "".
                if (request.PhonePrivate == (customer.phone_priv ?? ""))
                {
                    request.PhonePrivateId = null;
                    request.PhonePrivate = null;
                }
                else
                {
                    // Empty string marks the value as cleared, and the Id is kept.
                    request.PhonePrivate = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(request.PhoneBusiness) && request.PhoneBusiness != customer.phone_busi)
            {
                validNewValues = validNewValues && IsValidPhoneNumber(customer.phone_busi, request.PhoneBusiness);
            }
            else
            {
                if (request.PhoneBusiness == (customer.phone_busi ?? ""))
                {
                    request.PhoneBusinessId = null;
                    request.PhoneBusiness = null;
                }
                else
                {
                    request.PhoneBusiness = string.Empty;
                }
            }

            // fax numbers -------------------
            if (!string.IsNullOrEmpty(request.FaxPrivate) && request.FaxPrivate != customer.fax_priv)
            {
                validNewValues = validNewValues && IsValidPhoneNumber(customer.fax_priv, request.FaxPrivate);
            }
            else
            {
                if (request.FaxPrivate == (customer.fax_priv ?? ""))
                {
                    request.FaxPrivateId = null;
                    request.FaxPrivate = null;
                }
                else
                {
                    request.FaxPrivate = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(request.FaxBusiness) && request.FaxBusiness != customer.fax_busi)
            {
                validNewValues = validNewValues && IsValidPhoneNumber(customer.fax_busi, request.FaxBusiness);
            }
            else
            {
                if (request.FaxBusiness == (customer.fax_busi ?? ""))
                {
                    request.FaxBusinessId = null;
                    request.FaxBusiness = null;
                }
                else
                {
                    request.FaxBusiness = string.Empty;
                }
            }
            //mobiles ------------
            if (!string.IsNullOrEmpty(request.MobilePrivate) && request.MobilePrivate != customer.mobile_priv)
            {
                validNewValues = validNewValues && IsValidPhoneNumber(customer.mobile_priv, request.MobilePrivate);
            }
            else
            {
                if (request.MobilePrivate == (customer.mobile_priv ?? ""))
                {
                    request.MobilePrivateId = null;
                    request.MobilePrivate = null;
                }
                else
                {
                    request.MobilePrivate = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(request.MobileBusiness) && request.MobileBusiness != customer.mobile_busi)
            {
                validNewValues = validNewValues && IsValidPhoneNumber(customer.mobile_busi, request.MobileBusiness);
            }
            else
            {
                if (request.MobileBusiness == (customer.mobile_busi ?? ""))
                {
                    request.MobileBusinessId = null;
                    request.MobileBusiness = null;
                }
                else
                {
                    request.MobileBusiness = string.Empty;
                }
            }

            //email ------------
            if (!string.IsNullOrEmpty(request.EmailPrivate) && request.EmailPrivate != customer.email_priv)
            {
                validNewValues = validNewValues && IsValidEmail(customer.email_priv, request.EmailPrivate);
            }
            else
            {
                if (request.EmailPrivate == (customer.email_priv ?? ""))
                {
                    request.EmailPrivateId = null;
                    request.EmailPrivate = null;
                }
                else
                {
                    request.EmailPrivate = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(request.EmailBusiness) && request.EmailBusiness != customer.email_busi)
            {
                validNewValues = validNewValues && IsValidEmail(customer.email_busi, request.EmailBusiness);
            }
            else
            {
                if (request.EmailBusiness == (customer.email_busi ?? ""))
                {
                    request.EmailBusinessId = null;
                    request.EmailBusiness = null;
                }
                else
                {
                    request.EmailBusiness = string.Empty;
                }
            }

            //---------------------------
            //Return false and set errormessages
            if (!validNewValues)
            {
                // Stored so FirstnameError, PhonePrivateError and the rest can report which fields
                // failed.
                lastUnacceptedChangeRequest = request;
                return false;
            }
            else
            {
                lastUnacceptedChangeRequest = null;
                // Computed on the normalised request, where unchanged names are already null. So
                // a non-null first or last name here means that name changed.
                NeedsAuthentication = request.Firstname != null || request.Lastname1 != null;
                return true;
            }
        }

        /// <summary>
        /// Copies every name and contact value as it stands, null and empty included, plus title
        /// and salutation; Id fields and ChangeReason are not copied.
        /// </summary>
        public void ApplyChange(CustomerChangeRequest request)
        {
            customer.title = request.Title;
            customer.salutation = request.Salutation;
            customer.firstname = request.Firstname;
            customer.lastname1 = request.Lastname1;
            customer.lastname2 = request.Lastname2;
            customer.name_affix = request.NameAffix;

            customer.phone_priv = request.PhonePrivate;
            customer.phone_busi = request.PhoneBusiness;
            customer.fax_priv = request.FaxPrivate;
            customer.fax_busi = request.FaxBusiness;
            customer.mobile_priv = request.MobilePrivate;
            customer.mobile_busi = request.MobileBusiness;
            customer.email_priv = request.EmailPrivate;
            customer.email_busi = request.EmailBusiness;
        }

        /// <summary>
        /// Returns true without checking when there was no stored name and the new one is blank;
        /// otherwise valid exactly when NameErrorMessage finds nothing.
        /// </summary>
        public bool IsValidNewName(string oldName, string newName, bool required)
        {
            if (!ShouldCompareValues(oldName, newName)) return true;
            return NameErrorMessage(oldName, newName, required) == null;
		}

        /// <summary>
        /// Blank numbers are accepted, so clearing a number is never an error; anything else must
        /// pass IsPhoneNumber.
        /// </summary>
        public bool IsValidPhoneNumber(string oldNumber, string newNumber)
        {
            if (!ShouldCompareValues(oldNumber, newNumber)) return true;
            if (newNumber.IsNullEmptyOrWhiteSpace()) return true;
            return newNumber.IsPhoneNumber();
        }

        /// <summary>
        /// Same rule as for phone numbers, with IsEmail as the format check.
        /// </summary>
        public bool IsValidEmail(string oldEmail, string newEmail)
        {
            if (!ShouldCompareValues(oldEmail, newEmail)) return true;
            if (newEmail.IsNullEmptyOrWhiteSpace()) return true;
            return newEmail.IsEmail();
        }

        /// <summary>
        /// False only when there was no stored value and the new one is blank, meaning nothing is
        /// being set.
        /// </summary>
        private bool ShouldCompareValues(string old, string newValue)
        {
            if (old == null && newValue.IsNullEmptyOrWhiteSpace()) return false;
            return true;
        }

        /// <summary>
        /// Updated only by a successful TryApplyChange; a failed call leaves the previous value.
        /// </summary>
        public bool NeedsAuthentication
        {
            get;
            private set;
        }

        public String FirstnameError 
        { 
            get
            {
                // Returns null when no rejected request is stored.
                if (!HadChangeRequest) return null;
                return NameErrorMessage(customer.firstname, lastUnacceptedChangeRequest.Firstname, true);
            } 
        }

        /// <summary>
        /// Reads the stored rejected request directly, so this and the following getters expect
        /// TryApplyChange to have returned false first.
        /// </summary>
        public String Lastname1Error 
        {
            get
            {
                return NameErrorMessage(customer.lastname1, lastUnacceptedChangeRequest.Lastname1, true);
            }
        }

        public String Lastname2Error 
        {
            get
            {
                return NameErrorMessage(customer.lastname2, lastUnacceptedChangeRequest.Lastname2, false);
            }
        }

        public String NameAffixError 
        {
            get
            {
                return NameErrorMessage(customer.name_affix, lastUnacceptedChangeRequest.NameAffix, false);
            }
        }

        /// <summary>
        /// Null or empty means unchanged or cleared after normalisation, so only a non-blank value
        /// that fails IsPhoneNumber yields the message.
        /// </summary>
        public string PhonePrivateError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.PhonePrivate.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.PhonePrivate.IsPhoneNumber()) return Resources.ProfileResources.ErrorPhone;
                return null;
            }
        }
        public string PhoneBusinessError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.PhoneBusiness.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.PhoneBusiness.IsPhoneNumber()) return Resources.ProfileResources.ErrorPhone;
                return null;
            }
        }
        /// <summary>
        /// Fax fields use their own ErrorFax message but the same IsPhoneNumber check.
        /// </summary>
        public string FaxPrivateError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.FaxPrivate.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.FaxPrivate.IsPhoneNumber()) return Resources.ProfileResources.ErrorFax;
                return null;
            }
        }
        public string FaxBusinessError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.FaxBusiness.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.FaxBusiness.IsPhoneNumber()) return Resources.ProfileResources.ErrorFax;
                return null;
            }
        }
        public string MobilePrivateError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.MobilePrivate.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.MobilePrivate.IsPhoneNumber())return Resources.ProfileResources.ErrorPhone;
                return null;
            }
        }
        public string MobileBusinessError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.MobileBusiness.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.MobileBusiness.IsPhoneNumber()) return Resources.ProfileResources.ErrorPhone;
                return null;
            }
        }
        public string EmailPrivateError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.EmailPrivate.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.EmailPrivate.IsEmail()) return Resources.ProfileResources.ErrorEmail;
                return null;
            }
        }
        public string EmailBusinessError
        {
            get
            { 
                if (!lastUnacceptedChangeRequest.EmailBusiness.IsNullEmptyOrWhiteSpace() && !lastUnacceptedChangeRequest.EmailBusiness.IsEmail()) return Resources.ProfileResources.ErrorEmail;
                return null;
            }
        }

        /// <summary>
        /// Checks in order: blank value, then change size against the old name, then allowed
        /// characters; the first hit decides the message and null means valid.
        /// </summary>
        private string NameErrorMessage(string oldName, string newName, bool required)
        {
            // A blank name is only an error when required; an optional one returns null before any
            // other check.
            if (newName.IsNullEmptyOrWhiteSpace())
            {
                if (required)
                    return Resources.ProfileResources.ErrorEmptyField;
                else 
                    return null;
            }

            int diffs = StringExtensions.CharacterDifference(oldName, newName);

            // Limits how far a name may change at once: a difference count of 3 passes, 4 or more
            // is rejected even if the characters are valid.
            if (diffs > 3) return Resources.ProfileResources.ErrorNameCharChange;

            if (!newName.IsValidName()) return Resources.ProfileResources.ErrorNameContainsNonAlphabetChars;
            return null;
        }

        /// <summary>
        /// Order matters: SalutationIndex returns positions in this array.
        /// </summary>
        private readonly string[] SALUTATIONS = { Resources.ProfileResources.SalutationMan, Resources.ProfileResources.SalutationWoman, Resources.ProfileResources.NoSalutation };
        /// <summary>
        /// First entry is the "select" placeholder that TitleIndex returns 0 for when no title is
        /// set.
        /// </summary>
        private readonly string[] TITLES = {
            Resources.ProfileResources.TitleSelect,
            Resources.ProfileResources.TitleDiplHdl,
            Resources.ProfileResources.TitleDiplInform,
            Resources.ProfileResources.TitleDiplIng,
            Resources.ProfileResources.TitleDiplKffr,
            Resources.ProfileResources.TitleDiplKfm,
            Resources.ProfileResources.TitleDiplMed,
            Resources.ProfileResources.TitleDiplOec,
            Resources.ProfileResources.TitleDiplPaed,
            Resources.ProfileResources.TitleDiplPsych,
            Resources.ProfileResources.TitleDiplSoz,
            Resources.ProfileResources.TitleDiplTheol,
            Resources.ProfileResources.TitleDiplVerw,
            Resources.ProfileResources.TitleDr,
            Resources.ProfileResources.TitleDrDent,
            Resources.ProfileResources.TitleDrDr,
            Resources.ProfileResources.TitleDrIng,
            Resources.ProfileResources.TitleDrJur,
            Resources.ProfileResources.TitleDrMed,
            Resources.ProfileResources.TitleDrMedDent,
            Resources.ProfileResources.TitleProf,
            Resources.ProfileResources.TitleProfDr,
            Resources.ProfileResources.TitleProfDrMed
        };

        /// <summary>
        /// Builds multiline display text from the stored record, skipping empty fields; every
        /// included part keeps a trailing space or newline.
        /// </summary>
        public string PersonalData
        {
            get {

                string salutationAndTitle = string.Empty;
                if (!string.IsNullOrEmpty(customer.salutation))
                {
                    salutationAndTitle += customer.salutation + " ";
                }
                if (!string.IsNullOrEmpty(customer.title))
                {
                    salutationAndTitle += customer.title + " ";
                }

                // Salutation and title share one line, which is only ended when at least one of
                // them is present.
                if (!string.IsNullOrEmpty(customer.salutation) || !string.IsNullOrEmpty(customer.title))
                {
                    salutationAndTitle += "\n";
                }

                string name = string.Empty;
                if (!string.IsNullOrEmpty(customer.firstname))
                {
                    name += customer.firstname + " ";
                }
                if (!string.IsNullOrEmpty(customer.lastname1))
                {
                    name += customer.lastname1 + " ";
                }
                if (!string.IsNullOrEmpty(customer.lastname2))
                {
                    name += customer.lastname2 + " ";
                }
                if (!string.IsNullOrEmpty(customer.name_affix))
                {
                    name += customer.name_affix + " ";
                }
                // The name line is always ended and followed by a blank line, even when all name
                // parts are empty.
                name += "\n";

                name += "\n";

                string phone_data = string.Empty;
                if (!string.IsNullOrEmpty(customer.phone_priv))
                {
                    phone_data += Resources.ProfileResources.Phone + " " + customer.phone_priv + "\n";
                }
                if (!string.IsNullOrEmpty(customer.phone_busi))
                {
                    phone_data += Resources.ProfileResources.PhoneBusiness + " " + customer.phone_busi + "\n";
                }

                // Each group of private and business numbers is followed by a blank line only if
                // the group has an entry.
                if (!string.IsNullOrEmpty(customer.phone_priv) || !string.IsNullOrEmpty(customer.phone_busi))
                {
                    phone_data += "\n";
                }

                if (!string.IsNullOrEmpty(customer.fax_priv))
                {
                    phone_data += Resources.ProfileResources.Fax + " " + customer.fax_priv + "\n";
                }
                if (!string.IsNullOrEmpty(customer.fax_busi))
                {
                    phone_data += Resources.ProfileResources.FaxBusiness + " " + customer.fax_busi + "\n";
                }

                if (!string.IsNullOrEmpty(customer.fax_priv) || !string.IsNullOrEmpty(customer.fax_busi))
                {
                    phone_data += "\n";
                }

                if (!string.IsNullOrEmpty(customer.mobile_priv))
                {
                    phone_data += Resources.ProfileResources.Mobile + " " + customer.mobile_priv + "\n";
                }
                if (!string.IsNullOrEmpty(customer.mobile_busi))
                {
                    phone_data += Resources.ProfileResources.MobileBusiness + " " + customer.mobile_busi + "\n";
                }

                if (!string.IsNullOrEmpty(customer.mobile_priv) || !string.IsNullOrEmpty(customer.mobile_busi))
                {
                    phone_data += "\n";
                }

                // Email values go on the line below their label, unlike the other contact lines,
                // and no blank line follows.
                if (!string.IsNullOrEmpty(customer.email_priv))
                {
                    phone_data += Resources.ProfileResources.Email + "\n" + customer.email_priv + "\n";
                }
                if (!string.IsNullOrEmpty(customer.email_busi))
                {
                    phone_data += Resources.ProfileResources.EmailBusiness + "\n" + customer.email_busi + "\n";
                }

                return salutationAndTitle + name + phone_data;
            }
        }

        /// <summary>
        /// Produces street and house number on one line, then zip and city; null parts concatenate
        /// as empty text.
        /// </summary>
        public string AddressData
        {
            get {
                string addressData = string.Empty; 
                addressData += customer.street + " " + customer.housenumber + "\n" ??  string.Empty;
                addressData += customer.zip + " " ?? string.Empty;
                addressData += customer.city + " " ?? string.Empty;
                return addressData;
            }
        }

        /// <summary>
        /// With no salutation set, returns the NameSalutation.Keine value cast to int; otherwise
        /// the position in Salutations, or -1 when the stored text is not in the list.
        /// </summary>
        public int SalutationIndex{
            get{
                if (string.IsNullOrEmpty(customer.salutation))return (int)NameSalutation.Keine ;
                return Array.IndexOf(Salutations, customer.salutation);
            }
        }

        public int TitleIndex
        {
            get
            {
                // Otherwise the position in Titles, or -1 when the stored title is not one of the
                // listed texts.
                if (string.IsNullOrEmpty(customer.title))return 0 ; //0 is "auswählen"
                return Array.IndexOf(Titles, customer.title);
            }
        }
    }
}
