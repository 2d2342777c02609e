/*
 * Declares a parameterless dismiss callback that returns nothing.
 */
namespace zennorex.Droid.Util
{
    public interface IBottomSheetDismissListener
    {
        void onBottomSheetDismiss();
    }
}
