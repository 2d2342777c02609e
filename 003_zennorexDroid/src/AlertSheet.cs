/*
 * Shows a header and a message on a card-styled screen, coloured by one of two styles. Callers
 * build the launch Intent with NewIntent, or start the screen directly with ShowInfoSheet or
 * ShowAlertSheet. Every display setting travels as an Intent extra, and OnCreate reads each one
 * back with defaults of info style and not full width. Tapping the dimmed layer, pressing back, or
 * calling Finish closes the sheet with the grow-out animation.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Xamarin.Forms.Platform.Android;
using zennorex.Core.Theme;
using zennorex.Droid.Ui;
using Build = Android.OS.Build;

namespace zennorex.Droid
{
    [Activity(Theme = "@style/CardActivity")]
    public class AlertSheet : AppCompatActivity
    {
        /// <summary>
        /// Intent extra keys. NewIntent writes them and OnCreate reads them back through the same
        /// constants, so both ends stay matched as long as these constants are used.
        /// </summary>
        public const string EXTRA_HEADER = "header";
        public const string EXTRA_TEXT = "text";
        public const string EXTRA_STYLE = "style";
        public const string EXTRA_FULL_WIDTH = "full_width";

        /// <summary>
        /// OnCreate only checks for STYLE_ERROR. Any other number, including unknown values, falls
        /// through to the blue info colour.
        /// </summary>
        public const int STYLE_INFO = 0;
        public const int STYLE_ERROR = 1;

        public static Intent NewIntent(Context context, string header, string text, int style, bool fullWidth = false)
        {
            var intent = new Intent(context, typeof(AlertSheet));
            intent.PutExtra(EXTRA_HEADER, header);
            intent.PutExtra(EXTRA_TEXT, text);
            intent.PutExtra(EXTRA_STYLE, style);
            intent.PutExtra(EXTRA_FULL_WIDTH, fullWidth);
            return intent;
        }

        public static void ShowInfoSheet(Context context, string header, string text, bool fullWidth = false)
        {
            context.StartActivity(NewIntent(context, header, text, STYLE_INFO, fullWidth));
        }

        public static void ShowAlertSheet(Context context, string header, string text, bool fullWidth = false)
        {
            context.StartActivity(NewIntent(context, header, text, STYLE_ERROR, fullWidth));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The sheet enters with grow-in while the screen underneath fades out.
            OverridePendingTransition(Resource.Animation.Grow_In, Resource.Animation.Fade_Out);
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_alert_sheet);

            // Window.SetStatusBarColor exists only from API 21. Older devices keep the status bar
            // colour from the theme.
            if ((int)Build.VERSION.SdkInt >= 21)
                Window.SetStatusBarColor(Intent.GetIntExtra(EXTRA_STYLE, STYLE_INFO) == STYLE_ERROR ? Colors.Error.ToAndroid() : Colors.Blue.ToAndroid());

            var card = FindViewById(Resource.Id.card);
            card.SetBackgroundColor(Intent.GetIntExtra(EXTRA_STYLE, STYLE_INFO) == STYLE_ERROR ? Colors.Error.ToAndroid() : Colors.Blue.ToAndroid());
            FindViewById<StyleTextView>(Resource.Id.headline).Configure(Intent.GetStringExtra(EXTRA_HEADER), Core.Theme.Theme.AlertSheet.HeadlineText);
            FindViewById<StyleTextView>(Resource.Id.message).Configure(Intent.GetStringExtra(EXTRA_TEXT), Core.Theme.Theme.AlertSheet.MessageText);

            // Only the left margin is zeroed, and the other margins from the layout stay. The cast
            // requires the card's parent to be a FrameLayout.
            if (Intent.GetBooleanExtra(EXTRA_FULL_WIDTH, false))
            {
                // fullscreen
                var cardLayoutParams = (Android.Widget.FrameLayout.LayoutParams) card.LayoutParameters;
                cardLayoutParams.LeftMargin = 0;
                card.LayoutParameters = cardLayoutParams;
            }

            // A tap outside the card goes through the overridden Finish, so it plays the same exit
            // animation as the back button.
            FindViewById(Resource.Id.dimLayout).Click += (sender, args) => Finish();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The exit transition is overridden after the base call, both here and in Finish.
            OverridePendingTransition(Resource.Animation.Grow_Out, Resource.Animation.Grow_Out);
        }

        public override void Finish()
        {
            base.Finish();
            OverridePendingTransition(Resource.Animation.Grow_Out, Resource.Animation.Grow_Out);
        }
    }
}
