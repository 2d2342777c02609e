/*
 * Shows the contact screen as a vertical RecyclerView list whose rows come from ContactAdapter.
 */
using Android.OS;
using Android.Views;
using Android.Runtime;
using Android.Support.V7.Widget;

namespace zennorex.Droid.Contact
{
    public class ContactFragment : BaseFragment
    {
        private RecyclerView list;

        private ContactAdapter adapter;
        public override Core.ScreenName ScreenName => Core.ScreenName.Kontakt;

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_contact, container, false);

            list = view.FindViewById<RecyclerView>(Resource.Id.list);
            var layout = new LinearLayoutManager(container.Context);
            list.SetLayoutManager(layout);
            // The adapter is handed the list's own LinearLayoutManager, so the manager has to
            // exist before the adapter is built and attached.
            adapter = new ContactAdapter(layout);
            list.SetAdapter(adapter);

            return view;
        }
    }
}
