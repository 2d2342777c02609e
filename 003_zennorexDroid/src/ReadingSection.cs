/*
 * RecyclerView view holder for one meter of a contract. It shows an optional collapsible header
 * with the meter's type and error icons, and below it one input row per register of that meter.
 * Bind stores the model and meter index and rebuilds the rows. Expansion state is written back
 * into the model, so it survives recycling and rebinding. Each row's digit field writes its parsed
 * value into the register view model, passes it to ICounterService, updates the error indicators
 * and asks the adapter to refresh its submit state. The camera button starts
 * AutoMeterReadingActivity for a result, passing the meter and register positions.
 */
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using zennorex.Core;
using Xamarin.Forms.Platform.Android;

namespace zennorex.Droid
{
	public class ReadingSection : RecyclerView.ViewHolder
	{
		/// <summary>
		/// Set by Bind; ToggleExpanded, SetExpanded and CreateReadingView all assume Bind has
		/// already run.
		/// </summary>
		IContractViewModel model;
		IUpdateSubmitAdapter adapter;
		int meterPosition;

		View sectionLayout;
		ImageView typeIcon;
		StyleTextView sectionTitle;
		ImageView errorIcon;
		ImageView expandIcon;
		ViewGroup readingsContainer;

		bool showErrors;

		/// <summary>
		/// Holds the most recently built camera intent.
		/// </summary>
		Intent intent;

		public ReadingSection(IUpdateSubmitAdapter adapter, View itemView) : base(itemView) 
		{
			this.adapter = adapter;

			sectionLayout = itemView.FindViewById(Resource.Id.readingsGroupContainer);

			readingsContainer = itemView.FindViewById<ViewGroup>(Resource.Id.readingsContainer);

			sectionTitle = sectionLayout.FindViewById<StyleTextView>(Resource.Id.contractPointId);
			sectionTitle.ApplyStyle(Core.Theme.Theme.Counter.SectionText);
			typeIcon = sectionLayout.FindViewById<ImageView>(Resource.Id.typeIcon);

			expandIcon = sectionLayout.FindViewById<ImageView>(Resource.Id.expandIcon);
			errorIcon = sectionLayout.FindViewById<ImageView>(Resource.Id.errorIcon);

			// Tapping the header flips the readings list between shown and hidden.
			sectionLayout.Click += (sender, args) => { ToggleExpanded(); };
		}

		protected void ToggleExpanded()
		{
			// Expands when the readings are currently hidden and collapses otherwise. The whole
			// list is then refreshed as well, which rebinds every holder from the expansion states
			// stored in the model.
			SetExpanded(readingsContainer.Visibility != ViewStates.Visible, false);
			adapter.NotifyDataSetChanged();
		}

		protected void SetExpanded(bool expanded, bool fromBind)
		{
			readingsContainer.Visibility = expanded ? ViewStates.Visible : ViewStates.Gone;
			expandIcon.SetImageResource(expanded ? Resource.Drawable.expand_icon : Resource.Drawable.arrow_down_darkblue);
			// Storing the state in the model lets the next Bind restore it when this holder is
			// recycled.
			model.SetSectionExpanded(meterPosition, expanded);

			// Skipped during Bind, because notifying the adapter from inside a bind pass would
			// re-enter binding.
			if (!fromBind) {
				adapter.NotifyItemChanged(AdapterPosition);
			}
		}

		public void Bind(IContractViewModel model, int meterPosition, bool showErrors) 
		{
			this.model = model;
			this.showErrors = showErrors;
			this.meterPosition = meterPosition;

			// Without sections the header is hidden and the readings are always shown, on a white
			// background instead of dark white.
			sectionLayout.Visibility = model.hasSections ? ViewStates.Visible : ViewStates.Gone;
			sectionTitle.Text = model.MeterData[meterPosition].GetTitle();

			if (model.hasSections) {
				SetExpanded(model.IsSectionExpanded(meterPosition), true);
				readingsContainer.SetBackgroundColor(Core.Theme.Colors.DarkWhite.ToAndroid());
			} else {
				readingsContainer.Visibility = ViewStates.Visible;
				readingsContainer.SetBackgroundColor(Core.Theme.Colors.White.ToAndroid());
			}

			// A consumption type outside the three cases leaves the id at 0, which matches no
			// drawable.
			int typeIconResource = 0;
			switch (model.MeterData[meterPosition].ConsumptionType) {
				case ConsumptionType.Strom: typeIconResource = Resource.Drawable.power_icon; break;
				case ConsumptionType.Wasser: typeIconResource = Resource.Drawable.water_icon; break;
				case ConsumptionType.Gas:	typeIconResource = Resource.Drawable.gas_icon; break;
			}

			typeIcon.SetImageResource(typeIconResource);
			// Invisible rather than Gone, so the header keeps its layout space while no error icon
			// is shown.
			errorIcon.Visibility = showErrors && !model.MeterData[meterPosition].isValid ? ViewStates.Visible : ViewStates.Invisible;

			// Rows are rebuilt on every bind, because a recycled holder may still hold the rows of
			// another meter.
			readingsContainer.RemoveAllViews();
			LayoutInflater inflater = LayoutInflater.From(readingsContainer.Context);

			for (int i = 0; i < model.MeterData[meterPosition].Registers.Count; i++) {
				View readingView = CreateReadingView(inflater, i);
				readingsContainer.AddView(readingView);
			}
		}

