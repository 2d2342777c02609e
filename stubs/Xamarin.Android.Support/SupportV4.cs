// Stand-in for the Xamarin Android support library v4 (Xamarin.Android.Support.v4 / .Compat / .Core.UI / .Fragment,
// not served by any registry): support fragments with a plain lifecycle, the pager, the drawer, permission and
// notification helpers, and a fingerprint sensor that answers from settings and from touches a host hands it.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.Content
{
    /// <summary>
    /// CheckSelfPermission never looks at its context, unlike the library, which asks the system
    /// about the given context's process; here one static set answers for every context.
    /// </summary>
    public class ContextCompat : Java.Lang.Object
    {
        /// <summary>Granted when the user has granted it (the host's <see cref="Activity.GrantedPermissions"/>).</summary>
        public static Permission CheckSelfPermission(Context context, string permission) =>
            Activity.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale(permission);
    }

    /// <summary>A support fragment: the lifecycle calls are made by its <see cref="FragmentManager"/>.</summary>
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        public Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Bundle Arguments { get; set; }
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentActivity Activity => FragmentManager?.Activity;
        public Context Context => Activity;
        /// <summary>
        /// With no activity this falls back to the application's resources, while the library's
        /// fragment throws IllegalStateException when it is not attached.
        /// </summary>
        public Resources Resources => (Context ?? Android.App.Application.Context).Resources;
        public View View { get; internal set; }
        /// <summary>0 not created, 1 created, 2 view and activity created, 3 started, 4 resumed; the container its view goes in.</summary>
        internal int State; internal ViewGroup Container;
        public bool IsAdded => FragmentManager != null;
        public bool IsResumed { get; internal set; }
        /// <summary>
        /// A detached fragment starts the intent from the application context here, while the
        /// library's fragment throws IllegalStateException when it has no host.
        /// </summary>
        public virtual void StartActivity(Intent intent) => (Context ?? Android.App.Application.Context).StartActivity(intent);
        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
    }

    /// <summary>The support fragments of an activity: each follows the activity's lifecycle (an added one is brought to the activity's
    /// state with its view in the container, a removed one is taken down).</summary>
    public class FragmentManager : Java.Lang.Object
    {
        public FragmentManager(FragmentActivity activity) { Activity = activity; }
        public FragmentActivity Activity { get; }
        public readonly List<Fragment> Fragments = new List<Fragment>();
        public void AddFragment(Fragment f, ViewGroup container) { f.FragmentManager = this; f.Container = container; Fragments.Add(f); Move(f, Activity?.LifecycleState ?? 0); }
        public void RemoveFragment(Fragment f, ViewGroup container) { if (Fragments.Remove(f)) { Move(f, 0); f.FragmentManager = null; } }
        internal void MoveAll(int state) { foreach (var f in Fragments.ToArray()) Move(f, state); }
        /// <summary>
        /// Every lifecycle callback gets a null bundle, so no saved instance state ever reaches a
        /// fragment, unlike the library, which passes saved state back when a fragment is restored.
        /// </summary>
        void Move(Fragment f, int to)
        {
            while (f.State < to) switch (++f.State)
            {
                case 1: f.OnAttach(Activity); f.OnCreate(null); break;
                case 2:
                    f.View = f.OnCreateView(LayoutInflater.From(Activity), f.Container, null);
                    if (f.View != null) { f.Container?.AddView(f.View); f.OnViewCreated(f.View, null); }
                    f.OnActivityCreated(null); break;
                case 3: f.OnStart(); break;
                case 4: f.OnResume(); f.IsResumed = true; break;
            }
            while (f.State > to) switch (f.State--)
            {
                case 4: f.IsResumed = false; f.OnPause(); break;
                case 3: f.OnStop(); break;
                case 2: f.OnDestroyView(); f.View?.Parent?.RemoveView(f.View); f.View = null; break;
                case 1: f.OnDestroy(); f.OnDetach(); break;
            }
        }
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
    }

    /// <summary>Replace runs on Commit: the fragments shown in the container leave it and the new one is added.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> steps = new List<Action>();
        public FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            steps.Add(() =>
            {
                var container = manager.Activity.FindViewById<ViewGroup>(containerViewId);
                foreach (var old in manager.Fragments.FindAll(f => f.Container == container)) manager.RemoveFragment(old, container);
                manager.AddFragment(fragment, container);
            });
            return this;
        }
        /// <summary>
        /// Steps run at once on the calling thread and 0 is returned, while the library schedules
        /// the commit on the main thread and returns a negative number when nothing was added to
        /// the back stack.
        /// </summary>
        public int Commit() { steps.ForEach(step => step()); return 0; }
    }

    public class FragmentActivity : Activity
    {
        FragmentManager supportFragmentManager;
        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public FragmentManager SupportFragmentManager => supportFragmentManager ?? (supportFragmentManager = new FragmentManager(this));
        protected override void DispatchFragments(int state) { base.DispatchFragments(state); supportFragmentManager?.MoveAll(state); }
    }

    /// <summary>Pages are fragments: instantiating a page adds its fragment (view into the pager), destroying removes it.</summary>
    public abstract class FragmentStatePagerAdapter : V4.View.PagerAdapter
    {
        readonly FragmentManager fm;
        protected FragmentStatePagerAdapter(FragmentManager fm) { this.fm = fm; }
        public abstract Fragment GetItem(int position);
        /// <summary>
        /// Destroying a page drops its fragment without saving its state, unlike the library's
        /// adapter, which keeps saved state for each position and restores it when the page is
        /// instantiated again.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) { var f = GetItem(position); fm.AddFragment(f, container); return f; }
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj) => fm.RemoveFragment((Fragment)obj, container);
        public override bool IsViewFromObject(View view, Java.Lang.Object obj) => ((Fragment)obj).View == view;
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { Context = context; }
            public Context Context { get; }
            public Builder SetContentTitle(string title) { n.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { n.ContentText = text; return this; }
            public Builder SetTicker(string tickerText) { n.TickerText = tickerText; return this; }
            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            public Builder SetWhen(long when) { n.When = when; return this; }
            public Builder SetShowWhen(bool show) { n.ShowWhen = show; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetDefaults(int defaults) { n.Defaults = defaults; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Notification Build() => new Notification
            {
                ContentTitle = n.ContentTitle, ContentText = n.ContentText, TickerText = n.TickerText, SmallIcon = n.SmallIcon, When = n.When,
                ShowWhen = n.ShowWhen, AutoCancel = n.AutoCancel, Defaults = n.Defaults, ContentIntent = n.ContentIntent, ChannelId = n.ChannelId
            };
        }
    }
}

