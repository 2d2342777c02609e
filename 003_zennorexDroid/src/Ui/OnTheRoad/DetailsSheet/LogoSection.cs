/*
 * Holds a row that shows a logo image and, when tapped, opens the URL stored by the latest Bind in
 * whatever activity handles a view intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Net;
using zennorex.Core.Cells;
using zennorex.Core.Theme;

namespace zennorex.Droid.Ui.OnTheRoad.DetailsSheet
{
    public class LogoSection : RecyclerView.ViewHolder
    {
        private ImageView imageView;
        private string url;

        public LogoSection(View itemView) : base(itemView)
        {
            imageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            // Subscribed once, at creation. The handler reads url at click time, so rebinding a
            // recycled holder changes where a tap leads.
            imageView.Click += ImageViewOnClick;
        }

        private void ImageViewOnClick(object sender, EventArgs eventArgs)
        {
            if (!string.IsNullOrEmpty(url))
            {
                var browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                // If no installed app can handle the intent, the exception is swallowed and the
                // tap does nothing.
                try
                {
                    ItemView.Context.StartActivity(browserIntent);
                }
                catch (ActivityNotFoundException) { }
            }
        }
        public void Bind(int logoRes, string url)
        {
            imageView.SetImageResource(logoRes);
            this.url = url;
        }

    }
}
