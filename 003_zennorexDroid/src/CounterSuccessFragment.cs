/*
 * Confirmation screen shown after meter readings are sent, which also lets the user pick a
 * reminder interval for that contract: one, three or six months, or none. NewInstance passes the
 * contract id through the fragment arguments, and the initial radio choice comes from the stored
 * Settings.CounterReminderType. Saving cancels the contract's existing counter notifications and
 * stores the choice. Unless none is picked, it then schedules two local notifications, the second
 * 24 hours after the first, and the screen closes through the back action. Picking an interval
 * while notifications are turned off in Settings reverts the choice to none and shows an alert.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.LocalNotifications;
using Xamarin.Forms;
using Fragment = Android.App.Fragment;
using View = Android.Views.View;
using Theme = zennorex.Core.Theme;

namespace zennorex.Droid
{
    public class CounterSuccessFragment : BaseFragment
    {
        /// <summary>
        /// Argument key read back in SaveOnClick; its value also tags this contract's notifications
        /// as their user value.
        /// </summary>
        public const string EXTRA_CONTRACT_ID = "contract_id";

        StyleRadioButton once;
        StyleRadioButton three;
        StyleRadioButton six;
        StyleRadioButton none;
        RadioGroup group;
        public override ScreenName ScreenName => ScreenName.Zählerstand;

        /// <summary>
        /// Without this argument, saving schedules nothing, so the screen should be built through
        /// this factory.
        /// </summary>
        public static CounterSuccessFragment NewInstance(string contractId)
        {
            CounterSuccessFragment fragment = new CounterSuccessFragment();
            Android.OS.Bundle args = new Android.OS.Bundle();
            args.PutString(EXTRA_CONTRACT_ID, contractId);
            fragment.Arguments = args;
            return fragment;
        }

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.CounterSuccessFragment, container, false);

            SubTitle = CounterResources.Title;

            StyleTextView moveEr = v.FindViewById<StyleTextView>(Resource.Id.moveEr);
            moveEr.Configure(CounterResources.ThankYou, Theme.Theme.Move.Headline);

            StyleTextView moveFrageT = v.FindViewById<StyleTextView>(Resource.Id.moveFrageT);
            moveFrageT.Configure(CounterResources.DataSent, Theme.Theme.Move.MultilineText);

            StyleTextView reminderQuestion = v.FindViewById<StyleTextView>(Resource.Id.reminderQuestion);
            reminderQuestion.Configure(CounterResources.Reminder, Theme.Theme.Move.Headline);

            StyleTextView reminderText = v.FindViewById<StyleTextView>(Resource.Id.reminderText);
            // This text assumes notifications already exist; it is swapped for the plain
            // description when the stored type is None.
            reminderText.Configure(CounterResources.ReminderDescriptionExistingNotifications, Theme.Theme.Move.MultilineText);

            once = v.FindViewById<StyleRadioButton>(Resource.Id.once);
            once.Configure(CounterResources.OnceAMonth, Theme.Theme.Common.Radiobox);

            three = v.FindViewById<StyleRadioButton>(Resource.Id.three);
            three.Configure(CounterResources.ThreeMonths, Theme.Theme.Common.Radiobox);

            six = v.FindViewById<StyleRadioButton>(Resource.Id.six);
            six.Configure(CounterResources.SixMonths, Theme.Theme.Common.Radiobox);

            none = v.FindViewById<StyleRadioButton>(Resource.Id.none);
            none.Configure(CounterResources.NoThanks, Theme.Theme.Common.Radiobox);

            group = v.FindViewById<RadioGroup>(Resource.Id.reminderRadioGroup);

            // The saved interval is checked before the change handler is attached, so this initial
            // selection triggers no notification alert.
            switch (Settings.CounterReminderType)
            {
                case CounterReminderType.None:
                    reminderText.Configure(CounterResources.ReminderDescription, Theme.Theme.Move.MultilineText);
                    none.Checked = true;
                    break;
                case CounterReminderType.OneMonth:
                    once.Checked = true;
                    break;
                case CounterReminderType.ThreeMonth:
                    three.Checked = true;
                    break;
                case CounterReminderType.SixMonth:
                    six.Checked = true;
                    break;
            }

            group.CheckedChange += CheckLocalNotification;

            StyleButton save = v.FindViewById<StyleButton>(Resource.Id.save);
            save.Configure(CounterResources.Save, Core.Theme.Theme.Button.Colored);
            save.Click += SaveOnClick;

            return v;
        }

        private void CheckLocalNotification(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // Any choice but none needs notifications enabled. Otherwise the group is forced back
            // to none, which re-enters this handler with the none id and stops.
            if (e.CheckedId != Resource.Id.none)
            {
                if (!Settings.AndroidNotification)
                {
                    none.Checked = true;
                    AlertSheet.ShowAlertSheet(Context, "Benachrichtigungen",
                        "Sie haben Benachrichtigungen in den Einstellungen abgewählt.\nBitte aktivieren Sie diese, um das Feature zu nutzen", false);
                }
            }
        }

        void SaveOnClick (object sender, EventArgs eventArgs)
		{
			// Null when the fragment was built without arguments; then nothing changes and the
			// screen just closes.
			String contractId = Arguments?.GetString (EXTRA_CONTRACT_ID);
			if (contractId != null)
			{
				// Existing counter notifications for this contract are cleared first, so saving
				// again replaces the reminders rather than adding to them.
				LocalNotifications.LocalNotifications.CancelLocalNotificationsForTypeWithUserValue(Activity, LocalNotificationType.Counter, contractId);

				// Starts from the current time. AddMonths keeps the time of day and clamps the day
				// to the target month's length, so one month from the 31st lands on the 30th of a
				// 30-day month.
				DateTime reminderDate = DateTime.Now;
				// The radio group allows one checked button, so at most one of these branches
				// runs.
				if (none.Checked)
				{
					Settings.CounterReminderType = CounterReminderType.None;
				}
				if (once.Checked)
				{
					Settings.CounterReminderType = CounterReminderType.OneMonth;
					reminderDate = reminderDate.AddMonths(1);
				}
				if (three.Checked)
				{
					Settings.CounterReminderType = CounterReminderType.ThreeMonth;
					reminderDate = reminderDate.AddMonths(3);
				}
				if (six.Checked)
				{
					Settings.CounterReminderType = CounterReminderType.SixMonth;
					reminderDate = reminderDate.AddMonths(6);
				}
				// Reads back the setting just stored, so nothing is scheduled for none.
				if(Settings.CounterReminderType != CounterReminderType.None)
				{
					// The contract id is formatted into the reminder text.
					var name = String.Format(CounterResources.ReminderText, contractId);  
					LocalNotifications.LocalNotifications.SendLocalNotification(Activity, CounterResources.ReminderHead, name, reminderDate, LocalNotificationType.Counter, contractId);

					// ein zweite Meldung nach dem ersten Erinnern zusenden
					reminderDate = reminderDate.AddHours(24);	// Standart wird auf 24 Stunden eingestellt
					// Both notifications share the type and contract id, which the cancel call
					// above uses to remove them together on the next save.
					LocalNotifications.LocalNotifications.SendLocalNotification(Activity, CounterResources.SecondReminderHead, name, reminderDate, LocalNotificationType.Counter, contractId);

					AlertSheet.ShowInfoSheet(Activity, String.Empty, CounterResources.ReminderSuccessInfoText, false);
				}
			}
			// Runs whether or not a contract id was present.
			Activity.OnBackPressed ();
		}
	}
}
