/*
 * Counter data for meter readings, organised as a tree. A CounterDataModel owns ContractViewModel
 * rows, and each of those owns MeterDataViewModel rows, through cascading SQLiteNetExtensions
 * relations. ContractViewModel also acts as a sectioned list source with one section per meter,
 * and keeps an in-memory expand state. Validity rolls up from each meter's isValid, to its
 * contract, to the contract selected on the counter model. Contract is a plain copy of a SOAP
 * contract item, and only its ID is carried into a ContractViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using zennorex.Core.Resources;

namespace zennorex.Core
{
    [Table("ContractViewModel")]
    public class ContractViewModel : IContractViewModel
    {
        /// <summary>
        /// Maps a section index to its expanded flag. SQLite.Net maps public properties, not
        /// private fields, so this state is never persisted. A missing key counts as collapsed.
        /// </summary>
        private Dictionary<int, bool> expanded = new Dictionary<int, bool>();

        private bool _shouldValidate = false;
        public bool ShouldValidate
        {
            get
            {
                return _shouldValidate;
            }
            set
            {
                _shouldValidate = value;
            }
        }

        [PrimaryKey, AutoIncrement]
        public int? ID { get; set; }

        public string Contract_Id { get; set; }
        /// <summary>
        /// With exactly one meter, the device number is appended, for example "C1 / D7". With no
        /// meters, several meters or a null list, the title is just the contract ID.
        /// </summary>
        public string ContractTitle
        {
            get
            {
                if(MeterData != null && MeterData.Count == 1)
                {
                    return string.Format("{0} / {1}", Contract_Id, MeterData[0].DeviceNumber);
                }
                else
                {
                    return string.Format("{0}", Contract_Id);
                }
            }
        }

        /// <summary>
        /// The second argument names the inverse property on MeterDataViewModel.
        /// CascadeOperation.All makes the WithChildren insert, read and delete operations follow
        /// this list.
        /// </summary>
        [OneToMany(null, "ContractViewModel", CascadeOperations = CascadeOperation.All)]
        public List<MeterDataViewModel> MeterData { get; set; }

        //necesarry for OneToMany Connection of ContractViewModel to CounterDataModel
        [ForeignKey(typeof(CounterDataModel))]
        public int CounterDataModelKeyContracts { get; set; }

        /// <summary>
        /// Defaults to the time the object is created. DateTime.MinValue is the value that
        /// MeterreadingDateValid treats as unset.
        /// </summary>
        public DateTime MeterreadingDate { get; set; } = DateTime.Now;
        public string MeterreadingDateValid => (MeterreadingDate == DateTime.MinValue) ? CounterResources.ErrorMeterreadingDateInvalid : null;

        /// <summary>
        /// Becomes false as soon as any meter reports invalid. An empty list counts as valid, and a
        /// null MeterData throws.
        /// </summary>
        public bool IsMeterDataValid => !MeterData.Select(data => data.isValid).Contains(false);

        public int GetSectionCount()
        {
            return MeterData.Count;
        }

        /// <summary>
        /// Requires MeterData to be set. A contract with exactly one meter is not treated as having
        /// sections.
        /// </summary>
        public bool hasSections
        {
            get
            {
                return MeterData.Count > 1;
            }
        }

        public bool hasEnergyConsumptionType
        {
            get
            {
                // Each meter is checked separately, so the energy, gas and water flags can all be
                // true for the same contract.
                return MeterData != null && MeterData.Select(data => data.ConsumptionType).Contains(ConsumptionType.Strom);
            }
        }

        public bool hasGasConsumptionType
        {
            get
            {
                return MeterData != null && MeterData.Select(data => data.ConsumptionType).Contains(ConsumptionType.Gas);
            }
        }

        public bool hasWaterConsumptionType
        {
            get
            {
                return MeterData != null && MeterData.Select(data => data.ConsumptionType).Contains(ConsumptionType.Wasser);
            }
        }

        /// <summary>
        /// Copies only the contract ID. MeterData stays null, and the meter reading date defaults
        /// to now.
        /// </summary>
        public static ContractViewModel FromContract(Contract contract)
        {
            var result = new ContractViewModel()
            {
                Contract_Id = contract.Contract_ID
            };
            return result;
        }

        /// <summary>
        /// section is a zero-based index into MeterData, and an out-of-range value throws.
        /// GetRowsInSectionCount uses the same index to return that meter's register count.
        /// </summary>
        public string GetMeterDataTitleForSection(int section)
        {
            MeterDataViewModel item = MeterData[section];
            return item.GetTitle();
        }

        public int GetRowsInSectionCount(int section)
        {
            return MeterData[section].Registers.Count();
        }

        public bool IsSectionExpanded(int section)
        {
            bool isExpanded;
            if (expanded.TryGetValue(section, out isExpanded))
            {
                return isExpanded;
            }
            return false;
        }

        /// <summary>
        /// Returns the key of an expanded section, or -1 when no section is open. If several were
        /// open, dictionary order would decide which key is returned, but SetSectionExpanded keeps
        /// that from happening.
        /// </summary>
        public int GetSectionExpanded()
        {
            foreach(KeyValuePair<int, bool> pair in expanded)
            {
                if(pair.Value)
                {
                    return pair.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Opening a section first collapses the one that was previously open, so at most one
        /// section stays expanded. Closing a section just records false. Example: opening 0 and
        /// then 2 leaves {0: false, 2: true}.
        /// </summary>
        public void SetSectionExpanded(int section, bool isExpanded)
        {
            if(isExpanded)
            {
                int prevExpanded = -1;
                // find previously expanded section and collapse it
                foreach(int key in expanded.Keys)
                {
                    if(expanded[key])
                    {
                        prevExpanded = key;
                        break;
                    }
                }
                if(prevExpanded >= 0)
                {
                    // The collapse is written after the loop has ended, because changing the
                    // dictionary while enumerating Keys would throw.
                    expanded[prevExpanded] = false;
                }
            }
            expanded[section] = isExpanded;
        }
    }

    /// <summary>
    /// Root row for counter data. Its Contracts list cascades to the contracts and, through them,
    /// to their meter data.
    /// </summary>
    [Table("CounterDataModel")]
    public class CounterDataModel
    {
        [AutoIncrement, PrimaryKey]
        public int ID { get; set; }

        [OneToMany(null, "CounterDataModel", CascadeOperations = CascadeOperation.All)]
        public List<ContractViewModel> Contracts { get; set; }
        public string SelectedContractId { get; set; }
        /// <summary>
        /// Linear search by Contract_Id. Returns null when SelectedContractId is null or when no
        /// contract matches. Throws if Contracts is null or if any contract checked has a null
        /// Contract_Id.
        /// </summary>
        public ContractViewModel SelectedContract
        {
            get
            {
                foreach (ContractViewModel model in Contracts)
                {
                    if (model.Contract_Id.Equals(SelectedContractId))
                    {
                        return model;
                    }
                }
                return null;
            }
        }
        public DateTime LastChange { get; set; }

        public bool isValid => SelectedContract != null && SelectedContract.IsMeterDataValid;

        /// <summary>
        /// The drop-down is shown only when there are two or more contracts. Throws if Contracts is
        /// null.
        /// </summary>
        public bool showContractDropDown => Contracts.Count > 1;
    }

    /// <summary>
    /// Plain copy of a SoapContractItem, built by FromSoapContractItem. Its property names,
    /// including their spellings, mirror the SOAP item.
    /// </summary>
    public class Contract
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
        public string Contract_ID { get; set; }

        public static Contract FromSoapContractItem(SoapContractItem item)
        {
            var result = new Contract()
            {
                Bank = item.Bank,
                ADV_Payment_Extrapolation = item.ADV_Payment_Extrapolation,
                ADV_Payment_Plan = item.ADV_Payment_Plan,
                Meter = item.Meter,
                Invoice = item.Invoice,
                Adress_Line = item.Adress_Line,
                Country_Key = item.Country_Key,
                Country = item.Country,
                City_District = item.City_District,
                PO_Bos_ZIP = item.PO_Bos_ZIP,
                PO_Box = item.PO_Box,
                City = item.City,
                ZIP = item.ZIP,
                House_Number = item.House_Number,
                Street = item.Street,
                Contract_ID = item.Contract_ID
            };
            return result;
        }
    }
}
