/*
 * View model for a contract's meter readings: contract id, reading date, meter data, validity
 * flags, and expansion state per section index.
 */
using System;
using System.Collections.Generic;

namespace zennorex.Core
    {
    public interface IContractViewModel
        {
        bool ShouldValidate { get; set; }
        string Contract_Id { get; set; }
        DateTime MeterreadingDate { get; set; }
        string MeterreadingDateValid { get; }
        bool hasSections { get; }
        bool IsSectionExpanded(int section);
        void SetSectionExpanded(int section, bool isExpanded);
        List<MeterDataViewModel> MeterData { get; set; }
        bool IsMeterDataValid { get; }
        int GetSectionCount();
        }
    }
