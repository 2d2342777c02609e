/*
 * Drives the move form. It loads a moving data model from IMovingService, attaches the user's
 * contracts and shows the model through a MoveAdapter in a RecyclerView. Edits live in the model,
 * which is written back to the service on every pause. Submitting uses a fingerprint dialog when
 * available and wanted. Otherwise it either sends the user to login and waits for the
 * Authenticated event, or goes straight to OnAuthenticated. OnAuthenticated mails the model,
 * optionally schedules a reminder, swaps the form for the done layout and deletes the stored
 * model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using AndroidHUD;
using Java.Lang;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Fingerprint;
using zennorex.Droid.LocalNotifications;
using zennorex.Droid.Util;
using Xamarin.Forms;
using Resource = zennorex.Droid.Resource;
using View = Android.Views.View;
using Theme = zennorex.Core.Theme;

namespace zennorex.Droid
{
    public class MoveFragment : BaseFragment, MoveAdapter.IMoveAdapterListener, FingerprintAuthDialogFragment.IFingerprintListener
    {
        private RecyclerView list;
        private View doneLayout;

        private IMovingService service;
        private MovingDataModel model;
        private MoveAdapter adapter;
        private IAuthenticatorService authService;

        public override ScreenName ScreenName => ScreenName.Umzug;

        /// <summary>
        /// The services are fetched here, so service and authService stay null until this runs.
        /// Creating the model runs on a thread-pool thread. The contracts are loaded only after the
        /// adapter has the model, because LoadContracts writes into that model.
        /// ShowNonModalLoading(false) is called only on the success path; each caught exception
        /// type maps to its own ErrorTypes value.
        /// </summary>
        private async Task LoadModel()
        {
            ShowNonModalLoading(true);

            try
            {
                authService = DependencyService.Get<IAuthenticatorService>();
                service = DependencyService.Get<IMovingService>();

                model = await Task.Run(() => service.CreateMovingDataModel());

                adapter.Model = model;

                await LoadContracts();
                ShowNonModalLoading(false);
            }
            catch (ConnectionException)
            {
                ShowError(ErrorTypes.NetworkError);
            }
            catch (AuthenticationException)
            {
                ShowError(ErrorTypes.AuthError);
            }
            catch (System.Exception exception)
            {
                ShowError(ErrorTypes.Error, exception.Message);
            }
        }

        /// <summary>
        /// Stores the contracts on the model and refreshes only the adapter item at position 0
        /// rather than the whole list.
        /// </summary>
        private async Task LoadContracts()
        {
            List<Contract> contracts = await DependencyService.Get<IContractsService>().LoadContractsDataAsync();
            model.contracts = contracts;
            adapter.NotifyItemChanged(0);
        }

        /// <summary>
        /// The adapter is built with the layout manager and this fragment as its listener, and it
        /// receives its model later in LoadModel.
        /// </summary>
        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var layout = inflater.Inflate(Resource.Layout.Move, container, false);

            list = layout.FindViewById<RecyclerView>(Resource.Id.list);
            SubTitle = MoveResources.Headline;

            doneLayout = layout.FindViewById(Resource.Id.done_layout);
            doneLayout.FindViewById<StyleTextView>(Resource.Id.done_headline).Configure(MoveResources.ThankYou, Theme.Theme.Move.Headline);
            doneLayout.FindViewById<StyleTextView>(Resource.Id.done_text).Configure(MoveResources.SuccessText, Theme.Theme.Move.MultilineText);

            var layoutManager = new LinearLayoutManager(layout.Context);
            list.SetLayoutManager(layoutManager);
            adapter = new MoveAdapter(layoutManager, this);
            list.SetAdapter(adapter);

            return layout;
        }

        /// <summary>
        /// async void lets the lifecycle callback await the load. LoadModel catches its own
        /// exceptions, including the catch-all for System.Exception.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ShowNonModalLoading(true);

            await LoadModel();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Saving on every pause keeps the edits made so far in the service.
            PersistModel();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Unsubscribing here keeps a destroyed fragment from sending the notice when a login
            // elsewhere completes.
            authService.Authenticated -= AuthServiceOnAuthenticated;
        }

        private void PersistModel()
        {
            // Skips writing while LoadModel has not yet provided the service and the model.
            // Previous and next tenant records go through the same update method before the whole
            // model is written.
            if (service != null && model != null)
            {
                service.updateAddressDataModel(model.newAddress);
                service.updateTenantDataModel(model.previousTenantAddress);
                service.updateTenantDataModel(model.nextTenantAddress);
                service.updateMovingDataModel(model);
            }
        }

        /// <summary>
        /// With a fingerprint, this fragment is handed to the dialog as its listener. Otherwise,
        /// when reauthentication is needed, OnAuthenticated waits until the auth service raises
        /// Authenticated after the login screen.
        /// </summary>
        public async void submit()
        {
            // touch ID check
            if (FingerprintService.IsAvailable(Activity) && Settings.UserWantsTouchId)
            {
                // Show the fingerprint dialog
                FingerprintService.AskForFingerprint(FragmentManager, TouchIdResources.DescriptionMove, this);
            }
            else
            {
                if (await authService.NeedsReauthentication())
                {
                    // The subscription is made before login opens, so the event raised when login
                    // succeeds reaches this fragment.
                    authService.Authenticated += AuthServiceOnAuthenticated;
                    IntentUtil.GoToLoginUser(Activity);
                }
                else
                {
                    OnAuthenticated();
                }
            }
        }

        private void AuthServiceOnAuthenticated(object sender, EventArgs eventArgs)
        {
            OnAuthenticated();
        }

        public async void OnAuthenticated()
        {
            // Removing the handler first keeps one login from triggering another send if
            // Authenticated is raised again. On the direct path no handler is attached, and
            // removing it is harmless for C# events.
            authService.Authenticated -= AuthServiceOnAuthenticated;

            // Show loading HUD
            AndHUD.Shared.Show(Activity, MoveResources.LoadingIndicator, -1, MaskType.Black);

            // Send mail
            var mailSendSuccessful = await service.SendMailAsync(model);

            // Hide HUD
            AndHUD.Shared.Dismiss();

            // Send local notification
            if (mailSendSuccessful)
            {
                if (model.remindMe)
                {
                    // The time of day is replaced by 8:00 on the move-out date. For example, a
                    // move-out value at 14:30 yields a reminder at 8:00 the same day.
                    var fireTime = model.moveOutDate;
                    var time = new TimeSpan(8, 0, 0);
                    fireTime = fireTime.Date + time;

                    LocalNotifications.LocalNotifications.SendLocalNotification(Activity, MoveResources.ReminderHead, MoveResources.ReminderText, fireTime, LocalNotificationType.Moving, "");
                }

                // On success the form list gives way to the done layout, and the stored model is
                // deleted.
                list.Visibility = ViewStates.Gone;
                doneLayout.Visibility = ViewStates.Visible;

                // delete model
                service.DeleteMovingDataModel(model);
            }
            else
            {
                // Any failed send is reported as a missing internet connection, and the form and
                // model are left untouched.
                new AlertDialog.Builder(Activity)
                    .SetTitle(StringResources.Error)
                    .SetMessage(MoveResources.NoteBodyNoInternetConnection)
                    .SetPositiveButton(StringResources.BackButton, (EventHandler<DialogClickEventArgs>)null)
                    .Show();
            }
        }

        private bool IsNetworkConnectivity()
        {
            var connectivityManager = (ConnectivityManager)Context.GetSystemService(Context.ConnectivityService);
            var activeConnection = connectivityManager.ActiveNetworkInfo;

            return activeConnection != null && activeConnection.IsConnected;
        }

        /// <summary>
        /// A fingerprint error or cancel submits nothing and leaves the form as it is.
        /// </summary>
        public void OnError() { }

        public void OnCancel() { }
    }
}
