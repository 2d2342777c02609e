using Android.Support.V4.App;

namespace zennorex.Droid
{
    /// <summary>
    /// Filter panel of a map category, placed by FilterSearchSheet below its address field; the
    /// subclass builds its view in OnCreateView and keeps the choice to itself until Apply.
    /// </summary>
    public abstract class ExtraSearchFragment : Fragment
    {
        /// <summary>
        /// Called when the search is confirmed: hands the panel's choice to its map adapter.
        /// </summary>
        public abstract void Apply();
    }
}