		protected View CreateReadingView(LayoutInflater inflater, int registerPosition) 
		{
			MeterDataViewModel meter = model.MeterData[meterPosition];
			RegisterViewModel register = meter.Registers[registerPosition];

			View readingView = inflater.Inflate(Resource.Layout.reading_view, readingsContainer, false);

			var headline = readingView.FindViewById<StyleTextView>(Resource.Id.headline);
			// With sections the header already names the meter, so the per-row headline is shown
			// only in the flat layout.
			headline.Visibility = model.hasSections ? ViewStates.Gone : ViewStates.Visible;
			headline.Configure(Core.Resources.CounterResources.TakeMeterReading, Core.Theme.Theme.Counter.HeadlineText);

			var registerContainer = readingView.FindViewById<StyleTextView>(Resource.Id.meterNumberContainer);
			// The row background is the inverse of the container color set in Bind, so the two
			// stay visually distinct.
			registerContainer.SetBackgroundColor(model.hasSections ? Core.Theme.Colors.White.ToAndroid() : Core.Theme.Colors.DarkWhite.ToAndroid());
			registerContainer.Configure(register.RegisterText, Core.Theme.Theme.Counter.MeterNumber);

			var unit = readingView.FindViewById<StyleTextView>(Resource.Id.unit);
			unit.Configure(meter.Unit, Core.Theme.Theme.Counter.Unit);

			var noDecimals = readingView.FindViewById<StyleTextView>(Resource.Id.noDecimals);
			noDecimals.Configure(Core.Resources.CounterResources.NoDecimals, Core.Theme.Theme.Counter.MeterNumber);

			var errorMessage = readingView.FindViewById<StyleTextView>(Resource.Id.errorMessage);
			errorMessage.Configure(Core.Resources.CounterResources.ValidationErrorTextField, Core.Theme.Theme.Common.ErrorMessage);

			var dv = readingView.FindViewById<DigitView>(Resource.Id.meterNumber);
			dv.DigitCount = meter.DigitCount;
			dv.ApplyStyle(Core.Theme.Theme.Counter.MeterDigit);
			// A stored reading of 0 or less shows as an empty field, which counts as missing for
			// the error checks.
			dv.Text = register.Meterreading > 0 ? register.Meterreading.ToString() : "";
			dv.TextChanged += (sender, args) =>  {
				int value;

				// Text that is empty, non-numeric or beyond Int32 range parses as 0. For example,
				// "00123" stores 123 and "" stores 0.
				if (Int32.TryParse(args.Text.ToString(), out value)) {
					register.Meterreading = value;
				} else {
					register.Meterreading = 0;
				}

				Xamarin.Forms.DependencyService.Get<ICounterService>().UpdateRegisterViewModel(register);
				// An error shows only when errors are enabled and the field is empty.
				errorMessage.Visibility = showErrors && args.Text.ToString().Length == 0 ? ViewStates.Visible : ViewStates.Gone;
				errorIcon.Visibility = showErrors && args.Text.ToString().Length == 0 ? ViewStates.Visible : ViewStates.Gone;
				// Lets the adapter recompute whether submitting is possible after each edit.
				adapter.UpdateSubmit();
			};

			errorMessage.Visibility = showErrors && dv.Text.Length == 0 ? ViewStates.Visible : ViewStates.Gone;

			var manualBtn = readingView.FindViewById<StyleButton>(Resource.Id.manual_btn);
			manualBtn.Configure(Core.Resources.CounterResources.Manual, Core.Theme.Theme.Button.Colored);
			manualBtn.Click += (sender, args) => { dv.Focus(); };

			var autoBtn = readingView.FindViewById<StyleButton>(Resource.Id.auto_btn);
			autoBtn.Configure(Core.Resources.CounterResources.Camera, Core.Theme.Theme.Button.Colored);

			autoBtn.Click += (sender, e) => 
			{
				// The extras identify the register the camera result belongs to; the host activity
				// receives the result under request code 0.
				intent = new Intent(readingsContainer.Context, typeof(AutoMeterReadingActivity));
				intent.PutExtra("MeterPosition", meterPosition);
				intent.PutExtra("RegisterPosition", registerPosition);
				((Android.App.Activity)readingsContainer.Context).StartActivityForResult(intent, 0);
			};

			return readingView;
		}
	}
}
