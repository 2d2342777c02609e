/*
 * Builds the expandable sections of a moving form on top of a RecyclerView and keeps them in step
 * with one shared MovingDataModel. MoveAdapter gives each of its eight positions its own view
 * type, so every position gets its own holder: contract choice, new address, move dates, bank
 * account, two tenant sections, a reminder and the submit row. Each section copies model values
 * into its views on Bind and writes user edits straight back into adapter.Model. After each edit
 * it calls UpdateSubmit, which rebinds only the last row. A programmaticChange flag stops change
 * handlers from writing back into the model while Bind fills the views. MoveAdapter.submit
 * collapses every section, then opens the first incomplete one among the first three.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using System.Linq;
using Android.Support.V4.Content;
using zennorex.Core.Resources;
using zennorex.Core;
using zennorex.Core.Theme;

namespace zennorex.Droid
{
	/// <summary>
	/// Lists the model's contracts as checkboxes and keeps adapter.Model.selectedContracts in step
	/// with what is checked.
	/// </summary>
	public class MoveAccountSection : BaseExpandableSection
	{
		private View listLayout;
		private View loadingLayout;
		private ViewGroup contractList;
		private StyleTextView label;
		private StyleTextView errorMessage;

		public MoveAccountSection(MoveAdapter adapter, View itemView) : base(adapter, itemView)
		{
		}

		protected override void onDetailsInflated(View details)
		{
			listLayout = details.FindViewById(Resource.Id.list_layout);
			loadingLayout = details.FindViewById(Resource.Id.loading_layout);
			contractList = details.FindViewById<ViewGroup>(Resource.Id.move_contract_list);
			label = details.FindViewById<StyleTextView>(Resource.Id.move_contract_label);
			errorMessage = details.FindViewById<StyleTextView>(Resource.Id.move_contract_errorMessage);

			details.FindViewById<StyleTextView>(Resource.Id.move_contract_loading).Configure(MoveResources.LoadingIndicator, Theme.Common.PrimaryText);
			label.Configure(MoveResources.ChooseContract, Theme.Common.PrimaryText);
			errorMessage.Configure(MoveResources.ErrorContractInvalid, Theme.Common.ErrorMessage);
		}

		protected override int getExpandLayout()
		{
			return Resource.Layout.section_move_account;
		}

		/// <summary>
		/// isContractSectionCompleted is an error string, and null means the section is complete.
		/// When it is null the choose-contract label is shown; otherwise the error message takes
		/// its place.
		/// </summary>
		protected override bool validateSection()
		{
			var errorString = adapter.Model.isContractSectionCompleted;
			label.Visibility = errorString == null ? ViewStates.Visible : ViewStates.Gone;
			errorMessage.Visibility = errorString == null ? ViewStates.Gone : ViewStates.Visible;
			return errorString == null;
		}

		public override void Bind(string title)
		{
			base.Bind(title);
			// A null contracts list means the contracts are still loading, so the spinner layout
			// shows instead of the list. Once the list is set, rebinding swaps the two.
			listLayout.Visibility = adapter.Model.contracts != null ? ViewStates.Visible : ViewStates.Gone;
			loadingLayout.Visibility = adapter.Model.contracts != null ? ViewStates.Gone : ViewStates.Visible;
			addAccounts();
		}

		protected void addAccounts()
		{
			// Bind runs again on every NotifyItemChanged, so the old rows are cleared first.
			// Without this each rebind would append a second copy of every contract.
			contractList.RemoveAllViews();

			var inflater = LayoutInflater.From(contractList.Context);
			if (adapter.Model.contracts != null)
			{
				foreach (Contract contract in adapter.Model.contracts)
				{
					var contractLayout = inflater.Inflate(Resource.Layout.item_move_account, contractList, false);

					var checkbox = contractLayout.FindViewById<StyleCheckbox>(Resource.Id.checkbox);
					checkbox.ApplyStyle(Theme.Common.Radiobox);

					checkbox.Tag = contract.Contract_ID;
					// Checked is set before the CheckedChange handler is attached, so restoring
					// the saved state does not run the handler or change the selection.
					checkbox.Checked = adapter.Model.selectedContracts.Contains(contract.Contract_ID);
					checkbox.CheckedChange += (sender, args) =>
					{
						// The contract ID is read from the sender's Tag rather than the loop
						// variable, so the handler depends only on the checkbox that fired.
						var tag = (string)((CheckBox)sender).Tag;
						if (args.IsChecked)
						{
							// The Contains check keeps the ID from being stored twice if the event
							// fires again for an already selected contract.
							if (!adapter.Model.selectedContracts.Contains(tag))
							{
								adapter.Model.selectedContracts.Add(tag);
							}
						}
						else
						{
							adapter.Model.selectedContracts.Remove(tag);
						}
						adapter.UpdateSubmit();
					};

					contractLayout.FindViewById<StyleTextView>(Resource.Id.number).Configure(contract.Contract_ID, Theme.Move.ContractText);
					// Trim drops the joining space when one part is empty. For example, an empty
					// Street with House_Number "5" gives " 5", which becomes "5".
					contractLayout.FindViewById<StyleTextView>(Resource.Id.street).Configure((contract.Street + " " + contract.House_Number).Trim(), Theme.Move.ContractText);
					contractLayout.FindViewById<StyleTextView>(Resource.Id.city).Configure((contract.ZIP + " " + contract.City).Trim(), Theme.Move.ContractText);

					contractList.AddView(contractLayout);
				}
			}
		}
	}

	/// <summary>
	/// Holds the fixed list of eight sections, their expanded flags and the shared model. Expanding
	/// one section collapses all the others.
	/// </summary>
	public class MoveAdapter : RecyclerView.Adapter
	{
		public interface IMoveAdapterListener
		{
			void submit();
		}

		private LinearLayoutManager layoutManager;
		private IMoveAdapterListener listener;
		private const int SECTIONS = 8;
		/// <summary>
		/// Holds one flag per position. At most one flag is true after any setExpanded(…, true).
		/// </summary>
		private bool[] expanded = new bool[SECTIONS];
		private MovingDataModel model;
		private bool showValidationResult;

		public MoveAdapter(LinearLayoutManager layoutManager, IMoveAdapterListener listener) : base()
		{
			this.layoutManager = layoutManager;
			this.listener = listener;
		}

		public MovingDataModel Model
		{
			get => model;
			set
			{
				model = value;
				// Replacing the model rebinds every section. ItemCount also switches from 0 to
				// SECTIONS once a model is set.
				NotifyDataSetChanged();
			}
		}

		public bool ShowValidationResult => showValidationResult;

		public override int GetItemViewType(int position)
		{
			// The position itself is the view type. This keeps holders from being reused across
			// positions, even for positions 4 and 5, which share the MoveTenantSection class.
			return position;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			switch (GetItemViewType(position))
			{
				case 0:
					((MoveAccountSection)holder).Bind(MoveResources.SectionContract);
					break;
				case 1:
					((MoveAddressSection)holder).Bind(MoveResources.SectionNewAddress, model.newAddress);
					break;
				case 2:
					((MoveDatesSection)holder).Bind(MoveResources.SectionMoveInOutDate);
					break;
				case 3:
					((MoveBankAccountSection)holder).Bind(MoveResources.SectionBank);
					break;
				case 4:
					((MoveTenantSection)holder).Bind(MoveResources.SectionPreviousTenant, MoveResources.ChoosePreviousTenantAndroid, model.previousTenantAddress);
					break;
				case 5:
					((MoveTenantSection)holder).Bind(MoveResources.SectionNextTenant, MoveResources.ChooseNextTenantAndroid, model.nextTenantAddress);
					break;
				case 6:
					((MoveReminderSection)holder).Bind();
					break;
				case 7:
					((MoveSubmitSection)holder).Bind();
					break;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			switch (viewType)
			{
				case 0:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_base, parent, false);
						return new MoveAccountSection(this, view);
					}
				case 1:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_base, parent, false);
						return new MoveAddressSection(this, view);
					}
				case 2:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_base, parent, false);
						return new MoveDatesSection(this, view);
					}
				case 3:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_base, parent, false);
						return new MoveBankAccountSection(this, view);
					}
				case 4:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_base, parent, false);
						return new MoveTenantSection(this, view);
					}
				case 5:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_base, parent, false);
						return new MoveTenantSection(this, view);
					}
				case 6:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_reminder, parent, false);
						return new MoveReminderSection(this, view);
					}
				case 7:
					{
						var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_move_submit, parent, false);
						return new MoveSubmitSection(this, view);
					}
			}
			return null;
		}

		public override int ItemCount => model == null ? 0 : SECTIONS;

		/// <summary>
		/// Works like an accordion. For example, with only position 1 expanded, setExpanded(3,
		/// true) clears position 1, sets position 3 and scrolls to 3. Collapsing only touches the
		/// given position. A call that does not change the flag does nothing and sends no
		/// notification.
		/// </summary>
		public void setExpanded(int position, bool value)
		{
			if (expanded[position] != value)
			{
				if (value)
				{
					for (int i = 0; i < SECTIONS; i++)
					{
						if (i == position)
						{
							expanded[i] = value;
							NotifyItemChanged(i);
							layoutManager.ScrollToPosition(i);
						}
						else if (expanded[i])
						{
							expanded[i] = false;
							NotifyItemChanged(i);
						}
					}
				}
				else
				{
					expanded[position] = value;
					NotifyItemChanged(position);
				}
			}
		}

		public bool isExpanded(int position)
		{
			return expanded[position];
		}

		/// <summary>
		/// The submit row is the last position, so only that row is rebound to reflect the current
		/// model.
		/// </summary>
		public void UpdateSubmit()
		{
			NotifyItemChanged(SECTIONS - 1);
		}

		public void submit()
		{
			// Everything is collapsed first. This makes the flag for any section opened below
			// false again, so setExpanded sees a change and does not return early.
			for (int i = 0; i < SECTIONS; i++)
			{
				expanded[i] = false;
				NotifyItemChanged(i);
			}

			// Sections can read this through ShowValidationResult once the user has tried to
			// submit at least once.
			showValidationResult = true;

			// Only the contract, new address and date sections are checked here, in that order,
			// and only the first incomplete one is opened and scrolled to the top.
			if (model.isContractSectionCompleted != null)
			{
				setExpanded(0, true);
				layoutManager.ScrollToPositionWithOffset(0, 0);
			}
			else if (!model.isNewAddressSectionCompleted)
			{
				setExpanded(1, true);
				layoutManager.ScrollToPositionWithOffset(1, 0);
			}
			else if (!model.isMoveInMoveOutSectionCompleted)
			{
				setExpanded(2, true);
				layoutManager.ScrollToPositionWithOffset(2, 0);
			}

			// The listener is called only when the whole form is complete. The sections above may
			// stay collapsed in that case.
			if (model.isFormCompleted && listener != null)
			{
				listener.submit();
			}
		}
	}

	/// <summary>
	/// Edits one AddressDataModel passed in by the adapter, the new address in this file, and shows
	/// its field errors.
	/// </summary>
	public class MoveAddressSection : BaseExpandableSection
	{
		private StyleTextView headAddress;
		private StyleTextView headReach;
		private StyleEditText street;
		private TextInputLayout streetTIL;
		private StyleEditText zip;
		private TextInputLayout zipTIL;
		private StyleEditText city;
		private TextInputLayout cityTIL;
		private StyleEditText phone;
		private TextInputLayout phoneTIL;
		private AddressDataModel addressModel;
		/// <summary>
		/// Set while Bind writes model values into the text fields, so the resulting TextChanged
		/// events are ignored.
		/// </summary>
		private bool programmaticChange;

		public MoveAddressSection(MoveAdapter adapter, View itemView) : base(adapter, itemView)
		{
		}

		protected override void onDetailsInflated(View details)
		{
			headAddress = details.FindViewById<StyleTextView>(Resource.Id.head_address);
			headReach = details.FindViewById<StyleTextView>(Resource.Id.head_reach);

			streetTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_new_address_street_til);
			street = details.FindViewById<StyleEditText>(Resource.Id.street);
			zipTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_new_address_zip_til);
			zip = details.FindViewById<StyleEditText>(Resource.Id.move_new_address_zip);
			cityTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_new_address_city_til);
			city = details.FindViewById<StyleEditText>(Resource.Id.city);
			phoneTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_new_address_reach_til);
			phone = details.FindViewById<StyleEditText>(Resource.Id.move_new_address_reach);

			headAddress.Configure(MoveResources.AddressSubheader, Theme.Common.PrimaryText);
			headReach.Configure(MoveResources.HowToReach, Theme.Common.PrimaryText);

			Theme.Common.InputText.ApplyStyle(street, zip, city, phone);

			streetTIL.Hint = MoveResources.PlaceholderStreet;
			zipTIL.Hint = MoveResources.PlaceholderZIP;
			cityTIL.Hint = MoveResources.PlaceholderCity;
			phoneTIL.Hint = MoveResources.PlaceholderPhone;

			street.TextChanged += onTextChanged;
			zip.TextChanged += onTextChanged;
			city.TextChanged += onTextChanged;
			phone.TextChanged += onTextChanged;
		}

		private void onTextChanged(object sender, Android.Text.TextChangedEventArgs textChangedEventArgs)
		{
			if (programmaticChange)
			{
				return;
			}
			var editText = sender as View;
			if (editText != null)
			{
				// The sender's view ID picks which model field gets the new text. UpdateSubmit
				// runs for any sender that is a View, even if its ID matches none of the cases.
				switch (editText.Id)
				{
					case Resource.Id.street:
						addressModel.street = textChangedEventArgs.Text.ToString();
						break;
					case Resource.Id.move_new_address_zip:
						addressModel.zip = textChangedEventArgs.Text.ToString();
						break;
					case Resource.Id.city:
						addressModel.city = textChangedEventArgs.Text.ToString();
						break;
					case Resource.Id.move_new_address_reach:
						addressModel.phone = textChangedEventArgs.Text.ToString();
						break;
				}
				adapter.UpdateSubmit();
			}
		}

		public void Bind(string title, AddressDataModel addressModel)
		{
			// Stored before the fields are filled, so text events after this Bind write into this
			// model and not a previously bound one.
			this.addressModel = addressModel;

			base.Bind(title);
			programmaticChange = true;
			street.Text = addressModel.street;
			zip.Text = addressModel.zip;
			city.Text = addressModel.city;
			phone.Text = addressModel.phone;
			programmaticChange = false;
		}

		protected override bool validateSection()
		{
			// Each *Valid value is assigned to its field's error text. A null value leaves the
			// field without an error.
			streetTIL.Error = addressModel.streetValid;
			zipTIL.Error = addressModel.zipValid;
			cityTIL.Error = addressModel.cityValid;
			phoneTIL.Error = addressModel.phoneValid;
			return addressModel.isCompleted;
		}

		protected override int getExpandLayout()
		{
			return Resource.Layout.section_move_address;
		}
	}

	/// <summary>
	/// Chooses between keeping the current bank account or entering a new holder, IBAN and SEPA
	/// option, all stored directly on adapter.Model.
	/// </summary>
	public class MoveBankAccountSection : BaseExpandableSection
	{
		private StyleRadioButton bankAccountKeep;
		private StyleRadioButton bankAccountChange;
		private View newBankAccountLayout;
		private TextInputLayout accountHolderTIL;
		private StyleEditText accountHolder;
		private TextInputLayout ibanTIL;
		private StyleCheckbox moveSepa;
		private StyleEditText iban;
		bool programmaticChange;

		public MoveBankAccountSection(MoveAdapter adapter, View itemView) : base(adapter, itemView)
		{
		}



		protected override void onDetailsInflated(View details)
		{
			bankAccountKeep = details.FindViewById<StyleRadioButton>(Resource.Id.bank_account_keep);
			bankAccountChange = details.FindViewById<StyleRadioButton>(Resource.Id.bank_account_change);
			newBankAccountLayout = details.FindViewById(Resource.Id.new_bank_account_layout);
			accountHolderTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_bank_account_holder_til);
			accountHolder = details.FindViewById<StyleEditText>(Resource.Id.move_bank_account_holder);
			ibanTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_bank_iban_til);
			iban = details.FindViewById<StyleEditText>(Resource.Id.move_bank_iban);
			moveSepa = details.FindViewById<StyleCheckbox>(Resource.Id.checkbox);

			details.FindViewById<StyleTextView>(Resource.Id.move_bank_label).Configure(MoveResources.BankAccount, Theme.Common.PrimaryText);
			bankAccountChange.Configure(MoveResources.MailLabelBankStatusEdit, Theme.Common.Radiobox);
			bankAccountKeep.Configure(MoveResources.MailLabelBankStatusKeep, Theme.Common.Radiobox);

			bankAccountChange.Click += radioClicked;
			bankAccountKeep.Click += radioClicked;

			accountHolderTIL.Hint = MoveResources.PlaceholderBankAccountName;
			ibanTIL.Hint = MoveResources.PlaceholderBankIBAN;

			Theme.Common.InputText.ApplyStyle(accountHolder, iban);

			moveSepa.Configure(MoveResources.MailLabelBankSepa, Theme.Common.Radiobox);
			// This handler has no programmaticChange guard and does not refresh the submit row.
			// While updateLayouts runs, it can only store the value that was just read from the
			// model.
			moveSepa.CheckedChange += (sender, args) =>
			{
				adapter.Model.bankMoveSepa = args.IsChecked;
			};

			accountHolder.TextChanged += (sender, args) =>
			{
				if (programmaticChange)
					return;

				adapter.Model.bankAccountHolder = args.Text.ToString();
				adapter.UpdateSubmit();
			};
			iban.TextChanged += (sender, args) =>
			{
				if (programmaticChange)
					return;

				adapter.Model.bankIban = args.Text.ToString();
				adapter.UpdateSubmit();
			};
		}

		/// <summary>
		/// Only clicks that leave the button checked change bankStatus. updateLayouts then shows or
		/// hides the new-account fields to match, and the submit row is refreshed.
		/// </summary>
		void radioClicked(object sender, EventArgs eventArgs)
		{
			if (programmaticChange)
				return;

			var item = sender as RadioButton;
			if (item != null)
			{
				if (item.Checked)
				{
					switch (item.Id)
					{
						case Resource.Id.bank_account_keep:
							adapter.Model.bankStatus = MovingDataModel.BankStatus.Keep;
							break;
						case Resource.Id.bank_account_change:
							adapter.Model.bankStatus = MovingDataModel.BankStatus.Edit;
							break;
					}
					updateLayouts();
					adapter.UpdateSubmit();
				}
			}
		}

		protected override int getExpandLayout()
		{
			return Resource.Layout.section_move_bank;
		}

		public override void Bind(string title)
		{
			base.Bind(title);
			updateLayouts();
		}

		protected override bool validateSection()
		{
			accountHolderTIL.Error = adapter.Model.bankAccountHolderValid;
			ibanTIL.Error = adapter.Model.bankIbanValid;
			return adapter.Model.isBankSectionCompleted;
		}

		/// <summary>
		/// Copies bankStatus and the new-account values into the views under the guard, so the text
		/// and click handlers do not write them straight back. In Keep mode the entered holder and
		/// IBAN are left untouched in the fields and the model; only the layout is hidden.
		/// </summary>
		protected void updateLayouts()
		{
			programmaticChange = true;
			switch (adapter.Model.bankStatus)
			{
				case MovingDataModel.BankStatus.Keep:
					bankAccountKeep.Checked = true;
					newBankAccountLayout.Visibility = ViewStates.Gone;
					break;
				case MovingDataModel.BankStatus.Edit:
					bankAccountChange.Checked = true;
					newBankAccountLayout.Visibility = ViewStates.Visible;
					accountHolder.Text = adapter.Model.bankAccountHolder;
					iban.Text = adapter.Model.bankIban;
					moveSepa.Checked = adapter.Model.bankMoveSepa;
					break;
			}
			programmaticChange = false;
		}
	}

	/// <summary>
	/// Edits the move-in and move-out dates through two text fields. Tapping a field toggles an
	/// inline DatePicker, and picker changes are written to the model.
	/// </summary>
	public class MoveDatesSection : BaseExpandableSection, DatePicker.IOnDateChangedListener
	{
		private StyleTextView movedate;
		private TextInputLayout moveOutDateTIL;
		private StyleEditText moveOutDate;
		private TextInputLayout moveInDateTIL;
		private StyleEditText moveInDate;
		private DatePicker moveOutDatePicker;
		private DatePicker moveInDatePicker;
		bool programmaticChange;

		public MoveDatesSection(MoveAdapter adapter, View itemView) : base(adapter, itemView)
		{
		}

		protected override void onDetailsInflated(View details)
		{
			movedate = details.FindViewById<StyleTextView>(Resource.Id.movedate);
			moveInDateTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_in_date_til);
			moveInDate = details.FindViewById<StyleEditText>(Resource.Id.move_in_date);
			moveOutDateTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_out_date_til);
			moveOutDate = details.FindViewById<StyleEditText>(Resource.Id.move_out_date);
			moveInDatePicker = details.FindViewById<DatePicker>(Resource.Id.move_in_date_picker);
			moveOutDatePicker = details.FindViewById<DatePicker>(Resource.Id.move_out_date_picker);

			movedate.Configure(MoveResources.MoveInOutDate, Theme.Common.PrimaryText);

			Theme.Common.InputText.ApplyStyle(moveInDate, moveOutDate);

			moveInDateTIL.Hint = MoveResources.PlaceholderMoveInDate;
			moveOutDateTIL.Hint = MoveResources.PlaceholderMoveOutDate;

			moveInDate.Click += onDateTextClick;
			moveOutDate.Click += onDateTextClick;

			var now = DateTime.Now;
			// Both pickers start on the current date and report changes to OnDateChanged through
			// this section.
			moveInDatePicker.Init(now.Year, now.Month, now.Day, this);
			moveOutDatePicker.Init(now.Year, now.Month, now.Day, this);
		}

		public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
		{
			if (programmaticChange)
				return;

			// At this stage the DatePicker has already changed the DateTime value -> write it back to the model
			if (view.Id == Resource.Id.move_in_date_picker)
			{
				adapter.Model.moveInDate = moveInDatePicker.DateTime;
			}
			if (view.Id == Resource.Id.move_out_date_picker)
			{
				adapter.Model.moveOutDate = moveOutDatePicker.DateTime;
			}

			// After a pick, the texts are redrawn from the model and the submit row is refreshed.
			updateDateTexts();
			adapter.UpdateSubmit();
		}

		private void onDateTextClick(object sender, System.EventArgs eventArgs)
		{
			var view = sender as View;
			if (view != null)
			{
				// The tapped field selects its own picker, and the other picker becomes the
				// alternative. Opening one picker hides the other, so at most one is open. Tapping
				// the same field again just closes its picker.
				var item = view.Equals(moveInDate) ? moveInDatePicker : moveOutDatePicker;
				var alternative = item.Equals(moveInDatePicker) ? moveOutDatePicker : moveInDatePicker;
				var visible = item.Visibility == ViewStates.Visible;
				item.Visibility = visible ? ViewStates.Gone : ViewStates.Visible;
				if (!visible)
				{
					alternative.Visibility = ViewStates.Gone;
				}
			}
		}

		protected override int getExpandLayout()
		{
			return Resource.Layout.section_move_dates;
		}

		public override void Bind(string title)
		{
			base.Bind(title);
			// A collapsed section always rebinds with both pickers closed. An expanded one keeps
			// whichever picker was open.
			if (!Expanded)
			{
				moveInDatePicker.Visibility = ViewStates.Gone;
				moveOutDatePicker.Visibility = ViewStates.Gone;
			}
			updatePickers();
			updateDateTexts();
		}

		protected override void toggleExpand()
		{
			base.toggleExpand();
			// Every expand or collapse closes both pickers, so a section never opens with a picker
			// already showing.
			moveInDatePicker.Visibility = ViewStates.Gone;
			moveOutDatePicker.Visibility = ViewStates.Gone;
		}

		protected void updateDateTexts()
		{
			var moveIn = adapter.Model.moveInDate;
			var moveOut = adapter.Model.moveOutDate;
			// DateTime.MinValue marks a date that has not been chosen, so the field stays empty
			// instead of showing that value.
			moveInDate.Text = moveIn != DateTime.MinValue ? moveIn.ToShortDateString() : "";
			moveOutDate.Text = moveOut != DateTime.MinValue ? moveOut.ToShortDateString() : "";
		}

		protected void updatePickers()
		{
			var moveIn = adapter.Model.moveInDate;
			var moveOut = adapter.Model.moveOutDate;
			var now = DateTime.Now;
			// The guard is needed because an unset date shows today in the picker. Without it,
			// OnDateChanged would store today in the model as if the user had picked it.
			programmaticChange = true;
			moveInDatePicker.DateTime = moveIn != DateTime.MinValue ? moveIn : now;
			moveOutDatePicker.DateTime = moveOut != DateTime.MinValue ? moveOut : now;
			programmaticChange = false;
		}

		protected override bool validateSection()
		{
			// Completion is read first; the error texts for both date fields are then set from the
			// model's validation strings.
			var completed = adapter.Model.isMoveInMoveOutSectionCompleted;
			moveOutDateTIL.Error = adapter.Model.moveOutDateValid;
			moveInDateTIL.Error = adapter.Model.moveInDateValid;
			return completed;
		}
	}
}
