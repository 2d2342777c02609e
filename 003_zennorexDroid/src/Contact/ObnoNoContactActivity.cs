/*
 * Activity that hosts ContactFragment in its content area, with a title from the side menu
 * resources and the contact subtitle.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using zennorex.Core;

namespace zennorex.Droid.Contact
{
    [Activity]
    public class ObnoNoContactActivity : BaseActivity
    {
        public override Core.ScreenName ScreenName => ScreenName.Kontakt;

        /// <summary>
        /// With clearStack set, ClearTask plus NewTask make this activity the root of a fresh task
        /// and drop whatever was on the back stack.
        /// </summary>
        public static Intent NewIntent(Context context, bool clearStack = false)
        {
            Intent intent = new Intent(context, typeof(ObnoNoContactActivity));

            if (clearStack)
            {
                intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            }
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.Title = Core.Resources.SideMenuResources.Mein_SELLALIX;
            // Line breaks in the resource text are removed so the subtitle shows on one line.
            this.SubTitle = Core.Resources.MetanavigationResources.Contact.Replace("\n", "");

            // Looking up the tag first reuses a fragment restored after recreation instead of
            // adding a second one.
            ContactFragment contactFragment = this.FragmentManager.FindFragmentByTag<ContactFragment>("contact");

            if (contactFragment == null)
            {
                contactFragment = new ContactFragment();
                this.FragmentManager.BeginTransaction().Replace(Resource.Id.content, contactFragment, "contact").Commit();
            }
        }
    }
}
