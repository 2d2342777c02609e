/*
 * View holder for the submit row of the readings list. Its constructor picks the label, submit or
 * calculate disagio, and a tap always forwards to adapter.Submit. Bind only changes the icon,
 * showing the active or disabled image according to model.IsMeterDataValid.
 */
using Android.Views;
using Android.Widget;

namespace zennorex.Droid
{
	public class SubmitSection : CounterBaseViewHolder
	{
		protected readonly IUpdateSubmitAdapter adapter;
		protected readonly ImageView button;
		/// <summary>
		/// Fixed at construction, where it chooses the label; Bind reads it to choose between the
		/// calculate and the submit icons.
		/// </summary>
		protected bool calculateIcon;

		public SubmitSection(IUpdateSubmitAdapter adapter, View itemView, bool calculateIcon = false) : base(itemView)
		{
			this.adapter = adapter;
			this.calculateIcon = calculateIcon;
			button = itemView.FindViewById<ImageView>(Resource.Id.submit_icon);

			var label = itemView.FindViewById<StyleTextView>(Resource.Id.submit_text);
			label.Configure(
				calculateIcon ? Core.Resources.DisagioResources.CalculateDisagio : Core.Resources.CounterResources.Submit,
				Core.Theme.Theme.Common.PrimaryText
			);

			button.Click += (sender, args) => { adapter.Submit(); };
		}

		public override void Bind(Core.IContractViewModel model, bool showErrors)
		{
			// The icon reflects validity only; the click handler set up in the constructor calls
			// Submit whatever the icon shows.
			if (calculateIcon)  {
				button.SetImageResource(
					model.IsMeterDataValid ? Resource.Drawable.calculate_button : Resource.Drawable.calculate_disabled
				);
				return;
			}

			button.SetImageResource(
				model.IsMeterDataValid ? Resource.Drawable.submit_button : Resource.Drawable.Submit_Button_Disabled
			);
		}
	}
}