namespace Android.Support.V4.OS
{
    public class CancellationSignal : Java.Lang.Object
    {
        Action onCancel;
        public bool IsCanceled { get; private set; }
        public void Cancel() { if (IsCanceled) return; IsCanceled = true; var a = onCancel; onCancel = null; a?.Invoke(); }
        public void SetOnCancelListener(Action listener) { if (IsCanceled) listener?.Invoke(); else onCancel = listener; }
    }
}

namespace Android.Support.V4.Hardware.Fingerprint
{
    /// <summary>
    /// The fingerprint sensor, from settings: <see cref="HardwarePresent"/> / <see cref="FingerprintsEnrolled"/> if set, else the
    /// environment variable ZENNOREX_FINGERPRINT ("enrolled": sensor with a finger enrolled, "hardware": sensor only, unset: none).
    /// A host lays a finger on it with <see cref="Touch"/>; cancelling the session reports error 5 (canceled), as Android does.
    /// </summary>
    public sealed class FingerprintManagerCompat : Java.Lang.Object
    {
        public const int FingerprintErrorCanceled = 5;
        static AuthenticationCallback listening; static CryptoObject listeningCrypto;
        static string Env => Environment.GetEnvironmentVariable("ZENNOREX_FINGERPRINT")?.Trim().ToLowerInvariant();
        public static bool? HardwarePresent { get; set; }
        public static bool? FingerprintsEnrolled { get; set; }
        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();
        public bool IsHardwareDetected => HardwarePresent ?? (Env == "enrolled" || Env == "hardware");
        public bool HasEnrolledFingerprints => IsHardwareDetected && (FingerprintsEnrolled ?? Env == "enrolled");
        /// <summary>True while an authentication session waits for a finger.</summary>
        public static bool IsListening => listening != null;

