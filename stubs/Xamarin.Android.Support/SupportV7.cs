// Stand-in for the Xamarin Android support library v7 (Xamarin.Android.Support.v7.AppCompat / .RecyclerView, not served by
// any registry): AppCompat activities, action bar, drawer toggle and alert dialogs with plain state; a RecyclerView that
// creates and binds a holder for every item of its adapter.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.App
{
    /// <summary>
    /// ActionBar and Toolbar keep only the values handed to them and draw nothing; the layout
    /// manager and adapter reach their RecyclerView through internal members to report scrolls and
    /// to ask for rebinding passes.
    /// </summary>
    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar) { Toolbar = toolbar; }
        public Android.Support.V7.Widget.Toolbar Toolbar { get; }
        public bool DisplayHomeAsUpEnabled { get; private set; }
        public bool HomeButtonEnabled { get; private set; }
        public bool DisplayShowTitleEnabled { get; private set; } = true;
        public bool DisplayShowHomeEnabled { get; private set; } = true;
        public int HomeAsUpIndicator { get; private set; }
        public void SetDisplayHomeAsUpEnabled(bool enabled) => DisplayHomeAsUpEnabled = enabled;
        public void SetHomeButtonEnabled(bool enabled) => HomeButtonEnabled = enabled;
        public void SetDisplayShowTitleEnabled(bool enabled) => DisplayShowTitleEnabled = enabled;
        public void SetDisplayShowHomeEnabled(bool enabled) => DisplayShowHomeEnabled = enabled;
        public void SetHomeAsUpIndicator(int resId) => HomeAsUpIndicator = resId;
    }

    public class AppCompatActivity : FragmentActivity
    {
        ActionBar actionBar;
        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>The action bar: the toolbar's once SetSupportActionBar was called, else the window's own.</summary>
        public ActionBar SupportActionBar => actionBar ?? (actionBar = new ActionBar(null));
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => actionBar = new ActionBar(toolbar);
    }

    /// <summary>The drawer's home-button toggle: the home item opens or closes the start drawer while the indicator is on.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        readonly DrawerLayout drawerLayout;
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) { this.drawerLayout = drawerLayout; }
        public bool DrawerIndicatorEnabled { get; set; } = true;
        /// <summary>
        /// Empty here: AppCompat's SyncState, and the drawer callbacks below, update the indicator
        /// icon to match the drawer, while in this stub the indicator never changes.
        /// </summary>
        public void SyncState() { }
        public void OnConfigurationChanged(Configuration newConfig) { }
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled) return false;
            int start = (int)GravityFlags.Start;
            if (drawerLayout.IsDrawerOpen(start)) drawerLayout.CloseDrawer(start); else drawerLayout.OpenDrawer(start);
            return true;
        }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
    }

    /// <summary>The AppCompat alert dialog, recorded and pressed like the framework one (it derives from it here).</summary>
    public class AlertDialog : Android.App.AlertDialog
    {
        protected internal AlertDialog(Context context) : base(context) { }
        public new class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { Context = context; dialog = new AlertDialog(context); }
            public Context Context { get; }
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(ButtonPositive, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(ButtonNegative, text, handler); return this; }
            /// <summary>
            /// Returns the one dialog made in the constructor, so every Create and Show call on a
            /// builder gives the same instance; AppCompat's builder makes a new dialog on each
            /// Create.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class NotificationCompat : Android.Support.V4.App.NotificationCompat
    {
        public new class Builder : Android.Support.V4.App.NotificationCompat.Builder { public Builder(Context context) : base(context) { } }
    }
}

namespace Android.Support.V7.Widget
{
    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
    public class AppCompatRadioButton : RadioButton
    {
        public AppCompatRadioButton(Context context) : base(context) { }
        public AppCompatRadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatRadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    /// <summary>Keeps the share intent; a host picks a target with <see cref="SelectTarget"/> (raises ShareTargetSelected, then starts the intent).</summary>
    public class ShareActionProvider : Android.Support.V4.View.ActionProvider
    {
        public ShareActionProvider(Context context) : base(context) { }
        public Intent ShareIntent { get; private set; }
        public void SetShareIntent(Intent shareIntent) => ShareIntent = shareIntent;
        public event EventHandler<ShareTargetSelectedEventArgs> ShareTargetSelected;
        public void SelectTarget(Intent target)
        {
            var e = new ShareTargetSelectedEventArgs(target);
            ShareTargetSelected?.Invoke(this, e);
            // Handled stops the intent from starting here; Android ignores the listener's answer
            // and starts the chosen target anyway.
            if (!e.Handled) Context.StartActivity(target);
        }
        public class ShareTargetSelectedEventArgs : EventArgs
        {
            public ShareTargetSelectedEventArgs(Intent intent) { Intent = intent; }
            public Intent Intent { get; }
            public bool Handled { get; set; }
        }
    }

