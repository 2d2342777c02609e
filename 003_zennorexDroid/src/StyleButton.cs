/*
 * Button that applies a theme Style and reports taps to the analytics service. Each constructor
 * hooks a click handler that, while TracksTaps is true, sends the button and screen names set
 * through SetAnalyticsValues; until that call they hold their default values. ApplyStyle sets
 * colour, size and font, and only a ButtonStyle also changes the background.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using zennorex.Core;
using zennorex.Core.Theme;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace zennorex.Droid
{
    public class StyleButton : Button
    {
        public bool TracksTaps { get; set; }
        public ButtonName ButtonName { get; private set; }
        public ScreenName ScreenName { get; private set; }

        public StyleButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            SetupAnalytics();
        }

        public StyleButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetupAnalytics();
        }

        public StyleButton(Context context) : base(context)
        {
            SetupAnalytics();
        }

        private void SetupAnalytics()
        {
            TracksTaps = true;
            Click += (a, e) => 
            {
                if(!TracksTaps)
                {
                    return;
                }

                // The analytics service is looked up on each tap rather than stored.
                Xamarin.Forms.DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName, ScreenName);
            };
        }

        public void SetAnalyticsValues(ScreenName screenName, ButtonName name)
        {
            ScreenName = screenName;
            ButtonName = name;
        }

        public void ApplyStyle(Style style)
        {
            SetTextColor(style.ForegroundColor.ToAndroid());
            // Turns off the all-caps transform so the text shows with its own casing.
            SetAllCaps(false);
            SetTextSize(ComplexUnitType.Sp, style.FontSize);

            if(style is ButtonStyle)
            {
                SetBackground((ButtonStyle)style);
            }

            FontUtil.SetFont(this, style.Font);
        }

        protected void SetBackground(ButtonStyle style)
        {
            if(style.ShowBorder)
            {
                ShapeDrawable border = new ShapeDrawable(new RectShape());
                // Converts 4 dp to pixels for the current display, for example 8 pixels at a
                // density of 2.
                border.Paint.StrokeWidth = TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Resources.DisplayMetrics);
                border.Paint.SetStyle(Paint.Style.Stroke);
                border.Paint.Color = style.BorderColor.ToAndroid();

                // Layers draw in array order, so the border stroke is painted over the solid
                // background colour.
                Drawable[] drawables = new Drawable[]{new ColorDrawable(style.BackgroundColor.ToAndroid()), border};
                LayerDrawable layerDrawable = new LayerDrawable(drawables);
                Background = layerDrawable;
            }
            else
            {
                // Without a border the background is only the fill colour, which replaces any
                // earlier layered background.
                SetBackgroundColor(style.BackgroundColor.ToAndroid());
            }
        }

        public void Configure(string text, Style style)
        {
            Text = text;
            ApplyStyle(style);
        }
    }
}
