/*
 * Fragment that shows a single headline text, passed in through its arguments.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using zennorex.Core;

namespace zennorex.Droid.Ui
{
    public class ConstructionFragment : BaseFragment
    {
        public override Core.ScreenName ScreenName => Core.ScreenName.Start;

        /// <summary>
        /// Stores the headline in the fragment arguments, which Android keeps across recreation, so
        /// the fragment has to be built here and not with its bare constructor.
        /// </summary>
        public static ConstructionFragment newInstance(string headline)
        {
            ConstructionFragment frag = new ConstructionFragment();
            Bundle args = new Bundle();
            args.PutString("HEADLINE", headline);
            frag.Arguments = args;
            return frag;
        }

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_construction, container, false);
            // Reads the headline back under the same HEADLINE key that newInstance wrote.
            view.FindViewById<TextView>(Resource.Id.content_construction_text).Text = Arguments.GetString("HEADLINE");
            return view;
        }
    }
}