    /// <summary>A vertical list: the first shown position moves with the scroll calls; <see cref="VisibleItemCount"/> items fit on screen.</summary>
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
        public int VisibleItemCount { get; set; } = 10;
        public int FirstVisible { get; private set; }
        public int ScrollOffset { get; private set; }
        int Count => RecyclerView?.GetAdapter()?.ItemCount ?? 0;
        public void ScrollToPositionWithOffset(int position, int offset) { ScrollOffset = offset; ScrollTo(position); }
        public override void ScrollToPosition(int position) { ScrollOffset = 0; ScrollTo(position); }
        void ScrollTo(int position)
        {
            int old = FirstVisible;
            FirstVisible = Math.Max(0, Math.Min(position, Math.Max(0, Count - VisibleItemCount)));
            // The dy passed on is the change of the first position counted in items, not in pixels
            // as Android reports it.
            RecyclerView?.DispatchScrolled(0, FirstVisible - old);
        }
        public int FindFirstVisibleItemPosition() => Count == 0 ? -1 : Math.Min(FirstVisible, Count - 1);
        public int FindLastVisibleItemPosition() => Count == 0 ? -1 : Math.Min(FirstVisible + VisibleItemCount, Count) - 1;
        public override IParcelable OnSaveInstanceState() { var b = new Bundle(); b.PutInt("first", FirstVisible); b.PutInt("offset", ScrollOffset); return b; }
        public override void OnRestoreInstanceState(IParcelable state)
        {
            if (state is Bundle b) { FirstVisible = b.GetInt("first"); ScrollOffset = b.GetInt("offset"); }
        }
    }

    /// <summary>
    /// Creates and binds a holder for every item of its adapter (its ItemView becomes a child) in a layout pass posted to the
    /// UI thread, as Android lays out after SetAdapter and the adapter's Notify calls; scroll listeners hear of the layout
    /// manager's scrolls.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        Adapter adapter; LayoutManager layout;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        public RecyclerView(Context context) : base(context) { }
        /// <summary>As Android inflates it: a layout's app:layoutManager (a layout manager of this library, by class name) is set up.</summary>
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var name = attrs?.GetAttributeValue(null, "layoutManager");
            // Only a layout manager class in this namespace is found, by the last dot-separated
            // part of the name; Android loads the named class itself, so a manager from elsewhere
            // is silently not set here.
            var type = name == null ? null : typeof(RecyclerView).Assembly.GetType(typeof(RecyclerView).Namespace + "." + name.Substring(name.LastIndexOf('.') + 1));
            if (type != null) SetLayoutManager((LayoutManager)Activator.CreateInstance(type, context));
        }
        /// <summary>
        /// This constructor ignores app:layoutManager, which Android reads in every constructor
        /// that gets attributes.
        /// </summary>
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public IReadOnlyList<ViewHolder> Holders => holders;
        public Adapter GetAdapter() => adapter;
        public void SetAdapter(Adapter a) { adapter?.Views.Remove(this); adapter = a; a?.Views.Add(this); RequestLayoutPass(); }
        public LayoutManager GetLayoutManager() => layout;
        public void SetLayoutManager(LayoutManager lm) { if (layout != null) layout.RecyclerView = null; layout = lm; if (lm != null) lm.RecyclerView = this; }
        /// <summary>
        /// Listeners only ever get OnScrolled; nothing in this stub calls OnScrollStateChanged,
        /// which Android raises as dragging or settling starts and stops.
        /// </summary>
        public void AddOnScrollListener(OnScrollListener l) => scrollListeners.Add(l);
        internal void DispatchScrolled(int dx, int dy) { foreach (var l in scrollListeners.ToArray()) l.OnScrolled(this, dx, dy); }

        bool layoutPending;
        internal void RequestLayoutPass()
        {
            if (layoutPending) return;
            layoutPending = true;
            new Handler(Looper.MainLooper).Post(() => { layoutPending = false; Rebind(); });
        }
        internal void RequestItemPass(int position) { if (!layoutPending) new Handler(Looper.MainLooper).Post(() => { if (!layoutPending) RebindItem(position); }); }
        void Rebind()
        {
            foreach (var h in holders) h.AdapterPosition = -1;
            holders.Clear(); RemoveAllViews();
            for (int i = 0; i < (adapter?.ItemCount ?? 0); i++) { var h = Create(i); holders.Add(h); AddView(h.ItemView); }
        }
        ViewHolder Create(int position)
        {
            int type = adapter.GetItemViewType(position);
            var h = adapter.OnCreateViewHolder(this, type);
            h.ItemViewType = type; h.AdapterPosition = position;
            adapter.OnBindViewHolder(h, position);
            return h;
        }
        void RebindItem(int position)
        {
            if (adapter == null || position < 0 || position >= holders.Count || position >= adapter.ItemCount) { Rebind(); return; }
            var h = holders[position];
            if (h.ItemViewType == adapter.GetItemViewType(position)) { adapter.OnBindViewHolder(h, position); return; }
            h.AdapterPosition = -1;
            var n = holders[position] = Create(position);
            int index = IndexOfChild(h.ItemView); RemoveView(h.ItemView); AddView(n.ItemView, index);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();
            public abstract int ItemCount { get; }
            public virtual int GetItemViewType(int position) => 0;
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public void NotifyDataSetChanged() { foreach (var v in Views.ToArray()) v.RequestLayoutPass(); }
            public void NotifyItemChanged(int position) { foreach (var v in Views.ToArray()) v.RequestItemPass(position); }
        }
        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentException("itemView may not be null"); }
            public View ItemView { get; set; }
            /// <summary>The item's position in the adapter, or -1 (NO_POSITION) while not bound.</summary>
            public int AdapterPosition { get; internal set; } = -1;
            public int ItemViewType { get; internal set; }
        }
        public abstract class LayoutManager : Java.Lang.Object
        {
            public RecyclerView RecyclerView { get; internal set; }
            public virtual void ScrollToPosition(int position) { }
            public virtual IParcelable OnSaveInstanceState() => null;
            public virtual void OnRestoreInstanceState(IParcelable state) { }
        }
        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }
    }
}
