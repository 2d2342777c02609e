/*
 * Stored state of the move form: selected contract IDs, the new address, move-in and move-out
 * dates, bank details, and the previous and next tenant. Each field has an error string that is
 * null when the value is valid, and section flags roll these up. isFormCompleted also requires
 * isValid on both tenants. The address and tenant rows are one-to-one children reached through the
 * three MovingDataModelKey properties, and they are removed when the model is deleted with
 * cascade.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using zennorex.Core.Util;
using zennorex.Core.Resources;

namespace zennorex.Core
{
    [Table("MovingDataModel")]
    public class MovingDataModel
    {
        /// <summary>
        /// These are public fields, not properties, so SQLite.Net does not map them to columns.
        /// </summary>
        public bool ShouldValidate = false;
        public List<Contract> contracts;

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// The TextBlob attribute stores the list as text in selectedContractsBlobbed. The
        /// constructor starts the list empty so that the count check does not hit null.
        /// </summary>
        [TextBlob("selectedContractsBlobbed")]
        public List<String> selectedContracts { get; set; }
        public string selectedContractsBlobbed { get; set; }

        public string isContractSectionCompleted => selectedContracts.Count == 0 ? MoveResources.ErrorContractInvalid : null; 

    
        [OneToOne("MovingDataModelKeyNewAddress", null, CascadeOperations = CascadeOperation.CascadeDelete)]
        public AddressDataModel newAddress { get; set; }

        /// <summary>
        /// Throws if newAddress has not been loaded or set.
        /// </summary>
        public bool isNewAddressSectionCompleted => newAddress.isCompleted;

        public DateTime moveInDate { get; set; }
        public DateTime moveOutDate { get; set; }

        public string moveInDateValid => (moveInDate == DateTime.MinValue) ? MoveResources.ErrorMoveInDateInvalid : null;
        public string moveOutDateValid => (moveOutDate == DateTime.MinValue) ? MoveResources.ErrorMoveOutDateInvalid : null;
        public bool isMoveInMoveOutSectionCompleted => moveOutDateValid == null && moveInDateValid == null;

        public BankStatus bankStatus { get; set; }

        public string bankAccountHolder { get; set; }
        public string bankAccountHolderValid => (bankStatus == BankStatus.Edit && string.IsNullOrEmpty(bankAccountHolder)) ? MoveResources.ErrorBankAccountHolderInvalid : null;

        public string bankIban { get; set; }
        /// <summary>
        /// Checked only when bankStatus is Edit. In Keep mode the account holder and IBAN may both
        /// be empty and still count as valid.
        /// </summary>
        public string bankIbanValid => (bankStatus == BankStatus.Edit && (string.IsNullOrEmpty(bankIban) || !bankIban.IbanChecksumCheck())) ? MoveResources.ErrorBankIbanInvalid : null;

        public bool bankMoveSepa { get; set; }

        public bool isBankSectionCompleted => bankAccountHolderValid == null && bankIbanValid == null;

        public enum BankStatus
        {
            Keep,
            Edit
        }

        [OneToOne("MovingDataModelKeyPreviousTenant", null, CascadeOperations = CascadeOperation.CascadeDelete)]
        public TenantDataModel previousTenantAddress { get; set; }

        [OneToOne("MovingDataModelKeyNextTenant", null, CascadeOperations = CascadeOperation.CascadeDelete)]
        public TenantDataModel nextTenantAddress { get; set; }

        public bool remindMe { get; set; }

        public int remindMeKey { get; set; }

        public MovingDataModel()
        {
            bankStatus = BankStatus.Keep;
            selectedContracts = new List<String>();
        }

        /// <summary>
        /// Also throws if either tenant has not been loaded or set.
        /// </summary>
        public bool isFormCompleted => isContractSectionCompleted == null && isNewAddressSectionCompleted
            && isMoveInMoveOutSectionCompleted && isBankSectionCompleted && previousTenantAddress.isValid && nextTenantAddress.isValid;

        public int MovingDataModelKeyPreviousTenant { get; set; }
        public int MovingDataModelKeyNextTenant { get; set; }
        public int MovingDataModelKeyNewAddress { get; set; }
    }
}