        /// <summary>
        /// Flags and handler are ignored: callbacks run on whichever thread calls Touch or Cancel,
        /// not on the handler's thread as the library delivers them.
        /// </summary>
        public void Authenticate(CryptoObject crypto, int flags, Android.Support.V4.OS.CancellationSignal cancel, AuthenticationCallback callback, Handler handler)
        {
            if (cancel?.IsCanceled == true) return;
            listening = callback; listeningCrypto = crypto;
            cancel?.SetOnCancelListener(() =>
            {
                if (listening != callback) return;
                listening = null;
                callback.OnAuthenticationError(FingerprintErrorCanceled, new Java.Lang.String("Fingerprint operation canceled."));
            });
        }
        /// <summary>A finger on the sensor: a recognised one ends the session with success, another reports a failed attempt.</summary>
        public static void Touch(bool recognised)
        {
            var cb = listening;
            if (cb == null) return;
            if (!recognised) { cb.OnAuthenticationFailed(); return; }
            listening = null;
            cb.OnAuthenticationSucceeded(new AuthenticationResult(listeningCrypto));
        }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) { }
            public virtual void OnAuthenticationFailed() { }
            public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString) { }
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
        }
        public sealed class AuthenticationResult : Java.Lang.Object
        {
            public AuthenticationResult(CryptoObject crypto) { CryptoObject = crypto; }
            public CryptoObject CryptoObject { get; }
        }
        public sealed class CryptoObject : Java.Lang.Object
        {
            public CryptoObject(Javax.Crypto.Cipher cipher) { Cipher = cipher; }
            public Javax.Crypto.Cipher Cipher { get; }
        }
    }
}

namespace Android.Support.V4.View
{
    public class ActionProvider : Java.Lang.Object
    {
        public ActionProvider(Context context) { Context = context; }
        public Context Context { get; }
    }

