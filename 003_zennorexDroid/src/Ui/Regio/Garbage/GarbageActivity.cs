using Android.Content;

namespace zennorex.Droid.Ui.Regio.Garbage
{
    /// <summary>
    /// The garbage calendar lives in RegionActivity's garbage tab, so this only builds the intent
    /// that opens RegionActivity on that tab.
    /// </summary>
    public static class GarbageActivity
    {
        /// <summary>
        /// deeplink is what the notification names (AlarmReceiver passes title_local_area), not a
        /// bottom bar item; the tab is always tab_garbage. clearStack starts a new task.
        /// </summary>
        public static Intent NewIntent(Context context, int deeplink, bool clearStack)
        {
            return RegionActivity.NewIntent(context, Resource.Id.tab_garbage, clearStack);
        }
    }
}
