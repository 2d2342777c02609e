/*
 * Coordinates the moving workflow by delegating storage to the moving, address, tenant and counter
 * DAOs resolved through DependencyService. It also compares the user's contract selection with the
 * model's contracts and turns a MovingDataModel into an indented JSON object that is handed to the
 * mail service. CreateMovingDataModel returns the stored model, creating it and its child records
 * on the first call, so the later update calls work on rows that already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using zennorex.Core.Common;
using zennorex.Core.Resources;
using System.Threading.Tasks;
using Newtonsoft.Json;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.MovingService))]

namespace zennorex.Core {
	public class MovingService : IMovingService {
		public MovingService () {
		}

		public MovingDataModel CreateMovingDataModel()
		{
			return DependencyService.Get<IMovingDataModelDao>().getMovingDataModel();
		}

		public bool EqualsContracts(MovingDataModel movingDataModel)
		{
			List<string> originalContracts = movingDataModel.contracts.Select(e => e.Contract_ID).ToList();
			List<string> selectedContracts = movingDataModel.selectedContracts;
			if (selectedContracts.Count == 0) return true;
			// An empty selection counts as equal; otherwise every selected Contract_ID must occur
			// among the contracts. For example, contracts A and B with selection B gives true,
			// while selection C gives false.
			return selectedContracts.All(originalContracts.Contains);
		}

		public void DeleteMovingDataModel(MovingDataModel dataModel)
		{
			// Resolves the concrete MovingDataModelDao, which its own Dependency attribute
			// registers, rather than the interface.
			DependencyService.Get<MovingDataModelDao> ().deleteMovingDataModel (dataModel);
		}

		public void DeleteAllMovingDataModels()
		{
			DependencyService.Get<MovingDataModelDao> ().deleteAllMovingDataModels ();
		}

		public async Task<bool> SendMailAsync(MovingDataModel model)
		{
			return await DependencyService.Get<IMailService>().SendMailAsync(this.Serialize(model),false,false);
		}

		private string Serialize(MovingDataModel dataModel)
		{
			// Requires newAddress to be set, while the tenant addresses may be null. Dates go
			// through DateToStringConverter, so a null date becomes an empty string.
			Dictionary<string,object> mailAttributes = new Dictionary<string, object>() {
				{"contracts",dataModel.selectedContracts},
				{"newAddressStreet",dataModel.newAddress.street},
				{"newAddressZip",dataModel.newAddress.zip},
				{"newAddressCity",dataModel.newAddress.city},
				{"newAddressPhone",dataModel.newAddress.phone},
				{"moveOutDate",DependencyService.Get<DateToStringConverter>().Convert(dataModel.moveOutDate)},
				{"moveInDate",DependencyService.Get<DateToStringConverter>().Convert(dataModel.moveInDate)},
				{"bankEdited",dataModel.bankStatus == MovingDataModel.BankStatus.Edit}
			};

			// if bank data are in scope
			if(dataModel.bankStatus == MovingDataModel.BankStatus.Edit){
				// Bank details are added only when bankStatus is Edit; with any other status the
				// JSON carries just bankEdited set to false.
				mailAttributes.Add("bankAccountHolder",dataModel.bankAccountHolder);
				mailAttributes.Add("bankIban",dataModel.bankIban);
				mailAttributes.Add("bankMoveSepa",dataModel.bankMoveSepa);
			}


			// preset tenant data
			mailAttributes.Add("previousTenantMode", dataModel.previousTenantAddress?.tenantMode);
			// A missing tenant record still yields a tenantMode key with a null value but no name
			// keys. A present record with null names gets MailLabelNoSelection instead.
			if(dataModel.previousTenantAddress != null){
				mailAttributes.Add("previousTenantFirstname", dataModel.previousTenantAddress.firstname ?? MoveResources.MailLabelNoSelection);
				mailAttributes.Add("previousTenantLastname", dataModel.previousTenantAddress.lastname ?? MoveResources.MailLabelNoSelection);
			}


			// subsequent tenant data
			mailAttributes.Add("nextTenantMode", dataModel.nextTenantAddress?.tenantMode);
			if(dataModel.nextTenantAddress != null){
				mailAttributes.Add("nextTenantFirstname", dataModel.nextTenantAddress.firstname ?? MoveResources.MailLabelNoSelection);
				mailAttributes.Add("nextTenantLastname", dataModel.nextTenantAddress.lastname ?? MoveResources.MailLabelNoSelection);
			}

			// Each key is added once, since Dictionary.Add throws on a repeated key.
			return JsonConvert.SerializeObject (mailAttributes, Newtonsoft.Json.Formatting.Indented);
		}

		private string GetBankStatusString(MovingDataModel.BankStatus bankStatus){
			switch (bankStatus) {
			case MovingDataModel.BankStatus.Edit:
				return MoveResources.MailLabelBankStatusEdit;
			case MovingDataModel.BankStatus.Keep:
				return MoveResources.MailLabelBankStatusKeep;
			default:
				return string.Empty;
			}
		}

		private string GetTenantModeString(TenantDataModel.TenantMode tenantMode, TenantDataModel.TenantType tenantType){
			switch (tenantMode) {
			case TenantDataModel.TenantMode.CARETAKER:
				return MoveResources.TenantCaretaker;
			case TenantDataModel.TenantMode.NONE:
				return MoveResources.TenantNone;
			case TenantDataModel.TenantMode.OWNER:
				return MoveResources.TenantOwner;
			case TenantDataModel.TenantMode.TENANT:
				if (tenantType == TenantDataModel.TenantType.NEXT) {
					return MoveResources.TenantNextTenant;
				} else {
					return MoveResources.TenantPreviousTenant;	
				}
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Each update method resolves its DAO on every call and passes the model through
		/// unchanged.
		/// </summary>
		public void updateAddressDataModel(AddressDataModel model){
			DependencyService.Get<IAddressDataModelDao> ().updateAddressDataModel (model);
		}

		public void updateTenantDataModel(TenantDataModel model){
			DependencyService.Get<ITenantDataModelDao> ().updateTenantDataModel (model);
		}

		public void updateMovingDataModel(MovingDataModel model) {
			DependencyService.Get<IMovingDataModelDao> ().updateMovingDataModel (model);
		}

		public void UpdateCounterDataModel(CounterDataModel model){
			DependencyService.Get<ICounterDataModelDao> ().UpdateCounterDataModel (model);
		}
	}
}
