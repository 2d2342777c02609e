/*
 * Text view for one digit that draws an open box beneath its text: two side lines from 65% of the
 * height down, and a bottom line across the width. Line colour and stroke width come from a
 * private Paint whose setters redraw the view, and text size changes also reset the horizontal
 * padding.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Support.V7.Widget;

namespace zennorex.Droid
{
    public class SingleDigitView : AppCompatTextView
    {
        private Paint paint;

        public SingleDigitView (Context context) : base (context)
        {
            init ();
        }

        public SingleDigitView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
            init ();
        }

        public SingleDigitView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
            init ();
        }

        /// <summary>
        /// Used by the Android runtime when it wraps an existing Java instance.
        /// </summary>
        protected SingleDigitView (System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
            init ();
        }

        protected void init ()
        {
            paint = new Paint ();
            paint.Color = Color.Red;
            paint.StrokeWidth = 2.0f;
            // Not focusable, so focus stays with the hidden input in the DigitView rather than
            // with any box.
            Focusable = false;
            FocusableInTouchMode = false;
            updateMeasures ();
        }

        public Color LineColor
        {
            set
            {
                paint.Color = value;
                Invalidate ();
            }
        }

        public float StrokeWidth
        {
            set
            {
                paint.StrokeWidth = value;
                Invalidate ();
            }
        }

        /// <summary>
        /// Hides the base property with new, so the padding is only updated when the size is set
        /// through a SingleDigitView reference.
        /// </summary>
        public new float TextSize
        {
            get
            {
                return base.TextSize;
            }
            set
            {
                base.TextSize = value;
                updateMeasures ();
                Invalidate ();
            }
        }

        protected void updateMeasures ()
        {
            // Padding on each side is the text size divided by 3.5, so a text size of 35 gives 10
            // pixels left and right.
            var padding = TextSize / 3.5f;
            SetPadding ((int)padding, 0, (int)padding, 0);
        }

        protected override void OnDraw (Canvas canvas)
        {
            base.OnDraw (canvas);

            canvas.DrawLine (paint.StrokeWidth, Height * 0.65f, paint.StrokeWidth, canvas.Height, paint);
            canvas.DrawLine (Width - paint.StrokeWidth / 2.0f, Height * 0.65f, Width - paint.StrokeWidth / 2.0f, canvas.Height, paint);
            canvas.DrawLine (paint.StrokeWidth, Height - paint.StrokeWidth / 2.0f, Width, Height - paint.StrokeWidth / 2.0f, paint);
        }
    }
}
