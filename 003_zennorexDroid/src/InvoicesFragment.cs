/*
 * Invoices overview screen that supplies its own analytics screen name and otherwise takes all of
 * its behavior from ConstructionFragment.
 */
using Android.OS;
using zennorex.Core;
using zennorex.Droid.Ui;

namespace zennorex.Droid
{
	public class InvoicesFragment : ConstructionFragment
	{
        public override ScreenName ScreenName { get { return ScreenName.InvoicesOverview; } }

        public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
	}
}
