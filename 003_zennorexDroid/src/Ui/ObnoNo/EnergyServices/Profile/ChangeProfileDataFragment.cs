/*
 * Edits the personal and contact data of the current customer. The customer is loaded once,
 * synchronously, into a CustomerViewModel that fills two spinners and twelve text fields.
 * validateData builds a CustomerChangeRequest from the form and validates it through the view
 * model, which either puts per-field errors on the input layouts or, if the values are valid,
 * either closes the screen when nothing changed or submits. Submission can be gated by a
 * fingerprint prompt, by a login screen after which the Authenticated event fires, or by nothing;
 * every route ends in OnAuthenticated, which sends the request kept in changeRequest. validateData
 * must therefore run before OnAuthenticated.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Droid.Fingerprint;
using zennorex.Droid.Util;
using DependencyService = Xamarin.Forms.DependencyService;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Profile
{
    /// <summary>
    /// Passes itself to FingerprintService.AskForFingerprint as the listener, so fingerprint
    /// results come back to this instance.
    /// </summary>
    [Activity(Label = "ChangeProfileDataFragment")]
    public class ChangeProfileDataFragment : Fragment, FingerprintAuthDialogFragment.IFingerprintListener
    {
        ProgressBar progressBar;
        LinearLayout list;

        /// <summary>
        /// Each edit field is paired with the TextInputLayout below it, which carries that field's
        /// floating hint and validation error.
        /// </summary>
        StyleEditText firstnameTextField;
        StyleEditText middlenameTextField;
        StyleEditText lastnameTextField;
        StyleEditText lastname2TextField;
        StyleEditText privatePhoneTextField;
        StyleEditText businessPhoneTextField;
        StyleEditText privateFaxTextField;
        StyleEditText businessFaxTextField;
        StyleEditText privateMobileTextField;
        StyleEditText businessMobileTextField;
        StyleEditText privateEmailTextField;
        StyleEditText businessEmailTextField;

        TextInputLayout firstnameTextField_til;
        TextInputLayout middlenameTextField_til;
        TextInputLayout lastnameTextField_til;
        TextInputLayout lastname2TextField_til;
        TextInputLayout privatePhoneTextField_til;
        TextInputLayout businessPhoneTextField_til;
        TextInputLayout privateFaxTextField_til;
        TextInputLayout businessFaxTextField_til;
        TextInputLayout privateMobileTextField_til;
        TextInputLayout businessMobileTextField_til;

        TextInputLayout privateEmailTextField_til;
        TextInputLayout businessEmailTextField_til;
        Spinner salutationSpinner;
        Spinner titleSpinner;

        /// <summary>
        /// Fetched in loadModel; used to check whether a new login is needed and to subscribe to
        /// its Authenticated event.
        /// </summary>
        IAuthenticatorService authService;
        /// <summary>
        /// Built in validateData and kept in a field, because OnAuthenticated may run later, after
        /// a fingerprint prompt or a login screen, and must send that same request.
        /// </summary>
        CustomerChangeRequest changeRequest;

        /// <summary>
        /// Holds the loaded Customer, which is the baseline for DidUserEditData and the source of
        /// the contact ids copied into the request.
        /// </summary>
        public CustomerViewModel customerViewModel { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        // Use this to return your custom view for this Fragment
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View contentview = inflater.Inflate(Resource.Layout.fragment_profile_change_data, container, false);

            // All views are looked up and styled before loadModel runs at the end of this method,
            // because mapToTextFields writes into them.
            progressBar = (ProgressBar)contentview.FindViewById(Resource.Id.progressBar);
            list = (LinearLayout)contentview.FindViewById(Resource.Id.list);

            var headline = (StyleTextView) contentview.FindViewById(Resource.Id.headlinePersonalData);

            var salutationLabel = (StyleTextView) contentview.FindViewById(Resource.Id.tv_change_profile_salutation);
            var titleLabel = (StyleTextView) contentview.FindViewById(Resource.Id.tv_change_profile_title);

            salutationSpinner = (Spinner) contentview.FindViewById(Resource.Id.profile_change_salutation_spinner);
            titleSpinner = (Spinner) contentview.FindViewById(Resource.Id.profile_change_title_spinner);

            firstnameTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_firstname);
            middlenameTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_middlename);
            lastnameTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_name);
            lastname2TextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_name2);

            privatePhoneTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_privatePhone);
            businessPhoneTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_businessPhone);

            privateFaxTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_privateFax);
            businessFaxTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_businessFax);

            privateMobileTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_privateMobile);
            businessMobileTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_businessMobile);

            privateEmailTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_privateEmail);
            businessEmailTextField = (StyleEditText) contentview.FindViewById(Resource.Id.et_change_profile_businessEmail);

            firstnameTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_firstname);
            middlenameTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_middlename);
            lastnameTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_name);
            lastname2TextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_name2);

            privatePhoneTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_PrivatePhone);
            businessPhoneTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_businessPhone);

            privateFaxTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_privateFax);
            businessFaxTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_businessFax);

            privateMobileTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_privateMobile);
            businessMobileTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_businessMobile);

            privateEmailTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_privateEmail);
            businessEmailTextField_til = (TextInputLayout) contentview.FindViewById(Resource.Id.til_change_profile_businessEmail);

            headline.Configure(ProfileResources.PrivateData, Theme.Profile.Headline);

            salutationLabel.Configure(ProfileResources.floatingSalutation, Theme.Profile.FloatingLabel);
            titleLabel.Configure(ProfileResources.floatingTitle, Theme.Profile.FloatingLabel);

            firstnameTextField.ApplyStyle(Theme.Profile.InputText);
            middlenameTextField.ApplyStyle(Theme.Profile.InputText);
            lastnameTextField.ApplyStyle(Theme.Profile.InputText);
            lastname2TextField.ApplyStyle(Theme.Profile.InputText);

            privatePhoneTextField.ApplyStyle(Theme.Profile.InputText);
            businessPhoneTextField.ApplyStyle(Theme.Profile.InputText);

            privateFaxTextField.ApplyStyle(Theme.Profile.InputText);
            businessFaxTextField.ApplyStyle(Theme.Profile.InputText);

            privateMobileTextField.ApplyStyle(Theme.Profile.InputText);
            businessMobileTextField.ApplyStyle(Theme.Profile.InputText);

            privateEmailTextField.ApplyStyle(Theme.Profile.InputText);
            businessEmailTextField.ApplyStyle(Theme.Profile.InputText);


            // Hints go on the TextInputLayouts rather than on the edit fields, so they float above
            // the entered text.
            firstnameTextField_til.Hint = ProfileResources.floatingFirstname;
            middlenameTextField_til.Hint = ProfileResources.floatingMiddlename;
            lastnameTextField_til.Hint = ProfileResources.floatingName;
            lastname2TextField_til.Hint = ProfileResources.floatingLastname2;

            privatePhoneTextField_til.Hint = ProfileResources.floatingPrivatePhone;
            businessPhoneTextField_til.Hint = ProfileResources.floatingBsuinessPhone;

            privateFaxTextField_til.Hint = ProfileResources.floatingPrivateFax;
            businessFaxTextField_til.Hint = ProfileResources.floatingBusinessFax;

            privateMobileTextField_til.Hint = ProfileResources.floatingPrivateMobile;
            businessMobileTextField_til.Hint = ProfileResources.floatingBusinesseMobile;

            privateEmailTextField_til.Hint = ProfileResources.floatingPrivateEmail;
            businessEmailTextField_til.Hint = ProfileResources.floatingBusinessEmail;

            loadModel();

            return contentview;
        }

        void loadModel()
        {
            // The customer comes from a synchronous call, so the progress bar is hidden and the
            // list shown only after the fields are filled.
            authService = DependencyService.Get<IAuthenticatorService>();
            var service = DependencyService.Get<ICustomerService>();
            Customer customer = service.GetAvailableCustomer();
            customerViewModel = new CustomerViewModel {customer = customer };


            mapToTextFields(customerViewModel.customer);

            progressBar.Visibility = ViewStates.Gone;
            list.Visibility = ViewStates.Visible;
        }


        void mapToTextFields(Customer customer)
        {
            // Spinner entries and initial indices come from the view model, so the spinner
            // positions used later index into the same Salutations and Titles lists.
            ArrayAdapter<string> salutationAdapter =
          new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, customerViewModel.Salutations);
            salutationSpinner.Adapter = salutationAdapter;
            salutationSpinner.SetSelection(customerViewModel.SalutationIndex);

            ArrayAdapter<string> titleAdapter =
         new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, customerViewModel.Titles);
            titleSpinner.Adapter = titleAdapter;
            titleSpinner.SetSelection(customerViewModel.TitleIndex);


            firstnameTextField.Text = customer.firstname;
            // The field named middlename shows and later sends the customer's name_affix value.
            middlenameTextField.Text = customer.name_affix;
            lastnameTextField.Text = customer.lastname1;
            lastname2TextField.Text = customer.lastname2;

            privatePhoneTextField.Text = customer.phone_priv;
            businessPhoneTextField.Text = customer.phone_busi;

            privateFaxTextField.Text = customer.fax_priv;
            businessFaxTextField.Text = customer.fax_busi;

            privateMobileTextField.Text = customer.mobile_priv;
            businessMobileTextField.Text = customer.mobile_busi;

            privateEmailTextField.Text = customer.email_priv;
            businessEmailTextField.Text = customer.email_busi;
        }


        /// <summary>
        /// Returns true if any of the two spinner values or twelve text values differs from the
        /// loaded customer, using plain string equality. For example, changing only the business
        /// email makes the final term true.
        /// </summary>
        bool DidUserEditData()
        {
            return !(customerViewModel.Titles[titleSpinner.SelectedItemPosition] == customerViewModel.customer.title) ||
                !(customerViewModel.Salutations[salutationSpinner.SelectedItemPosition] ==
                  customerViewModel.customer.salutation) ||
                !(lastnameTextField.Text == customerViewModel.customer.lastname1) ||
                !(lastname2TextField.Text == customerViewModel.customer.lastname2) ||
                !(firstnameTextField.Text == customerViewModel.customer.firstname) ||
                !(middlenameTextField.Text == customerViewModel.customer.name_affix) ||
                !(privatePhoneTextField.Text == customerViewModel.customer.phone_priv) ||
                !(businessPhoneTextField.Text == customerViewModel.customer.phone_busi) ||
                !(privateFaxTextField.Text == customerViewModel.customer.fax_priv) ||
                !(businessFaxTextField.Text == customerViewModel.customer.fax_busi) ||
                !(privateMobileTextField.Text == customerViewModel.customer.mobile_priv) ||
                !(businessMobileTextField.Text == customerViewModel.customer.mobile_busi) ||
                !(privateEmailTextField.Text == customerViewModel.customer.email_priv) ||
                !(businessEmailTextField.Text == customerViewModel.customer.email_busi);
        }


        /// <summary>
        /// The flow is: build the request, validate it, show errors or skip unchanged data, then
        /// choose an authentication route before submitting.
        /// </summary>
        public async System.Threading.Tasks.Task validateData()
        {
            Log.Info("ChangeProfileData", "Start Validation");

            // Trailing whitespace is trimmed from the selected spinner strings before they are
            // compared with the placeholder and copied into the request.
            string selectedTitle = customerViewModel.Titles[titleSpinner.SelectedItemPosition].TrimEnd();
            string selectedSalutation = customerViewModel.Salutations[salutationSpinner.SelectedItemPosition].TrimEnd();

            changeRequest = new CustomerChangeRequest
            {
                Salutation = selectedSalutation != ProfileResources.TitleSelect ?
                    selectedSalutation : ProfileResources.NoSalutation,
                Title = selectedTitle != ProfileResources.TitleSelect ? selectedTitle : ProfileResources.NoTitle,
                Firstname = firstnameTextField.Text,
                NameAffix = middlenameTextField.Text,
                Lastname1 = lastnameTextField.Text,
                Lastname2 = lastname2TextField.Text,

                PhonePrivate = privatePhoneTextField.Text,
                PhonePrivateId = customerViewModel.customer.phone_priv_id,
                PhoneBusiness = businessPhoneTextField.Text,
                PhoneBusinessId = customerViewModel.customer.phone_busi_id,
                FaxPrivate = privateFaxTextField.Text,
                FaxPrivateId = customerViewModel.customer.fax_priv_id,
                FaxBusiness = businessFaxTextField.Text,
                FaxBusinessId = customerViewModel.customer.fax_busi_id,
                MobilePrivate = privateMobileTextField.Text,
                MobilePrivateId = customerViewModel.customer.mobile_priv_id,
                MobileBusiness = businessMobileTextField.Text,
                MobileBusinessId = customerViewModel.customer.mobile_busi_id,
                EmailPrivate = privateEmailTextField.Text,
                EmailPrivateId = customerViewModel.customer.email_priv_id,
                EmailBusiness = businessEmailTextField.Text,
                EmailBusinessId = customerViewModel.customer.email_busi_id
            };

            // Validity is decided by the view model; the field errors shown below are read from
            // its error properties after this call.
            var isValid = customerViewModel.TryApplyChange(changeRequest);
            if (!isValid)
            {
                Log.Info("ChangeProfileData", "Validationerror");

                // Each layout shows whatever error string the view model holds for its field; a
                // null value clears the error on a TextInputLayout.
                lastnameTextField_til.Error = customerViewModel.Lastname1Error;
                lastname2TextField_til.Error = customerViewModel.Lastname2Error;

                firstnameTextField_til.Error = customerViewModel.FirstnameError;
                middlenameTextField_til.Error = customerViewModel.NameAffixError;

                privatePhoneTextField_til.Error = customerViewModel.PhonePrivateError;
                businessPhoneTextField_til.Error = customerViewModel.PhoneBusinessError;
                privateFaxTextField_til.Error = customerViewModel.FaxPrivateError;
                businessFaxTextField_til.Error = customerViewModel.FaxBusinessError;

                privateMobileTextField_til.Error = customerViewModel.MobilePrivateError;
                businessMobileTextField_til.Error = customerViewModel.MobileBusinessError;
                privateEmailTextField_til.Error = customerViewModel.EmailPrivateError;
                businessEmailTextField_til.Error = customerViewModel.EmailBusinessError;

            }
            else
            {
                // Valid but unchanged data closes the screen without any service call or
                // authentication.
                if (!DidUserEditData())
                {
                    Activity.Finish();
                }
                else
                {

                    if (customerViewModel.NeedsAuthentication)
                    {
                        //Check Fingerprint
                        if (FingerprintService.IsAvailable(Activity) && Settings.UserWantsTouchId)
                        {

                            FingerprintService.AskForFingerprint(FragmentManager, ProfileResources.TouchIDReason, this);
                        }
                        //else Reauth or change immediately
                        else
                        {
                            if (await authService.NeedsReauthentication())
                            {
                                //fingerprint not available, go to login
                                authService.Authenticated += AuthServiceOnAuthenticated;

                                IntentUtil.GoToLoginUser(Activity);
                            }
                            else
                            {
                                // No new login is needed, so the request is submitted directly.
                                OnAuthenticated();
                            }
                        }
                    }
                    else
                    {
                        OnAuthenticated();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the login handler when this fragment is destroyed, so it stays attached while
        /// the login screen covers this fragment.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            authService.Authenticated -= AuthServiceOnAuthenticated;
        }

        /// <summary>
        /// Adapts the event signature to OnAuthenticated.
        /// </summary>
        void AuthServiceOnAuthenticated(object sender, EventArgs eventArgs)
        {
            OnAuthenticated();
        }

        public async void OnAuthenticated()
        {
            // Detaching first keeps a later Authenticated event from submitting again; removing a
            // handler that was never attached has no effect.
            authService.Authenticated -= AuthServiceOnAuthenticated;
            // The view model is updated with the request before the service call, whatever its
            // result.
            customerViewModel.ApplyChange(changeRequest);

            Log.Info("ChangeProfileData", "OnAuthenticated called");

            var analyticsService = DependencyService.Get<IAnalyticsService>();

            var customerService = DependencyService.Get<ICustomerService>();
            // The request sent is the one validateData stored, not a fresh read of the form.
            var result = await customerService.ChangeCustomer(changeRequest);


            if (result.Success)
            {
                analyticsService.SendProcessSuccess(ProcessAction.ProfilEditieren);

                // On success the screen closes and a success sheet is shown on the same Activity.
                Activity.Finish();
                AlertSheet.ShowInfoSheet(Activity, ProfileResources.SuccessHeader, ProfileResources.SuccessText, true);
            }
            else
            {
                // On failure, result.ModalMessage's text goes both to analytics and to the alert,
                // and the form stays open with the user's input.
                analyticsService.SendProcessFailure(ProcessAction.ProfilEditieren, result.ModalMessage.MessageText);
                AlertSheet.ShowAlertSheet(Activity, StringResources.Error, result.ModalMessage.MessageText, true);
            }
        }
        /// <summary>
        /// A fingerprint error or cancel leaves the form as it is and sends no request.
        /// </summary>
        public void OnError() { }
        public void OnCancel() { }
    }
}
