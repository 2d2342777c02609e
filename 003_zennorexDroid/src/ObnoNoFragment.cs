/*
 * Entry menu of the logged-in area. It styles a headline and four labels, and makes four areas of
 * the layout start the energy services, contact, on-the-road and tricks activities. Each tap
 * starts its activity through the fragment's Context and passes no extras.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

namespace zennorex.Droid
{
	public class ObnoNoFragment : BaseFragment
	{
        /// <summary>
        /// Reported as the screen name for this menu.
        /// </summary>
        public override Core.ScreenName ScreenName { get { return Core.ScreenName.MeinSELLALIX; } }

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            View view = inflater.Inflate(Resource.Layout.energy_services_fragment, container, false);

            // Only the text of the labels is set here; the taps are handled by separate container
            // views.
            StyleTextView chooseOption = view.FindViewById<StyleTextView> (Resource.Id.headlineText);
			chooseOption.Configure (Core.Resources.MetanavigationResources.ChooseOption, Core.Theme.Theme.Metanavigation.ButtonLabel);
			StyleTextView service = view.FindViewById<StyleTextView>(Resource.Id.servicetext);
			service.Configure(Core.Resources.MetanavigationResources.Services,  Core.Theme.Theme.Metanavigation.ButtonLabel);
			StyleTextView contact = view.FindViewById<StyleTextView>(Resource.Id.contacttext);
			contact.Configure(Core.Resources.MetanavigationResources.Contact,  Core.Theme.Theme.Metanavigation.ButtonLabel);
			StyleTextView onTheRoad = view.FindViewById<StyleTextView>(Resource.Id.ontheroadtext);
			onTheRoad.Configure(Core.Resources.MetanavigationResources.Local,  Core.Theme.Theme.Metanavigation.ButtonLabel);
			StyleTextView tricksText = view.FindViewById<StyleTextView>(Resource.Id.tricksText);
			tricksText.Configure(Core.Resources.MetanavigationResources.Tricks,  Core.Theme.Theme.Metanavigation.ButtonLabel);

            // The click targets are looked up by their own ids and not through the label views, so
            // the whole area responds to a tap.
            view.FindViewById(Resource.Id.energy).Click += delegate
            {
                Context.StartActivity(typeof(EnergyServicesActivity));
            };

            view.FindViewById(Resource.Id.contact).Click += delegate
            {
                Context.StartActivity(typeof(Contact.ObnoNoContactActivity));
            };

            view.FindViewById(Resource.Id.onTheRoad).Click += delegate
            {
                Context.StartActivity(typeof(OnTheRoadActivity));
            };

            view.FindViewById(Resource.Id.tricks).Click += delegate
            {
                Context.StartActivity(typeof(Tricks.ObnoNoTricksActivity));
            };

            return view;
		}
	}
}
