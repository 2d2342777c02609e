/*
 * Shows a number as a row of digit boxes. A hidden one-pixel EditText holds the real text and
 * receives keyboard input. Typing changes the EditText, whose TextChanged handler redraws the
 * boxes and raises the event again, and focus changes thicken or thin every box's lines. Setting
 * DigitCount rebuilds the boxes, and ApplyStyle keeps the style so boxes built later get the same
 * font.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Text;
using zennorex.Core.Theme;
using Xamarin.Forms.Platform.Android;
using Button = Android.Widget.Button;
using Colors = zennorex.Core.Theme.Colors;
using Object = Java.Lang.Object;

namespace zennorex.Droid
{
    public partial class DigitView : RelativeLayout
    {
        /// <summary>
        /// Each id is START_ID plus the box index, so box i can be laid out RightOf box i - 1 by
        /// id.
        /// </summary>
        protected const int START_ID = 423425;
        protected const int STROKE_DEFAULT = 3;
        protected const int STROKE_FOCUS = 8;
        protected List<SingleDigitView> singleDigits;

        private EditText editText;
        private Style style;
        private int digits = 5;

        public DigitView (Context context) : base (context)
        {
            init ();
        }

        public DigitView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
            init ();
        }

        public DigitView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
            init ();
        }

        protected void init ()
        {
            editText = new EditText (Context);

            // The EditText is kept out of sight, with no background, transparent text, no cursor
            // and no selection menu, so only the digit boxes show what was typed.
            editText.Background = null;
            editText.LongClickable = false;
            editText.CustomSelectionActionModeCallback = new NoSelectionAction ();
            editText.SetTextColor (Xamarin.Forms.Color.Transparent.ToAndroid ());
            editText.SetTextIsSelectable (false);
            editText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagSigned;
            editText.SetCursorVisible (false);

            editText.TextChanged += (sender, args) => {
                UpdateSingleDigits ();
                TextChanged?.Invoke (this, args);
            };
            editText.FocusChange += (sender, args) => {
                UpdateFocus (args.HasFocus);
                // Moves the caret to the end so new input is appended.
                editText.SetSelection(editText.Text.Length);
            };

            // A 1 by 1 pixel size keeps the EditText in the layout, able to take focus and input,
            // without taking visible space.
            var editTextParams = new LayoutParams (1, 1);
            this.AddView (editText, editTextParams);

            Click += (sender, args) => {
                Focus ();
            };

            // Runs after the EditText exists, since CreateDigits reads its focus and its text.
            CreateDigits ();
        }

        public void Focus ()
        {
            editText.RequestFocus ();
            var inputMethodManager = (InputMethodManager)Context.GetSystemService (Context.InputMethodService);
            // Implicit asks the input method to show the keyboard without forcing it.
            inputMethodManager.ShowSoftInput (editText, ShowFlags.Implicit);
        }

        public int DigitCount
        {
            get
            {
                return digits;
            }
            set
            {
                // Setting the count rebuilds every box, so the boxes made for the old count are
                // dropped.
                digits = value;
                CreateDigits ();
            }
        }

        public string Text
        {
            get
            {
                return editText.Text;
            }
            set
            {
                editText.Text = value;
                UpdateSingleDigits ();
            }
        }

        public event System.EventHandler<TextChangedEventArgs> TextChanged;

        public void ApplyStyle (Style style)
        {
            // Stored so CreateSingleDigitView can style boxes created after this call.
            this.style = style;
            foreach (var singleDigit in singleDigits)
            {
                singleDigit.TextSize = style.FontSize;
                FontUtil.SetFont (singleDigit, style.Font);
            }
        }

        protected void UpdateFocus (bool hasFocus)
        {
            foreach (var singleDigit in singleDigits)
            {
                singleDigit.StrokeWidth = hasFocus ? STROKE_FOCUS : STROKE_DEFAULT;
            }
        }

        /// <summary>
        /// Each box starts showing 0, with the default line colour and stroke. When needsMargin is
        /// true it gets a 30-pixel start margin.
        /// </summary>
        protected SingleDigitView CreateSingleDigitView (int index, bool needsMargin)
        {
            var digitView = new SingleDigitView (Context);

            digitView.Id = START_ID + index;
            digitView.LineColor = Colors.SellalixGrey.ToAndroid();
            digitView.StrokeWidth = STROKE_DEFAULT;
            digitView.Text = "0";

            if (style != null)
            {
                digitView.TextSize = style.FontSize;
                FontUtil.SetFont (digitView, style.Font);
            }

            var digitViewParams = new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
            if (index > 0)
            {
                // Box 0 has no rule and sits at the parent's left, and each later box is placed
                // right of the box before it.
                digitViewParams.AddRule(LayoutRules.RightOf, digitView.Id - 1);
            }
            if (needsMargin)
            {
                digitViewParams.MarginStart = 30;
            }
            digitView.LayoutParameters = digitViewParams;

            return digitView;
        }

        /// <summary>
        /// Replaces any existing boxes with one box per digit, laid out left to right, and shows
        /// the current text in them. The boxes sit side by side without an extra gap, since the
        /// view has no notion of fraction digits.
        /// </summary>
        private void CreateDigits ()
        {
            if (singleDigits != null)
            {
                foreach (var old in singleDigits)
                {
                    RemoveView (old);
                }
            }

            singleDigits = new List<SingleDigitView> ();
            for (int i = 0; i < digits; i++)
            {
                var digitView = CreateSingleDigitView (i, false);
                singleDigits.Add (digitView);
                AddView (digitView);
            }

            UpdateFocus (editText.HasFocus);
            UpdateSingleDigits ();
        }

        /// <summary>
        /// Left-pads the text with zeros up to the box count and counts the added zeros in entered.
        /// For 5 boxes and text "42", the padded text is "00042" and entered is 3, so boxes 0 to 2
        /// get LightGrey and boxes 3 and 4 get SellalixGrey. Text longer than the box count is not
        /// cut, so only its first characters appear.
        /// </summary>
        protected void UpdateSingleDigits()
        {
            string text = editText.Text;

            int entered = 0;
            while (text.Length < singleDigits.Count)
            {
                text = "0" + text;
                entered++;
            }

            for (int i = 0; i < singleDigits.Count; i++)
            {
                if (text.Length >= i + 1)
                {
                    singleDigits [i].Text = text.Substring (i, 1);
                }
                else
                {
                    singleDigits[i].Text = "0";
                }
                singleDigits[i].SetTextColor(entered > i ? Colors.LightGrey.ToAndroid() : Colors.SellalixGrey.ToAndroid());
            }
        }

        /// <summary>
        /// Returning false from OnCreateActionMode stops the text selection action mode from
        /// starting, so no copy or paste menu appears on the hidden EditText.
        /// </summary>
        public class NoSelectionAction : Object, ActionMode.ICallback
        {
            public bool OnActionItemClicked (ActionMode mode, IMenuItem item)
            {
                return false;
            }

            public bool OnCreateActionMode (ActionMode mode, IMenu menu)
            {
                return false;
            }

            public void OnDestroyActionMode (ActionMode mode)
            {
            }

            public bool OnPrepareActionMode (ActionMode mode, IMenu menu)
            {
                return false;
            }
        }
    }
}
