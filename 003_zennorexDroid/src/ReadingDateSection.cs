/*
 * Row holder for choosing the meter reading date: tapping the text field toggles an inline
 * DatePicker limited to the year before now. A user's date change is written to the contract model
 * and, when the model is a ContractViewModel, passed to the counter service. The submit row is
 * then refreshed. Bind copies the model's date into the picker behind a flag, so that copy is not
 * treated as a user change.
 */
using System;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Extensions;
using zennorex.Core.Resources;
using Xamarin.Forms;
using View = Android.Views.View;
using DatePicker = Android.Widget.DatePicker;

namespace zennorex.Droid
{
    public class ReadingDateSection : CounterBaseViewHolder, DatePicker.IOnDateChangedListener
    {
        private readonly TextInputLayout dateTIL;
        private readonly StyleEditText date;
        private readonly DatePicker datePicker;
        /// <summary>
        /// True while code driven by Bind sets the picker, so OnDateChanged ignores the resulting
        /// callback.
        /// </summary>
        private bool programmaticChange;

        private IContractViewModel model;
        private bool showErrors;

        private readonly IUpdateSubmitAdapter adapter;

        public ReadingDateSection(IUpdateSubmitAdapter adapter, View itemView) : base(itemView)
        {
            this.adapter = adapter;
            dateTIL = itemView.FindViewById<TextInputLayout>(Resource.Id.dateTIL);
            date = itemView.FindViewById<StyleEditText>(Resource.Id.date);
            datePicker = itemView.FindViewById<DatePicker>(Resource.Id.datePicker);

            // The bounds are fixed when the holder is created, relative to that moment.
            datePicker.MinDate = DateTime.Now.AddYears(-1).Millis();
            datePicker.MaxDate = DateTime.Now.Millis();

            dateTIL.Hint = CounterResources.ReadingDate;

            date.Click += DateOnClick;
            DateTime now = DateTime.Now;
            // Registers this holder as the picker's change listener; Bind later sets the model's
            // date.
            datePicker.Init(now.Year, now.Month, now.Day, this);
        }

        private void DateOnClick(object sender, EventArgs eventArgs)
        {
            datePicker.Visibility = datePicker.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
        }

        public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            if (programmaticChange)
            {
                return;
            }

            // Takes the picker's full date rather than the callback arguments, and marks it as
            // local time.
            model.MeterreadingDate = DateTime.SpecifyKind(datePicker.DateTime, DateTimeKind.Local);

            if (model is ContractViewModel)
            {
                DependencyService.Get<ICounterService>().UpdateContractViewModel((ContractViewModel) model);
            }

            UpdateText();
            // Re-binds the last row so the submit row reflects the new date.
            adapter.UpdateSubmit();
        }

        public override void Bind(IContractViewModel model, bool showErrors)
        {
            this.model = model;
            this.showErrors = showErrors;

            UpdatePicker();
            UpdateText();
        }

        private void UpdatePicker()
        {
            programmaticChange = true;
            // Setting DateTime can raise OnDateChanged; the flag turns that callback into a no-op.
            datePicker.DateTime = model.MeterreadingDate;
            programmaticChange = false;
        }

        private void UpdateText()
        {
            // DateTime.MinValue means no date has been chosen and shows an empty field.
            date.Text = model.MeterreadingDate != DateTime.MinValue ? model.MeterreadingDate.ToShortDateString() : "";
            if (showErrors)
            {
                // The model supplies the error text directly; it is shown only once errors are
                // switched on by a submit.
                dateTIL.Error = model.MeterreadingDateValid;
            }
            else
            {
                dateTIL.Error = null;
            }
        }
    }
}
