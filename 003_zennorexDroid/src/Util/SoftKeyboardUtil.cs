/*
 * Shows or hides the soft keyboard for a view through the input method service. Showing is forced,
 * and hiding targets the window the view is attached to.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace zennorex.Droid.Util
{
    public class SoftKeyboardUtil
    {
        public static void ShowSoftKeyboard(View targetView)
        {
            InputMethodManager imm = (InputMethodManager)targetView.Context.GetSystemService(Context.InputMethodService);
            imm.ShowSoftInput(targetView, ShowFlags.Forced);
        }

        public static void HideSoftKeyboard(View targetView)
        {
            InputMethodManager imm = (InputMethodManager)targetView.Context.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(targetView.WindowToken, 0);
        }
    }
}
