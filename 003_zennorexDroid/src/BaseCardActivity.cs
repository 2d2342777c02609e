/*
 * Hosts one fragment on a card-styled screen with a title and up to two image buttons. Subclasses
 * call SetFragment and the Set or Remove action methods. OnCreate wires each button's click once
 * to whatever action is stored at the time of the tap, so actions can be swapped or cleared
 * without re-subscribing. Finish hides the soft keyboard before closing with a fade-out.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Theme;
using zennorex.Droid.Util;
using Fragment = Android.App.Fragment;
using View = Android.Views.View;

namespace zennorex.Droid
{
    [Activity(Theme = "@style/CardActivity")]
    public class BaseCardActivity : AppCompatActivity
    {
        protected FrameLayout fragmentContainer;
        protected StyleTextView title;
        protected ImageView leftButton;
        protected ImageView rightButton;

        /// <summary>
        /// A null action makes a tap on the button do nothing.
        /// </summary>
        private Action leftAction;
        private Action rightAction;

        /// <summary>
        /// Subclasses override this to name their screen. The default is None.
        /// </summary>
        protected virtual ScreenName ScreenName => ScreenName.None;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The card fades in, and the screen underneath gets no exit animation.
            OverridePendingTransition(Resource.Animation.Fade_In, 0);
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_base_card);

            fragmentContainer = FindViewById<FrameLayout>(Resource.Id.fragment_container);
            title = FindViewById<StyleTextView>(Resource.Id.title);
            leftButton = FindViewById<ImageView>(Resource.Id.left_button);
            rightButton = FindViewById<ImageView>(Resource.Id.right_button);

            leftButton.Click += (sender, args) => leftAction?.Invoke();
            rightButton.Click += (sender, args) => rightAction?.Invoke();

            title.ApplyStyle(Core.Theme.Theme.Common.CardHeadlineText);
        }

        public override void Finish()
        {
            // The content root view is passed to hide the keyboard while the window is still
            // attached.
            SoftKeyboardUtil.HideSoftKeyboard(FindViewById(Android.Resource.Id.Content));
            base.Finish();
            OverridePendingTransition(0, Resource.Animation.Fade_Out);
        }

        /// <summary>
        /// Replace removes any fragment already in the container. No back stack entry is added, so
        /// back leaves the activity instead of restoring the previous fragment.
        /// </summary>
        protected void SetFragment(Fragment fragment)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragment_container, fragment);
            transaction.Commit();
        }

        public override void SetTitle(int titleId)
        {
            base.SetTitle(titleId);
            title.SetText(titleId);
        }

        /// <summary>
        /// Reads and writes the view directly, so it can be used only after OnCreate.
        /// </summary>
        public string Title
        {
            get => title.Text;
            set => title.Text = value;
        }

        protected void SetLeftAction(int imageResourceId, Action clickAction)
        {
            leftButton.SetImageResource(imageResourceId);
            leftButton.Visibility = ViewStates.Visible;
            leftAction = clickAction;
        }

        protected void RemoveLeftAction()
        {
            // Set to Invisible rather than Gone, so the button keeps its layout space.
            leftButton.Visibility = ViewStates.Invisible;
            leftAction = null;
        }

        protected void SetRightAction(int imageResourceId, Action clickAction)
        {
            rightButton.SetImageResource(imageResourceId);
            rightButton.Visibility = ViewStates.Visible;
            rightAction = clickAction;
        }

        protected void RemoveRightAction()
        {
            rightButton.Visibility = ViewStates.Invisible;
            rightAction = null;
        }
    }
}
