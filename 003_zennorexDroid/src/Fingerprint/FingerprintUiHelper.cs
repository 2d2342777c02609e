/*
 * Listens to FingerprintManagerCompat, reflects each event on an icon and a status text, and
 * passes the final outcome to an ICallback. StartListening and StopListening bracket one scanning
 * session through a CancellationSignal. A non-matching finger only shows an error, which resets to
 * the scanning state after 1600 ms while scanning continues. A hard error or a match updates the
 * view, then calls the callback after 1600 ms or 1300 ms, so the message can be read first.
 */
using Android.Support.V4.Hardware.Fingerprint;
using Android.Support.V4.OS;
using Android.Widget;
using Java.Lang;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using Xamarin.Forms.Platform.Android;

namespace zennorex.Droid.Fingerprint
{
    public class FingerprintUiHelper : FingerprintManagerCompat.AuthenticationCallback
    {
        private FingerprintManagerCompat fpm;
        private ImageView icon;
        private TextView errorTextView;
        private ICallback callback;
        private CancellationSignal cancellationSignal;

        /// <summary>
        /// True while the session is being stopped on purpose. The error the platform reports for
        /// that cancellation is then neither shown nor forwarded.
        /// </summary>
        private bool selfCancelled;

        /// <summary>
        /// One shared runnable, so it can be removed from the status view's queue before it is
        /// posted again or before success is shown.
        /// </summary>
        private IRunnable resetErrorTextRunnable;

        public long ERROR_TIMEOUT_MILLIS { get {return 1600L;}}
        public long SUCCESS_DELAY_MILLIS { get { return 1300L; } }

        public FingerprintUiHelper(FingerprintManagerCompat fpm, ImageView icon, StyleTextView errorTextView, ICallback callback)
        {
            this.fpm = fpm;
            this.icon = icon;
            this.errorTextView = errorTextView;
            this.callback = callback;
            this.resetErrorTextRunnable = new Runnable(() => {
                errorTextView.SetTextColor(Colors.PrimaryText.ToAndroid());
                errorTextView.Text = TouchIdResources.Scanning;
                icon.SetImageResource(Resource.Drawable.ico_touch_id);     
            });
        }

        public bool IsFingerprintAuthAvailable()
        {
            return fpm.IsHardwareDetected && fpm.HasEnrolledFingerprints;
        }

        public void StartListening(FingerprintManagerCompat.CryptoObject cryptoObject)
        {
            if (!IsFingerprintAuthAvailable())
            {
                // Without hardware or an enrolled finger, nothing is started and no callback ever
                // arrives.
                return;
            }
            cancellationSignal = new CancellationSignal();
            selfCancelled = false;
            fpm.Authenticate(cryptoObject, 0, cancellationSignal, this, null);
            icon.SetImageResource(Resource.Drawable.ico_touch_id);
        }

        public void StopListening()
        {
            if (cancellationSignal != null)
            {
                // Set before Cancel so the resulting OnAuthenticationError is recognised as coming
                // from this stop.
                selfCancelled = true;
                cancellationSignal.Cancel();
                cancellationSignal = null;
            }
        }

        public override void OnAuthenticationError(int errMsgId, ICharSequence errString)
        {
            if (!selfCancelled)
            {
                ShowError(errString.ToString());
                icon.PostDelayed(new Runnable(() =>
                {
                    callback.OnError();
                }), ERROR_TIMEOUT_MILLIS);
            }
        }

        public override void OnAuthenticationFailed()
        {
            ShowError(TouchIdResources.NotRecognized);
        }

        public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result)
        {
            // Drops a pending reset, which would otherwise replace the success text with the
            // scanning text.
            errorTextView.RemoveCallbacks(resetErrorTextRunnable);
            icon.SetImageResource(Resource.Drawable.ico_touch_id_success);
            errorTextView.SetTextColor(Colors.Success.ToAndroid());
            errorTextView.Text = TouchIdResources.Success;       
            icon.PostDelayed(new Runnable(()=> {
                callback.OnAuthenticated();
            }), SUCCESS_DELAY_MILLIS);
        }

        private void ShowError(string text)
        {
            icon.SetImageResource(Resource.Drawable.ico_touch_id_error);
            errorTextView.Text = text;
            errorTextView.SetTextColor(Colors.Error.ToAndroid());
            // Removing first restarts the timer on repeated errors. With failures at 0 ms and 1000
            // ms, the text resets at 2600 ms, not at 1600 ms.
            errorTextView.RemoveCallbacks(resetErrorTextRunnable);
            errorTextView.PostDelayed(resetErrorTextRunnable, ERROR_TIMEOUT_MILLIS);
        }

        public interface ICallback
        {
            void OnAuthenticated();
            void OnError();
        }
    }
}
