/*
 * Collects the garbage reminder settings: which waste types to track, a street picked from
 * autocomplete suggestions, a house number from a spinner, and whether to be reminded the morning
 * or evening before. LoadModel reads the saved GarbageViewModel and the street list from the
 * garbage service and fills the controls. Each control handler then edits the shared Model and
 * pushes it back with UpdateGarbageViewModel, mostly through isValid, which also enables or
 * disables the send button from Model.Valid. The street handler drives the house number spinner,
 * which FillSpinner loads only once the street text exactly matches a known street. Sending reads
 * the model back from the service and, if it is valid, replaces this screen with
 * GarbageCalendarFragment.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using System.Collections.Generic;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Model.Garbage;
using zennorex.Core.Resources;
using zennorex.Core.Services.GarbageService;
using zennorex.Core.Theme;
using zennorex.Core.Services;
using Xamarin.Forms;
using View = Android.Views.View;

namespace zennorex.Droid
{
    public class GarbageFragment : BaseFragment
    {
        /// <summary>
        /// Assigned in LoadModel; the handlers below call it directly.
        /// </summary>
        private IGarbageService Service;
        /// <summary>
        /// Shared state that every control handler edits. It is null until LoadModel completes, and
        /// the handlers that read it ignore events until then.
        /// </summary>
        private GarbageViewModel Model;

        private StyleCheckbox BiowasteCheckbox;
        private StyleCheckbox YellowSackCheckbox;
        private StyleCheckbox ScrapPaperCheckbox;
        private StyleCheckbox RestWasteCheckbox;
        private StyleCheckbox SummerBioWasteCheckbox;

        private StyleCheckbox EveningBeforeCheckbox;
        private StyleCheckbox MorningBeforeCheckbox;

        private StyleTextView BiowasteTextView;
        private StyleTextView YellowSackTextView;
        private StyleTextView ScrapPaperTextView;
        private StyleTextView RestWasteTextView;
        private StyleTextView SummerBioWasteTextView;
        private StyleTextView StreetFloatingLabel;
        private StyleTextView HouseNumberDescription;

        private StyleTextView reminderHeaderQuestionLabel;

        private ImageView SendButton;
        private View Line;

        private StyleAutoCompleteTextView StreetTextField;
        private Spinner HouseNumberSpinner;
        private ArrayAdapter<string> StreetsAdapter;
        private ArrayAdapter<string> HouseNumberAdapter;

        /// <summary>
        /// Known street names from the service. The typed street must equal one of them exactly
        /// (List Contains is case-sensitive) before it is saved or house numbers are loaded.
        /// </summary>
        private List<string> PossibleStreets;

        /// <summary>
        /// One dialog instance, shown and dismissed around each house number load by
        /// ShowProgressDialog.
        /// </summary>
        private ProgressDialog pd;
        public override ScreenName ScreenName => Core.ScreenName.Abfuhrkalender;

        /// <summary>
        /// Starts PossibleStreets as an empty list so it is not null before LoadModel replaces it.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            PossibleStreets = new List<string>();
        }

        /// <summary>
        /// Looks up and labels every control and attaches all handlers; the controls stay empty
        /// until OnResume calls LoadModel.
        /// </summary>
        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragmentGarbage, container, false);
            pd = new ProgressDialog(inflater.Context);
            SubTitle = RegioResources.Garbage;
            BiowasteCheckbox = (StyleCheckbox)view.FindViewById(Resource.Id.switch_biowaste);
            YellowSackCheckbox = (StyleCheckbox)view.FindViewById(Resource.Id.switch_yellow_sack);
            ScrapPaperCheckbox = (StyleCheckbox)view.FindViewById(Resource.Id.switch_scrap_paper);
            RestWasteCheckbox = (StyleCheckbox)view.FindViewById(Resource.Id.switch_rest_waste);
            SummerBioWasteCheckbox = (StyleCheckbox)view.FindViewById(Resource.Id.switch_summer_biowaste);

            MorningBeforeCheckbox = view.FindViewById<StyleCheckbox>(Resource.Id.send_message_morning_before);
            EveningBeforeCheckbox = view.FindViewById<StyleCheckbox>(Resource.Id.send_message_evening_before);

            BiowasteTextView = (StyleTextView)view.FindViewById(Resource.Id.type_biowaste);
            YellowSackTextView = (StyleTextView)view.FindViewById(Resource.Id.type_yellow_sack);
            ScrapPaperTextView = (StyleTextView)view.FindViewById(Resource.Id.type_scrap_paper);
            RestWasteTextView = (StyleTextView)view.FindViewById(Resource.Id.type_rest_waste);
            SummerBioWasteTextView = (StyleTextView)view.FindViewById(Resource.Id.type_summer_biowaste);
            StreetFloatingLabel = (StyleTextView)view.FindViewById(Resource.Id.search_description);
            HouseNumberDescription = (StyleTextView)view.FindViewById(Resource.Id.housenumber_spinner_description);
            reminderHeaderQuestionLabel = (StyleTextView)view.FindViewById(Resource.Id.reminder_header);

            Line = view.FindViewById<View>(Resource.Id.line);
            StreetTextField = (StyleAutoCompleteTextView)view.FindViewById(Resource.Id.street_search_autocomplete);
            // Suggestions appear from the first typed character.
            StreetTextField.Threshold = 1;
            // Fires after each edit, including text set in code, so LoadModel restoring the saved
            // street also runs StreetTextFieldTextChanged.
            StreetTextField.AfterTextChanged += StreetTextFieldTextChanged;
            HouseNumberSpinner = (Spinner)view.FindViewById(Resource.Id.housenumber_spinner);
            // Starts empty; FillSpinner clears and refills this same adapter rather than making a
            // new one.
            HouseNumberAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, new List<string>());
            HouseNumberSpinner.Adapter = HouseNumberAdapter;
            HouseNumberSpinner.ItemSelected += HouseNumberSpinner_ItemSelected;

            DisplayMetrics metrics = Resources.DisplayMetrics;
            // 50 dp in pixels: at density 2.0 this is 100 px, and at 1.5 it is 75; the cast drops
            // any fraction.
            int pixelHeight = (int)(50 * metrics.Density);
            HouseNumberSpinner.SetMinimumHeight(pixelHeight);
            SendButton = (ImageView)view.FindViewById(Resource.Id.button_send);

            BiowasteTextView.Configure(RegioResources.GarbageTypeBiowaste, Core.Theme.Theme.Garbage.GarbageType);
            YellowSackTextView.Configure(RegioResources.GarbageTypeYellowsack, Core.Theme.Theme.Garbage.GarbageType);
            ScrapPaperTextView.Configure(RegioResources.GarbageTypePaperwaste, Core.Theme.Theme.Garbage.GarbageType);
            RestWasteTextView.Configure(RegioResources.GarbageTypeResidualwaste, Core.Theme.Theme.Garbage.GarbageType);
            SummerBioWasteTextView.Configure(RegioResources.GarbageTypeSummerBiowaste, Core.Theme.Theme.Garbage.GarbageType);

            StreetFloatingLabel.Configure(RegioResources.StreetSearchPlaceholder, Core.Theme.Theme.Common.HintText);
            reminderHeaderQuestionLabel.Configure(RegioResources.GarbageNotificationHeader, Core.Theme.Theme.Profile.Headline);
            HouseNumberDescription.Configure(RegioResources.NoHousenumberSelected, Core.Theme.Theme.Common.HintText);

            SendButton.Click += sendButtonClick;
            // Each type checkbox keeps Model.selectedGarbageTypes in step with its state, storing
            // the GarbageType name as a string; the Contains check keeps a name from being added
            // twice. isValid then pushes the model and updates the send button. CheckedChange also
            // fires when LoadModel restores a saved state that differs from the box's current one.
            BiowasteCheckbox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (Model != null)
                {
                    if (BiowasteCheckbox.Checked)
                    {
                        if (!Model.selectedGarbageTypes.Contains(GarbageType.Biowaste.ToString()))
                        {
                            Model.selectedGarbageTypes.Add(GarbageType.Biowaste.ToString());
                        }
                    }
                    else
                    {
                        Model.selectedGarbageTypes.Remove(GarbageType.Biowaste.ToString());
                    }
                    isValid();
                }
            };
            // Same pattern as the biowaste box, for Yellowsack.
            YellowSackCheckbox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (Model != null)
                {
                    if (YellowSackCheckbox.Checked)
                    {
                        if (!Model.selectedGarbageTypes.Contains(GarbageType.Yellowsack.ToString()))
                        {
                            Model.selectedGarbageTypes.Add(GarbageType.Yellowsack.ToString());
                        }
                    }
                    else
                    {
                        Model.selectedGarbageTypes.Remove(GarbageType.Yellowsack.ToString());
                    }
                    isValid();
                }
            };
            // Same pattern, for Paperwaste.
            ScrapPaperCheckbox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (Model != null)
                {
                    if (ScrapPaperCheckbox.Checked)
                    {
                        if (!Model.selectedGarbageTypes.Contains(GarbageType.Paperwaste.ToString()))
                        {
                            Model.selectedGarbageTypes.Add(GarbageType.Paperwaste.ToString());
                        }
                    }
                    else
                    {
                        Model.selectedGarbageTypes.Remove(GarbageType.Paperwaste.ToString());
                    }
                    isValid();
                }
            };
            // Same pattern, for Residualwaste.
            RestWasteCheckbox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (Model != null)
                {
                    if (RestWasteCheckbox.Checked)
                    {
                        if (!Model.selectedGarbageTypes.Contains(GarbageType.Residualwaste.ToString()))
                        {
                            Model.selectedGarbageTypes.Add(GarbageType.Residualwaste.ToString());
                        }
                    }
                    else
                    {
                        Model.selectedGarbageTypes.Remove(GarbageType.Residualwaste.ToString());
                    }
                    isValid();
                }
            };
            // Same pattern, for SummerBiowaste.
            SummerBioWasteCheckbox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (Model != null)
                {
                    if (SummerBioWasteCheckbox.Checked)
                    {
                        if (!Model.selectedGarbageTypes.Contains(GarbageType.SummerBiowaste.ToString()))
                        {
                            Model.selectedGarbageTypes.Add(GarbageType.SummerBiowaste.ToString());
                        }
                    }
                    else
                    {
                        Model.selectedGarbageTypes.Remove(GarbageType.SummerBiowaste.ToString());
                    }
                    isValid();
                }
            };
            // Stores the morning flag and pushes it straight to the service, not through isValid,
            // so the send button is not rechecked, then logs an on or off analytics event. A
            // checked state restored by LoadModel also logs the on event.
            MorningBeforeCheckbox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (Model != null)
                {
                    Model.MorningNotification = MorningBeforeCheckbox.Checked;
                    Service.UpdateGarbageViewModel(Model);
                    if (MorningBeforeCheckbox.Checked)
                    {
                        DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.Switch_Morgen_on, ScreenName.Abfuhrkalender);
                    }
                    else
                    {
                        DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.Switch_Morgen_off, ScreenName.Abfuhrkalender);
                    }
                }
            };
            // Same as the morning box, for the evening flag and its analytics events.
            EveningBeforeCheckbox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (Model != null)
                {
                    Model.EveningNotification = EveningBeforeCheckbox.Checked;
                    Service.UpdateGarbageViewModel(Model);
                    if (EveningBeforeCheckbox.Checked)
                    {
                        DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.Switch_Abend_on, ScreenName.Abfuhrkalender);
                    }
                    else
                    {
                        DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.Switch_Abend_off, ScreenName.Abfuhrkalender);
                    }
                }
            };

            return view;
        }

        /// <summary>
        /// Reloads on every resume, so coming back to the screen rereads the saved model and street
        /// list.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            try { 
            LoadModel();
            } catch (Exception error)
            {

            }
        }

        /// <summary>
        /// Retry after an error view: runs the same load again.
        /// </summary>
        public override void OnReloadClicked()
        {
            base.OnReloadClicked();
            try
            {
                LoadModel();
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// Errors are mapped to a network, authentication or generic error view.
        /// ShowNonModalLoading(false) is reached only when the whole load succeeds.
        /// </summary>
        private async void LoadModel()
        {
            ShowNonModalLoading(true);
            try
            {
                Service = DependencyService.Get<IGarbageService>();
                Model = await Service.GetGarbageViewModelAsync();
                PossibleStreets = await Service.GetAllStreets();
                // A new adapter over the freshly fetched list on each load, so the suggestions
                // match the PossibleStreets used by the exact-match checks.
                StreetsAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, PossibleStreets);
                StreetTextField.Adapter = StreetsAdapter;
                // Runs before the checkboxes are restored, so the button first reflects the model
                // as loaded; each box whose state changes runs isValid again through its handler.
                isValid();
                BiowasteCheckbox.Checked = Model.BiowasteSelected;
                YellowSackCheckbox.Checked = Model.YellowSackSelected;
                ScrapPaperCheckbox.Checked = Model.PaperwasteSelected;
                RestWasteCheckbox.Checked = Model.ResidualwasteSelected;
                SummerBioWasteCheckbox.Checked = Model.SummerBiowasteSelected;

                MorningBeforeCheckbox.Checked = Model.MorningNotification;
                EveningBeforeCheckbox.Checked = Model.EveningNotification;
                if (!string.IsNullOrEmpty(Model.SelectedStreet))
                {
                    // Setting Text raises StreetTextFieldTextChanged, which, for a known street,
                    // saves it, resets the house numbers and fills the spinner. The FillSpinner
                    // call below then runs again with the same text.
                    StreetTextField.Text = Model.SelectedStreet;
                    EnableSpinner(true);
                }
                // Does nothing unless the field holds a known street, so with no saved street the
                // spinner stays empty.
                await FillSpinner();
                ShowNonModalLoading(false);
            }
            catch (ConnectionException e)
            {
                ShowError(ErrorTypes.NetworkError);
            }
            catch (AuthenticationException e)
            {
                ShowError(ErrorTypes.AuthError);
            }
            catch (Exception e)
            {
                ShowError(ErrorTypes.Error, e.Message);
            }
        }

        /// <summary>
        /// Loads the house numbers into the spinner in service order, so a spinner position is also
        /// an index into GetAllHousenumbers' list; HouseNumberSpinner_ItemSelected depends on this.
        /// The dialog is dismissed in finally, even when loading throws.
        /// </summary>
        private async System.Threading.Tasks.Task FillSpinner()
        {
            if (!string.IsNullOrEmpty(StreetTextField.Text) && PossibleStreets.Contains(StreetTextField.Text))
            {
                ShowProgressDialog(true);
                try
                {
                    List<GarbageHouseNumber> houseNumbers = await Service.GetAllHousenumbers();

                    List<String> numbers = new List<string>();
                    foreach (GarbageHouseNumber one in houseNumbers)
                    {
                        numbers.Add(one.houseNumber);
                    }
                    HouseNumberAdapter.Clear();
                    HouseNumberAdapter.AddAll(numbers);

                    // A saved house number is selected by the index the service returns; a
                    // negative index leaves the selection as it is.
                    if (!string.IsNullOrEmpty(Model.SelectedHouseNumber))
                    {

                        int index = await Service.IndexOfSelectedHousenumber();

                        if (index >= 0)
                        {
                            HouseNumberSpinner.SetSelection(index);
                        }

                    }
                    else
                    {
                        // With nothing saved, the first entry becomes the choice: for entries "1",
                        // "3", "5", "1" is stored together with its areaUid and pushed to the
                        // service. An empty list stores nothing.
                        if (houseNumbers.Count > 0)
                        {
                            Model.SelectedHouseNumber = houseNumbers[0].houseNumber;
                            Model.SelectedAreaUid = houseNumbers[0].areaUid;
                            Service.UpdateGarbageViewModel(Model);
                        }
                    }
                }
                finally
                {
                    ShowProgressDialog(false);
                }
            }
        }

        /// <summary>
        /// The dialog cannot be cancelled by the user, so it stays up until the load's finally
        /// block dismisses it.
        /// </summary>
        private void ShowProgressDialog(bool show)
        {
            if (show)
            {
                this.pd.SetMessage("Hausnummern werden geladen.");
                this.pd.SetCancelable(false);
                this.pd.Show();
            }
            else
            {
                this.pd.Dismiss();
            }
        }

        /// <summary>
        /// Ties the underline drawable to the spinner's state, so the line shows whether a house
        /// number can be picked.
        /// </summary>
        private void EnableSpinner(bool enable)
        {
            if (enable)
            {
                Line.SetBackgroundResource(Resource.Drawable.StyleActiveInputUnderlineBig);
                HouseNumberSpinner.Enabled = true;
            }
            else
            {
                Line.SetBackgroundResource(Resource.Drawable.StyleInactiveInputUnderline);
                HouseNumberSpinner.Enabled = false;
            }
        }

        /// <summary>
        /// Pushes the current Model to the service, then mirrors Model.Valid in the send button's
        /// image and enabled state. An invalid model also clears
        /// Settings.GarbageOnboardingCompleted, which sendButtonClick sets again after a successful
        /// save. Any exception yields false.
        /// </summary>
        private Boolean isValid()
        {
            try
            {
                DependencyService.Get<IGarbageService>().UpdateGarbageViewModel(Model);
                if (Model.Valid)
                {
                    SendButton.SetImageResource(Resource.Drawable.button_send_active);
                    SendButton.Enabled = true;
                    return true;
                }
                else
                {
                    SendButton.SetImageResource(Resource.Drawable.button_send_inactive);
                    Settings.GarbageOnboardingCompleted = false;
                    SendButton.Enabled = false;
                    return false;
                }
            }
            catch (Exception error)
            {

            }
            return false;
        }


        /// <summary>
        /// Runs after each edit. An exact match in PossibleStreets is saved, the service's house
        /// numbers are reset, and the spinner is enabled and refilled. Any other non-empty text
        /// clears the saved street and the spinner list and disables the spinner. Empty text or a
        /// null Model changes nothing, so clearing the field keeps the previously saved street.
        /// Failures show a generic error with the exception message.
        /// </summary>
        private async void StreetTextFieldTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            try
            {
                if (Model != null && !string.IsNullOrEmpty(StreetTextField.Text))
                {
                    if (PossibleStreets.Contains(StreetTextField.Text))
                    {
                        Model.SelectedStreet = StreetTextField.Text;
                        Service.UpdateGarbageViewModel(Model);
                        Service.ResetHousenumbers();
                        EnableSpinner(true);
                        await FillSpinner();
                    }
                    else
                    {
                        Model.SelectedStreet = "";
                        HouseNumberAdapter.Clear();
                        EnableSpinner(false);
                        Service.UpdateGarbageViewModel(Model);
                    }
                    isValid();
                }
            }
            catch (Exception error)
            {
                ShowError(ErrorTypes.Error, error.Message);
            }
        }

        /// <summary>
        /// Refetches the house number list and takes the entry at the spinner's position, which
        /// matches because FillSpinner filled the spinner in that same order. The number and its
        /// area uid are set on Model, and isValid pushes them to the service.
        /// </summary>
        private async void HouseNumberSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (Model != null)
            {
                int index = HouseNumberSpinner.SelectedItemPosition;
                List<GarbageHouseNumber> numbers = await Service.GetAllHousenumbers();
                Model.SelectedHouseNumber = numbers[index].houseNumber;
                Model.SelectedAreaUid = numbers[index].areaUid;
                isValid();
            }
        }

        /// <summary>
        /// Reads the model back from the service rather than using Model, so it acts on what
        /// UpdateGarbageViewModel last stored. If it is valid, PrepareForNotificationsRemoval and
        /// ResetDates run, and then GarbageCalendarFragment is shown; its OnResume checks
        /// DeleteOldNotifications before rescheduling reminders. The onboarding flag is set only
        /// after Commit returns, and an invalid model gets nothing beyond the analytics event.
        /// </summary>
        private async void sendButtonClick(object sender, EventArgs e)
        {
            DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.Speichern, ScreenName.Abfuhrkalender);
            GarbageViewModel model = await Service.GetGarbageViewModelAsync();
            if (model.Valid)
            {
                model.PrepareForNotificationsRemoval();
                DependencyService.Get<IGarbageService>().ResetDates();
                Android.App.FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
                transaction.Replace(Resource.Id.inner_content_frame, new GarbageCalendarFragment(), "content");
                try
                {
                    transaction.Commit();
                    Settings.GarbageOnboardingCompleted = true;
                }
                catch (Exception error)
                {

                }
            }
        }
    }
}
