/*
 * Wraps one contract's disagio payments and meter data for editing forms. Payment totals, per-type
 * flags and form validity come from Payments, while section counts, titles and meter validity come
 * from MeterData. Equality and hashing go by Contract_Id alone, so two instances with the same
 * contract id count as the same in sets and lists. Section expand state lives in a private
 * dictionary that starts empty, so every section reads as collapsed until SetSectionExpanded sets
 * it.
 */
using System;
 using System.Collections.Generic;
using System.Linq;
using zennorex.Core.Resources;
using Xamarin.Forms;

namespace zennorex.Core.Models.Disagio
{
	public class DisagioContractViewModel : IContractViewModel
	{
		private bool _shouldValidate;

		private string _contractId;

		public override bool Equals( object obj )
		{
			return obj is DisagioContractViewModel && Contract_Id.Equals( (obj as DisagioContractViewModel).Contract_Id );
		}

		public override int GetHashCode()
		{
			return Contract_Id.GetHashCode();
		}

		public List<PaymentViewModel> Payments { get; set; }

		public string ChangeReason { get; set; }

		public string ChangeReasonValid => null;

		public bool IsEditDisagioFormValid
		{
			get
			{
				// The form is valid only when no payment has an error message, at least one
				// payment's NewAmount differs from its Amount, and a reason is set; e.g. Amount 50
				// with NewAmount 60 passes, while NewAmount -5 fails.
				var hasInvalidNewAmount = false;
				var hasChangedAmount = false;

				foreach( var payment in Payments )
				{
					if( payment.NewAmountValid != null )
					{
						hasInvalidNewAmount = true;
						break;
					}
				}

				if( !hasInvalidNewAmount )
				{
					foreach( var payment in Payments )
					{
						if( payment.Amount != payment.NewAmount )
						{
							hasChangedAmount = true;
							break;
						}
					}
				}

				// Reading this property also writes the default reason into ChangeReason when it
				// is empty, so the last check fails only if that resource text is itself empty.
				if( string.IsNullOrEmpty( ChangeReason ) )
				{
					ChangeReason = ProfileResources.ChangeReason;
				}
				return !hasInvalidNewAmount && hasChangedAmount && !string.IsNullOrEmpty( ChangeReason );
			}
		}

        public decimal CurrentDisagioSum
        {
            get
            {
                return (Payments == null) ? decimal.Zero : Payments.Sum(payment => { return payment.Amount; });
            }
        }

        public decimal NewDisagioSum
        {
            get
            {
                if (Payments == null)
                    return decimal.Zero;

                decimal sum = 0;
                foreach (PaymentViewModel Payment in Payments)
                {
                    // Only new amounts above -1 are added; with NewAmount values 20, -3 and 10 the
                    // sum is 30.
                    if (Payment.NewAmount > -1)
                    {
                        sum = sum + Payment.NewAmount;
                    }
                }
                return sum;
            }
        }

		public bool hasEnergyConsumptionType
        {
			get { return Payments != null && Payments.Select(data => { return data.ConsumptionType; })
					                                  .Contains(PaymentsConsumptionType.Strom); }
        }
		public bool hasGasConsumptionType
		{
			get { return Payments != null && Payments.Select(data => { return data.ConsumptionType; })
					                                  .Contains(PaymentsConsumptionType.Gas); }
		}
		public bool hasWaterConsumptionType
		{
			get { return Payments != null && Payments.Select(data => { return data.ConsumptionType; })
					                                  .Contains(PaymentsConsumptionType.Wasser); }
		}

		public static DisagioContractViewModel FromContract( Contract contract )
		{
			return new DisagioContractViewModel() { Contract_Id = contract.Contract_ID };
		}

		public bool ShouldValidate
		{
			get { return _shouldValidate; }
			set { _shouldValidate = value; }
		}

		public string Contract_Id
		{
			get { return _contractId; }
			set { _contractId = value; }
		}

		public string MeterreadingDateValid => (MeterreadingDate == DateTime.MinValue) ? CounterResources.ErrorMeterreadingDateInvalid : null;

		public List<MeterDataViewModel> MeterData { get; set; }

		public string ContractTitle {
			get {
				if( MeterData != null && MeterData.Count == 1 ) {
					// With exactly one meter the title joins the contract id and the device
					// number, e.g. "4711 / 123"; otherwise only the id is shown.
					return string.Format( "{0} / {1}", Contract_Id, MeterData[ 0 ].DeviceNumber );
				} else {
					return string.Format( "{0}", Contract_Id );
				}
			}
		}

		public bool hasSections => MeterData.Count > 1;

		Dictionary<int, bool> expanded = new Dictionary<int, bool>();

		public bool IsSectionExpanded( int section )
		{
			bool expandedBool;
			if( expanded.TryGetValue( section, out expandedBool ) )
			{
				return expandedBool;
			}
			else
			{
				return false;
			}
		}

		public void SetSectionExpanded( int section, bool isExpanded )
		{
			if( isExpanded )
			{
				// Before a section is expanded, the first section found open is collapsed, so with
				// non-negative section numbers at most one is open; collapsing a section leaves
				// the others untouched.
				var oldExpanded = -1;
				foreach( var i in expanded.Keys )
				{
					if( expanded[ i ] )
					{
						oldExpanded = i;
						break;
					}
				}
				if( oldExpanded >= 0 )
				{
					expanded[ oldExpanded ] = false;
				}
			}
			expanded[section] = isExpanded;
		}

		public DateTime MeterreadingDate { get; set; } = DateTime.Now;

		public bool IsMeterDataValid
		{
			get
			{
				// True when no meter entry reports isValid as false, so an empty list counts as
				// valid.
				return !MeterData.Select<MeterDataViewModel, bool>( data => data.isValid).Contains( false );
			}
		}

		public int GetSectionCount()
		{
			return MeterData.Count;
		}
	}
}
