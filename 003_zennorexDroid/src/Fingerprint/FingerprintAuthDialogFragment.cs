/*
 * Shows the fingerprint prompt dialog and reports its outcome to an IFingerprintListener. The
 * caller sets CryptoObject, FingerprintListener and Description before showing the dialog.
 * OnCreateView builds a FingerprintUiHelper, which scans between OnResume and OnPause and calls
 * back OnAuthenticated or OnError. Each outcome dismisses the dialog, and OnDismiss reports a
 * cancel for every dismissal except one after a match. So an error reaches the listener as OnError
 * followed by OnCancel.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Views;
using Android.Widget;
using zennorex.Core.Resources;
using zennorex.Core.Theme;

namespace zennorex.Droid.Fingerprint
{
    public class FingerprintAuthDialogFragment : DialogFragment, FingerprintUiHelper.ICallback
    {
        private Button cancelButton;
        private FingerprintManagerCompat.CryptoObject cryptoObject;
        private FingerprintUiHelper uiHelper;
        /// <summary>
        /// Set only after a successful match. OnDismiss reads it to decide whether the dismissal
        /// counts as a cancel.
        /// </summary>
        private bool notCanceled;

        public IFingerprintListener FingerprintListener { get; set; }
        public string Description { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps the fragment across configuration changes, and with it the crypto object,
            // which is not saved in any bundle.
            RetainInstance = true;
            notCanceled = false;
            SetStyle(DialogFragmentStyle.Normal, 16974393);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle(TouchIdResources.FingerprintTitle);
            View v = inflater.Inflate(Resource.Layout.dialog_fingerprint, container, false);
            v.FindViewById<StyleTextView>(Resource.Id.fingerprint_status).Configure(TouchIdResources.Scanning, Theme.Common.PrimaryText);
            v.FindViewById<StyleTextView>(Resource.Id.fingerprint_requester).Configure(Description, Theme.Common.BoldText);
            cancelButton = v.FindViewById<Button>(Resource.Id.cancel_button);
            cancelButton.Text = TouchIdResources.Cancel;
            // The cancel button only dismisses, and OnDismiss then reports the cancel.
            cancelButton.Click += (object sender, EventArgs args) => Dismiss();
            uiHelper = new FingerprintUiHelper(FingerprintManagerCompat.From(inflater.Context), v.FindViewById<ImageView>(Resource.Id.fingerprint_icon), v.FindViewById<StyleTextView>(Resource.Id.fingerprint_status), this);
            return v;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The crypto object must have been set through CryptoObject before the dialog resumes,
            // because the helper authenticates against whatever value is here.
            uiHelper.StartListening(cryptoObject);
        }

        public override void OnPause()
        {
            base.OnPause();
            uiHelper.StopListening();
        }

        public FingerprintManagerCompat.CryptoObject CryptoObject { set { cryptoObject = value; } }

        public void OnAuthenticated()
        {
            if(FingerprintListener != null)
            {
                FingerprintListener.OnAuthenticated();
            }         
            // Set before Dismiss so that OnDismiss sees it and skips the cancel report.
            notCanceled = true;
            Dismiss();
        }

        public void OnError()
        {
            if (FingerprintListener != null)
            {
                FingerprintListener.OnError();
            }  
            Dismiss();
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            if (!notCanceled && FingerprintListener != null)
            {
                FingerprintListener.OnCancel();
            }
        }

        public interface IFingerprintListener
        {
            void OnAuthenticated();
            void OnError();
            void OnCancel();
        }
    }
}
