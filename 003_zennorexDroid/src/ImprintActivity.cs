/*
 * Shows the legal notice in a card-style activity whose left action closes it, hosting
 * ImprintFragment. On each resume the fragment asks the impressum service to load, reads the JSON
 * it leaves in Core.Settings.Imprint and deserializes it into an ImprintNode tree. It then renders
 * every child of the first top-level node as a headline, with that child's own children below it
 * as HTML text whose links can be tapped.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System.Threading.Tasks;
using Android.Support.Design.Widget;
using System.Collections.Generic;
using Android.Text;
using Android.Text.Method;
using Android.Content;

namespace zennorex.Droid
{
	[Activity(Label = "ImpressumActivity", Theme = "@style/CardActivity")]
	public class ImprintActivity : BaseCardActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetLeftAction(Resource.Drawable.impressum_close, () => { this.Finish(); });
			Title = "Impressum";
			SetFragment(new ImprintFragment());
		}
	}

	public class ImprintFragment : Android.App.Fragment
	{
		/// <summary>
		/// Set in OnCreateView; LoadImprint writes into it, so it relies on the view having been
		/// created first.
		/// </summary>
		LinearLayout layout = null;

		/// <summary>
		/// Runs on every resume; each load replaces the views an earlier load added. A notice that
		/// fails to load or holds no headings leaves the screen empty.
		/// </summary>
		public override async void OnResume()
		{
			base.OnResume();

			try
			{
				await LoadImprint();
			}
			catch (System.Exception)
			{
			}
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.impressum_list_view, container, false);
			layout = (LinearLayout)view.FindViewById(Resource.Id.imprint);
			return view;
		}

		async Task LoadImprint()
		{
			await Xamarin.Forms.DependencyService.Get<Core.IImpressumService>().LoadImpressumAsync();

			var imprintJSON = Core.Settings.Imprint;

			// Deserialization runs on a worker thread, and the view changes follow after the
			// await.
			var nodes1 = await Task.Run<List<ImprintNode>>(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<ImprintNode>>(imprintJSON));
			layout.RemoveAllViews();

			// Only the first top-level node is rendered; its Lines become the headings.
			foreach (ImprintNode node in nodes1[0].Lines) 
			{
				var title = new StyleTextView(Activity);
				title.ApplyStyle(Core.Theme.Theme.Imprint.HeadlineText);
				title.Text = node.Text;
				title.SetPadding(0, 40, 0, 5);
				layout.AddView(title);

				if (node.Lines != null) {
					foreach (ImprintNode n in node.Lines) {
						var textview = new StyleTextView(Activity);
						textview.ApplyStyle(Core.Theme.Theme.Imprint.PrimaryText);
						// A line with a Placeholder and an http Link gets every occurrence of the
						// placeholder wrapped in an anchor. For example, "Visit site now" with
						// placeholder "site" becomes "Visit <a href=...>site</a> now". Any other
						// line is trimmed and rendered as HTML as it is.
						textview.TextFormatted = n.Placeholder != null && n.Link.StartsWith("http") ?
							Html.FromHtml(n.Text.Replace(n.Placeholder, "<a href=\"" + n.Link + "\">" + n.Placeholder + "</a>")) : Html.FromHtml(n.Text.Trim());
						// Needed for the anchors produced by Html.FromHtml to respond to taps.
						textview.MovementMethod = LinkMovementMethod.Instance;
						layout.AddView(textview);
					}
				}
			}
			layout.Visibility = Android.Views.ViewStates.Visible;
		}
	}

	/// <summary>
	/// Mirrors the JSON shape: each node has text, an optional link with the placeholder it
	/// replaces, and child nodes of the same type.
	/// </summary>
	public class ImprintNode
	{
		public ImprintNode()
		{ }
		public string Text { get; set; }
		public string Link { get; set; }
		public string Placeholder { get; set; }
		public List<ImprintNode> Lines { get; set; }
	}
}
