// Stand-in for the Xamarin Android support design library and custom tabs (Xamarin.Android.Support.Design /
// .CustomTabs, not served by any registry): bottom navigation with its menu and selection, tab dots that follow a pager,
// text input layouts keeping hint and error, snackbars kept for a host to read and press; a custom tab is started as a
// VIEW intent (recorded by the host), not opened.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    using View = Android.Views.View;

    /// <summary>The bar's menu; setting <see cref="SelectedItemId"/> is a tap: the listener decides whether the item becomes checked.</summary>
    public class BottomNavigationView : FrameLayout
    {
        IOnNavigationItemSelectedListener listener;
        public BottomNavigationView(Context context) : base(context) { Menu = new Menu(context) { Exclusive = true }; }
        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { Menu = new Menu(context) { Exclusive = true }; }
        public BottomNavigationView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Menu = new Menu(context) { Exclusive = true }; }
        public IMenu Menu { get; }
        public ColorStateList ItemIconTintList { get; set; }
        public ColorStateList ItemTextColor { get; set; }
        public void InflateMenu(int resId)
        {
            new MenuInflater(Context).Inflate(resId, Menu);
            if (Menu.Size() > 0 && SelectedItemId == 0) Menu.GetItem(0).SetChecked(true);
        }
        public int SelectedItemId
        {
            get { for (int i = 0; i < Menu.Size(); i++) if (Menu.GetItem(i).IsChecked) return Menu.GetItem(i).ItemId; return 0; }
            set
            {
                var item = Menu.FindItem(value);
                if (item == null || (listener != null && !listener.OnNavigationItemSelected(item))) return;
                for (int i = 0; i < Menu.Size(); i++) Menu.GetItem(i).SetChecked(Menu.GetItem(i) == item);
            }
        }
        public void SetOnNavigationItemSelectedListener(IOnNavigationItemSelectedListener l) => listener = l;
        public interface IOnNavigationItemSelectedListener : IJavaObject { bool OnNavigationItemSelected(IMenuItem item); }
    }

    /// <summary>A bottom sheet's state, kept per view: hidden, collapsed or expanded.</summary>
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateExpanded = 3, StateCollapsed = 4, StateHidden = 5;
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> behaviors = new System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior>();
        public static BottomSheetBehavior From(View view) => behaviors.GetValue(view, v => new BottomSheetBehavior());
        public bool Hideable { get; set; }
        public int State { get; set; } = StateCollapsed;
    }

    /// <summary>Tabs set up with a pager show its pages; the selected tab is the pager's current page.</summary>
    public class TabLayout : HorizontalScrollView
    {
        ViewPager pager;
        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TabLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public void SetupWithViewPager(ViewPager viewPager) => pager = viewPager;
        public int TabCount => pager?.Adapter?.Count ?? 0;
        public int SelectedTabPosition => TabCount > 0 ? pager.CurrentItem : -1;
    }

    public class TextInputEditText : AppCompatEditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public string Hint { get; set; }
        public string Error { get; set; }
    }

    /// <summary>A snackbar: the one shown last is <see cref="Current"/> until dismissed; a host presses its action with <see cref="PerformAction"/>.</summary>
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2, LengthShort = -1, LengthLong = 0;
        public static Snackbar Current { get; private set; }
        Action<View> action;
        Snackbar(View view, string text, int duration) { View = view; Text = text; Duration = duration; }
        public View View { get; }
        public string Text { get; }
        public int Duration { get; }
        public string ActionText { get; private set; }
        public bool IsShown => Current == this;
        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);
        public Snackbar SetAction(string text, Action<View> clickHandler) { ActionText = text; action = clickHandler; return this; }
        public Snackbar SetAction(int resId, Action<View> clickHandler) => SetAction(View.Context.GetString(resId), clickHandler);
        public void Show() => Current = this;
        public void Dismiss() { if (Current == this) Current = null; }
        public void PerformAction() { Dismiss(); action?.Invoke(View); }
    }
}

namespace Android.Support.CustomTabs
{
    /// <summary>A VIEW intent carrying the custom-tab extras; LaunchUrl starts it for the URL.</summary>
    public class CustomTabsIntent : Java.Lang.Object
    {
        public const string ExtraToolbarColor = "android.support.customtabs.extra.TOOLBAR_COLOR", ExtraTitleVisibilityState = "android.support.customtabs.extra.TITLE_VISIBILITY",
            ExtraDefaultShareMenuItem = "android.support.customtabs.extra.SHARE_MENU_ITEM";
        CustomTabsIntent(Intent intent) { Intent = intent; }
        public Intent Intent { get; }
        public void LaunchUrl(Context context, Android.Net.Uri url) { Intent.SetData(url); context.StartActivity(Intent); }

        public sealed class Builder : Java.Lang.Object
        {
            readonly Intent intent = new Intent(Intent.ActionView);
            public Builder SetToolbarColor(int color) { intent.PutExtra(ExtraToolbarColor, color); return this; }
            public Builder AddDefaultShareMenuItem() { intent.PutExtra(ExtraDefaultShareMenuItem, true); return this; }
            public Builder SetShowTitle(bool showTitle) { intent.PutExtra(ExtraTitleVisibilityState, showTitle ? 1 : 0); return this; }
            public CustomTabsIntent Build() => new CustomTabsIntent(intent);
        }
    }
}

namespace Android.Support.Customtabs
{
    /// <summary>The custom tabs service's callback interface (the app imports this namespace but uses nothing of it).</summary>
    public interface ICustomTabsCallback : IJavaObject { }
}
