/*
 * Shows a month of garbage collection dates in a list, with arrows to step to the next or previous
 * month, and schedules local reminders for the saved garbage settings. On resume, LoadModel gets
 * the view model from the garbage service through the Xamarin.Forms DependencyService. It sets the
 * selected month to the current one, builds the RecyclerView adapter and calls FillCalendar, which
 * fetches that month's dates and rebinds the list. When the loaded model has
 * DeleteOldNotifications set, all garbage-type local notifications are cancelled before new ones
 * are scheduled from the service. The arrows change ViewModel.SelectedMonth and call FillCalendar
 * again, and the options menu swaps this screen for GarbageFragment.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using System.Collections.Generic;
using zennorex.Core.Model.Garbage;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Core.Services.GarbageService;
using Xamarin.Forms;
using zennorex.Droid.LocalNotifications;
using zennorex.Droid.Ui.Regio.Garbage;
using zennorex.Core.Models.Notification;
using View = Android.Views.View;

namespace zennorex.Droid
{
    public class GarbageCalendarFragment : BaseFragment
    {
        private RecyclerView DateContainer;
        private StyleTextView DateHeader;
        private StyleTextView GarbageDetailHeader;
        private ImageView NextMonth;
        private ImageView LastMonth;

        private StyleTextView biowasteTextView;
        private StyleTextView yellowSackTextView;
        private StyleTextView scrapPaperTextView;
        private StyleTextView restWasteTextView;
        private StyleTextView summerBioWasteTextView;

        /// <summary>
        /// Created in LoadModel and reused by FillCalendar, which only replaces its Dates.
        /// </summary>
        private GarbageDetailAdapter adapter;

        /// <summary>
        /// Null until LoadModel's first fetch completes; the month handlers and FillCalendar read
        /// and change SelectedMonth on it.
        /// </summary>
        private GarbageViewModel ViewModel { get; set; }
        public override ScreenName ScreenName => Core.ScreenName.Abfuhrkalender;

        private ImageView ProviderImage;
        private ImageView ProviderCityImage;

        /// <summary>
        /// Finds and styles the legend labels, provider images and month arrows, and wires the
        /// arrow clicks. No data is loaded here; that happens in OnResume.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Without this the framework does not call OnCreateOptionsMenu for this fragment.
            SetHasOptionsMenu(true);

            biowasteTextView = (StyleTextView)view.FindViewById(Resource.Id.type_biowaste);
            yellowSackTextView = (StyleTextView)view.FindViewById(Resource.Id.type_yellow_sack);
            scrapPaperTextView = (StyleTextView)view.FindViewById(Resource.Id.type_scrap_paper);
            restWasteTextView = (StyleTextView)view.FindViewById(Resource.Id.type_rest_waste);
            summerBioWasteTextView = (StyleTextView)view.FindViewById(Resource.Id.type_summer_biowaste);

            GarbageDetailHeader = view.FindViewById<StyleTextView>(Resource.Id.garbage_detail_header);
            DateContainer = view.FindViewById<RecyclerView>(Resource.Id.date_container);
            DateHeader = view.FindViewById<StyleTextView>(Resource.Id.date_header);
            NextMonth = view.FindViewById<ImageView>(Resource.Id.next_month_button);
            LastMonth = view.FindViewById<ImageView>(Resource.Id.last_month_button);

            biowasteTextView.Configure(RegioResources.GarbageTypeBiowaste, Core.Theme.Theme.Garbage.GarbageType);
            yellowSackTextView.Configure(RegioResources.GarbageTypeYellowsack, Core.Theme.Theme.Garbage.GarbageType);
            scrapPaperTextView.Configure(RegioResources.GarbageTypePaperwaste, Core.Theme.Theme.Garbage.GarbageType);
            restWasteTextView.Configure(RegioResources.GarbageTypeResidualwaste, Core.Theme.Theme.Garbage.GarbageType);
            summerBioWasteTextView.Configure(RegioResources.GarbageTypeSummerBiowaste, Core.Theme.Theme.Garbage.GarbageType);

            ProviderImage = view.FindViewById<ImageView>(Resource.Id.garbage_store_provider_img);
            ProviderCityImage = view.FindViewById<ImageView>(Resource.Id.garbage_store_city_img);
            ProviderImage.SetImageResource(Resource.Drawable.gemuseladen);
            ProviderCityImage.SetImageResource(Resource.Drawable.kommunikationsladen);

            NextMonth.SetImageResource(Resource.Drawable.next_month_active);
            LastMonth.SetImageResource(Resource.Drawable.last_month_active);

            DateHeader.ApplyStyle(Core.Theme.Theme.Garbage.DateHeader);
            GarbageDetailHeader.Configure(RegioResources.NextCollection, Core.Theme.Theme.Garbage.NextCollection);


            NextMonth.Click += (e, s) =>
            {
                OnNextMonthClicked();
            };
            LastMonth.Click += (e, s) =>
            {
                OnLastMonthClicked();
            };

            return view;
        }  

        /// <summary>
        /// Dates of the selected month; replaced on each LoadModel and FillCalendar call.
        /// </summary>
        private List<GarbageDate> dates = new List<GarbageDate>();

        /// <summary>
        /// attachToRoot is false, so the container is not given the view here; the returned view is
        /// what the caller receives.
        /// </summary>
        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragmentGarbageCalendar, container, false);
            SubTitle = RegioResources.Garbage;
            return view;
        }

        public override void OnCreateOptionsMenu(Android.Views.IMenu menu, Android.Views.MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.calendar_options_menu, menu);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// Every item, whichever was tapped, replaces the inner content frame with GarbageFragment
        /// under the tag "content", the same frame and tag GarbageFragment uses to show this
        /// calendar.
        /// </summary>
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            Android.App.FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.inner_content_frame, new GarbageFragment(), "content");
            try
            {
                transaction.Commit();
            }
            catch (Exception error)
            {

            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// base.OnResume runs first, and the notification check waits until LoadModel has finished.
        /// A null ViewModel, as left when the service call throws on the first load, skips the
        /// check.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            await LoadModel();
            if (ViewModel != null && ViewModel.DeleteOldNotifications)
            {
                // Cancelling by type runs first, so the reminders scheduled next are not removed
                // together with the old ones.
                DeleteNotifications();
                CreateNotifications();
            }
        }

        async void CreateNotifications()
        {
            // The service builds the notifications from its current model; each one is passed to
            // CreateNotification.
            var notifications = await DependencyService.Get<IGarbageService>().GetNotificationsForCurrentModel();
            notifications.ForEach((NotificationModel notification) =>
            {
                CreateNotification(notification);
            });
        }

        void CreateNotification(NotificationModel notification)
        {
            // A date of DateTime.MinValue marks an entry without a collection date, and no
            // reminder is scheduled for it.
            if (notification.date != DateTime.MinValue)
            {
                try
                {
                    LocalNotifications.LocalNotifications.SendLocalNotification(Context, notification.title, notification.description, notification.date, LocalNotificationType.Garbage, "");
                }
                catch (Exception error)
                {

                }
            }
        }

        void DeleteNotifications()
        {
            // Removes every pending reminder of type Garbage, then calls
            // PersistNotificationsRemovedState on the view model.
            LocalNotifications.LocalNotifications.CancelLocalNotificationsForType(Context, LocalNotificationType.Garbage);
            ViewModel.PersistNotificationsRemovedState();
        }

        /// <summary>
        /// The loading indicator stays on for the whole call and is cleared in finally; any failure
        /// shows a generic error.
        /// </summary>
        async Task LoadModel()
        {
            ShowNonModalLoading(true);
            try
            {
                IGarbageService Service = DependencyService.Get<IGarbageService>();
                ViewModel = await Service.GetGarbageViewModelAsync();

                // DateTime.Now.Month is 1 to 12, so each resume goes back to the current month: in
                // March SelectedMonth becomes 3, even if the user had moved to May.
                ViewModel.SelectedMonth = DateTime.Now.Month;
                dates = await Service.GetAllDatesForSelectedMonthAsync(ViewModel);
                // Adapter and layout manager are set before FillCalendar, which writes to the
                // adapter.
                adapter = new GarbageDetailAdapter(dates, ViewModel);
                DateContainer.SetAdapter(adapter);
                DateContainer.SetLayoutManager(new LinearLayoutManager(Activity));
                FillCalendar();
            }
            catch (Exception e)
            {
                ShowError(ErrorTypes.Error);
            }
            finally
            {
                ShowNonModalLoading(false);
            }
        }

        /// <summary>
        /// Updates the header for SelectedMonth, fetches that month's dates and gives them to the
        /// existing adapter. Setting the same adapter again makes the RecyclerView rebind every row
        /// from the new list.
        /// </summary>
        private async void FillCalendar()
        {
            DateHeader.Text = ViewModel.DateHeader(ViewModel.SelectedMonth);
            dates = await Xamarin.Forms.DependencyService.Get<zennorex.Core.Services.GarbageService.IGarbageService>().GetAllDatesForSelectedMonthAsync(ViewModel);
            adapter.Dates = dates;
            DateContainer.SetAdapter(adapter);
        }

        /// <summary>
        /// With SelectedMonth 5: NextMonth's enabled state comes from MaySwitchMonth(true, 6),
        /// LastMonth is enabled, and only if MaySwitchMonth(true, 5) allows it does SelectedMonth
        /// become 6 and the calendar refill. The arrow's state looks one month past the move being
        /// made.
        /// </summary>
        private void OnNextMonthClicked()
        {
            NextMonth.Enabled = ViewModel.MaySwitchMonth(true, ViewModel.SelectedMonth + 1);
            LastMonth.Enabled = true;
            if(ViewModel.MaySwitchMonth(true, ViewModel.SelectedMonth))
            {
                ViewModel.SelectedMonth += 1;
                FillCalendar();
            }
        }

        /// <summary>
        /// Mirror of OnNextMonthClicked. With SelectedMonth 5: LastMonth's state comes from
        /// MaySwitchMonth(false, 4), NextMonth is enabled, and a move to 4 happens only if
        /// MaySwitchMonth(false, 5) allows it.
        /// </summary>
        private void OnLastMonthClicked()
        {
            LastMonth.Enabled = ViewModel.MaySwitchMonth(false, ViewModel.SelectedMonth - 1);
            NextMonth.Enabled = true;
            if (ViewModel.MaySwitchMonth(false, ViewModel.SelectedMonth))
            {
                ViewModel.SelectedMonth -= 1;
                FillCalendar();
            }
        }
    }
}
