/*
 * Declares a parameterless back-press callback that returns a boolean to its caller.
 */
namespace zennorex.Droid.Ui.Base
{
    public interface IOnBackPressedListener
    {
        bool OnBackPressed();
    }
}