    public sealed class MenuItemCompat : Java.Lang.Object
    {
        static readonly ConditionalWeakTable<IMenuItem, ActionProvider> providers = new ConditionalWeakTable<IMenuItem, ActionProvider>();
        /// <summary>The provider set for the item (by <see cref="SetActionProvider"/>, else the menu's actionProviderClass), or null.</summary>
        public static ActionProvider GetActionProvider(IMenuItem item) => item != null && providers.TryGetValue(item, out var p) ? p : item?.ActionProvider as ActionProvider;
        public static IMenuItem SetActionProvider(IMenuItem item, ActionProvider provider)
        {
            providers.Remove(item);
            if (provider != null) providers.Add(item, provider);
            return item;
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal event Action DataSetChanged;
        public abstract int Count { get; }
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) =>
#pragma warning disable 618
            InstantiateItem((Android.Views.View)container, position);
        [Obsolete("deprecated")]
        public virtual Java.Lang.Object InstantiateItem(Android.Views.View container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj) => DestroyItem((Android.Views.View)container, position, obj);
#pragma warning restore 618
        [Obsolete("deprecated")]
        public virtual void DestroyItem(Android.Views.View container, int position, Java.Lang.Object obj) => throw new NotSupportedException("Required method destroyItem was not overridden");
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object obj);
        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke();
    }

    /// <summary>
    /// Shows one page at a time: in a layout pass posted to the UI thread the adapter instantiates the current page (and
    /// destroys the previous one); listeners hear of page changes at once.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter; Java.Lang.Object page; int pageIndex = -1, current; bool layoutPending;
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                DropPage(); if (adapter != null) adapter.DataSetChanged -= RequestLayoutPass;
                adapter = value; current = 0;
                if (adapter != null) adapter.DataSetChanged += RequestLayoutPass;
                RequestLayoutPass();
            }
        }
        public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
        /// <summary>
        /// smoothScroll is ignored and no scrolling is shown: the page swaps in on the posted pass,
        /// and OnPageScrolled and OnPageScrollStateChanged are never called, while the library
        /// reports both.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = System.Math.Max(0, System.Math.Min(item, adapter.Count - 1));
            bool changed = item != current; current = item;
            RequestLayoutPass();
            if (changed) foreach (var l in listeners.ToArray()) l.OnPageSelected(item);
        }
        void RequestLayoutPass()
        {
            if (layoutPending) return;
            layoutPending = true;
            new Handler(Looper.MainLooper).Post(() => { layoutPending = false; Populate(); });
        }
        void DropPage() { if (page != null) adapter.DestroyItem(this, pageIndex, page); page = null; pageIndex = -1; }
        /// <summary>
        /// Only the current page is ever kept; the library also keeps one neighbour on each side by
        /// default (offscreen page limit 1).
        /// </summary>
        void Populate()
        {
            if (adapter == null) return;
            if (current >= adapter.Count) current = System.Math.Max(0, adapter.Count - 1);
            if (page != null && pageIndex == current) return;
            DropPage();
            if (current < adapter.Count) { page = adapter.InstantiateItem(this, current); pageIndex = current; }
        }
        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);
        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => listeners.Remove(listener);

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageScrollStateChanged(int state);
            void OnPageSelected(int position);
        }
        public class SimpleOnPageChangeListener : Java.Lang.Object, IOnPageChangeListener
        {
            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }
            public virtual void OnPageScrollStateChanged(int state) { }
            public virtual void OnPageSelected(int position) { }
        }
    }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    public sealed class CompoundButtonCompat : Java.Lang.Object
    {
        static readonly ConditionalWeakTable<CompoundButton, ColorStateList> tints = new ConditionalWeakTable<CompoundButton, ColorStateList>();
        /// <summary>
        /// The tint is only recorded for GetButtonTintList; the button's drawable is not tinted as
        /// the library would tint it.
        /// </summary>
        public static void SetButtonTintList(CompoundButton button, ColorStateList tint) { tints.Remove(button); if (tint != null) tints.Add(button, tint); }
        public static ColorStateList GetButtonTintList(CompoundButton button) => tints.TryGetValue(button, out var t) ? t : null;
    }

    /// <summary>Keeps which drawers (by gravity) are open and tells its listeners when one opens or closes.</summary>
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<int> open = new HashSet<int>();
        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public DrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);
        public void RemoveDrawerListener(IDrawerListener listener) => listeners.Remove(listener);
        public bool IsDrawerOpen(int gravity) => open.Contains(gravity);
        public void OpenDrawer(int gravity) => OpenDrawer(gravity, true);
        /// <summary>
        /// The change is immediate and animate is ignored, so OnDrawerSlide and
        /// OnDrawerStateChanged are never called, and listeners receive the layout itself, whereas
        /// the library passes the drawer child view.
        /// </summary>
        public void OpenDrawer(int gravity, bool animate) { if (open.Add(gravity)) foreach (var l in listeners.ToArray()) l.OnDrawerOpened(this); }
        public void CloseDrawer(int gravity) => CloseDrawer(gravity, true);
        public void CloseDrawer(int gravity, bool animate) { if (open.Remove(gravity)) foreach (var l in listeners.ToArray()) l.OnDrawerClosed(this); }
        /// <summary>The first child is the content; the others are drawers, on screen only while one is open.</summary>
        protected override bool ShowsChild(View child) => open.Count > 0 || IndexOfChild(child) == 0;

        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
            void OnDrawerSlide(View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }
    }
}
