/*
 * Static entry points for fingerprint checks. IsAvailable requires both a sensor and at least one
 * enrolled finger. AskForFingerprint shows the prompt dialog with a fresh crypto object. The Task
 * overload turns the dialog's callbacks into a Task that completes with true on a match, and with
 * false on cancel or error.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Media;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Views;
using Android.Widget;

namespace zennorex.Droid.Fingerprint
{
    public class FingerprintService
    {      
        public static bool IsAvailable(Context context)
        {
            FingerprintManagerCompat fpm = FingerprintManagerCompat.From(context);
            return fpm.IsHardwareDetected && fpm.HasEnrolledFingerprints;
        }

        public static void AskForFingerprint(FragmentManager fm, string title, FingerprintAuthDialogFragment.IFingerprintListener listener)
        {
            // The crypto object is built before any dialog exists. A cipher failure is therefore
            // thrown synchronously from both overloads, and no dialog appears.
            FingerprintAuthDialogFragment fragment = new FingerprintAuthDialogFragment
            {
                CryptoObject = new CryptoObjectHelper().BuildCryptoObject(),
                FingerprintListener = listener,
                Description = title
            };
            fragment.Show(fm, "FingerprintScanner");
        }

        public static Task<bool> AskForFingerprint(FragmentManager fragmentManager, string title)
        {
            TaskCompletionSource<bool> taskSource = new TaskCompletionSource<bool>();
            FingerprintListener listener = new FingerprintListener(taskSource);
            AskForFingerprint(fragmentManager, title, listener);
            return taskSource.Task;
        }

        private class FingerprintListener : FingerprintAuthDialogFragment.IFingerprintListener
        {
            private TaskCompletionSource<bool> taskSource;

            public FingerprintListener(TaskCompletionSource<bool> taskSource) 
            {
                this.taskSource = taskSource;
            }

            public void OnAuthenticated()
            {
                // A match dismisses the dialog without a following OnCancel, so the result is set
                // only once here.
                taskSource.SetResult(true);
            }

            public void OnCancel()
            {
                taskSource.TrySetResult(false);
            }

            public void OnError()
            {
                // An error is followed by OnCancel, whose TrySetResult then leaves this result in
                // place.
                taskSource.SetResult(false);
            }
        }
    }
}
