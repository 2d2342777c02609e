// Stand-in for Mono.Android's Android.Views (+ .InputMethods) (not served by any registry): views keep their state and raise real C# events; view groups keep a child list.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum GravityFlags { NoGravity = 0, Left = 3, Top = 48, Right = 5, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17, Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119 }
    [Flags] public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }
    [Flags] public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }
    [Flags] public enum WindowManagerFlags { KeepScreenOn = 128, Fullscreen = 1024, ForceNotFullscreen = 2048 }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { Attributes = attrs; }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Context = Android.App.Application.Context; }

        /// <summary>The layout attributes the view was made from (null when made in code).</summary>
        public IAttributeSet Attributes { get; }
        public Context Context { get; }
        public virtual int Id { get; set; } = NoId;
        public ViewGroup Parent { get; internal set; }
        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;
        public Java.Lang.Object Tag { get; set; }
        readonly Dictionary<int, Java.Lang.Object> tags = new Dictionary<int, Java.Lang.Object>();
        public Java.Lang.Object GetTag(int key) => tags.TryGetValue(key, out var v) ? v : null;
        /// <summary>
        /// Any int key is accepted here; Android throws IllegalArgumentException unless the key is
        /// an application resource id.
        /// </summary>
        public void SetTag(int key, Java.Lang.Object tag) => tags[key] = tag;
        public virtual ViewStates Visibility { get; set; }
        /// <summary>Shown on screen: visible itself and every parent visible.</summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown && Parent.ShowsChild(this));
        public virtual bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool IsFocused { get; private set; }
        public bool HasFocus => IsFocused;
        public float Alpha { get; set; } = 1f;
        public int Width { get; set; }
        public int Height { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int MinimumHeight { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public int BackgroundResource { get; private set; }
        /// <summary>
        /// A new Binder is made on each read, so two reads never compare equal; on Android an
        /// attached view returns its window's single token.
        /// </summary>
        public IBinder WindowToken => Context is Android.App.Activity ? new Binder() : null;
        public int InvalidateCount { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;
        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public virtual void SetBackgroundResource(int resid) { BackgroundResource = resid; Background = resid == 0 ? null : new Drawable { ResourceId = resid }; }
        public void Invalidate() => InvalidateCount++;
        public virtual bool RequestFocus() { if (!Focusable && !FocusableInTouchMode) return false; SetFocus(true); return true; }
        public void ClearFocus() => SetFocus(false);
        /// <summary>
        /// Gaining focus here does not take it from any other view; on Android a view that takes
        /// focus clears it from the view that had it.
        /// </summary>
        internal void SetFocus(bool focused) { if (IsFocused == focused) return; IsFocused = focused; FocusChange?.Invoke(this, new FocusChangeEventArgs(focused)); }

        public bool Post(Action action) { new Handler().Post(action); return true; }
        public bool Post(Java.Lang.IRunnable action) => Post(action.Run);
        public bool PostDelayed(Action action, long delayMillis) => new Handler().PostDelayed(action, delayMillis);
        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) => new Handler().PostDelayed(action, delayMillis);
        /// <summary>
        /// Nothing is removed and the result is always true in this stub; Android takes the
        /// runnable off the pending queue.
        /// </summary>
        public bool RemoveCallbacks(Java.Lang.IRunnable action) => true;

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);
        protected internal virtual View FindViewTraversal(int id) => Id == id ? this : null;
        /// <summary>This view and, for a group, every descendant in layout order.</summary>
        public virtual IEnumerable<View> AllViews() { yield return this; }

        public event EventHandler Click;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        /// <summary>A click as the user would make it: only an enabled view reacts.</summary>
        public virtual bool PerformClick()
        {
            // The enabled check belongs to this stub; Android's performClick calls the listener
            // even on a disabled view, whose disabled state blocks only touch clicks.
            if (!Enabled) return false;
            var handled = Click != null;
            OnClick();
            Click?.Invoke(this, EventArgs.Empty);
            return handled;
        }
        /// <summary>Work a subclass does on a click before the listeners run (e.g. toggling a check box).</summary>
        internal virtual void OnClick() { }
        protected virtual void OnDraw(Canvas canvas) { }
        /// <summary>Draws the view onto a canvas (runs OnDraw, as Android's draw pass does).</summary>
        public void Draw(Canvas canvas) => OnDraw(canvas);

        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
    }

    public abstract class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);
        public virtual void AddView(View child) => AddView(child, -1, child?.LayoutParameters);
        public virtual void AddView(View child, int index) => AddView(child, index, child?.LayoutParameters);
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null) throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (@params != null) child.LayoutParameters = @params;
            child.Parent = this;
            // An index past the end appends here; Android throws IndexOutOfBoundsException for an
            // index greater than the child count.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
        }
        public virtual void RemoveView(View view) { if (view != null && children.Remove(view)) view.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in children.ToList()) RemoveView(c); }
        protected internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in children) { var v = c.FindViewTraversal(id); if (v != null) return v; }
            return null;
        }
        public override IEnumerable<View> AllViews() { yield return this; foreach (var c in children.ToList()) foreach (var v in c.AllViews()) yield return v; }
        /// <summary>Whether the group puts this child on screen (e.g. a closed drawer does not).</summary>
        protected internal virtual bool ShowsChild(View child) => true;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
            public int MarginEnd { get => RightMargin; set => RightMargin = value; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    /// <summary>A placeholder that, on Inflate, puts the inflated layout in its place in the parent.</summary>
    public sealed class ViewStub : View
    {
        public ViewStub(Context context) : base(context) { Visibility = ViewStates.Gone; }
        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs) { Visibility = ViewStates.Gone; }
        public int LayoutResource { get; set; }
        public int InflatedId { get; set; } = NoId;
        public View Inflate()
        {
            var parent = Parent ?? throw new Java.Lang.IllegalStateException("ViewStub must have a non-null ViewGroup viewParent");
            // An unset layout resource is not checked here; Android throws
            // IllegalArgumentException when LayoutResource is 0.
            var view = LayoutInflater.From(Context).Inflate(LayoutResource, parent, false);
            if (InflatedId != NoId) view.Id = InflatedId;
            var index = parent.IndexOfChild(this);
            parent.RemoveView(this);
            parent.AddView(view, index, LayoutParameters ?? view.LayoutParameters);
            return view;
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext) { SetTheme(themeResId); }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    /// <summary>Makes views from layout resources. The host sets <see cref="Factory"/> to build the XML layouts (a &lt;merge&gt; layout adds its
    /// views to the root and returns it); without it a layout is an empty FrameLayout.</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        public static Func<LayoutInflater, int, ViewGroup, View> Factory;
        protected LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public static LayoutInflater FromContext(Context context) => From(context);
        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Factory?.Invoke(this, resource, root) ?? new Android.Widget.FrameLayout(Context);
            if (root != null && attachToRoot) { if (view != root) root.AddView(view); return root; }
            return view;
        }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
    }
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        string Title { get; }
        bool IsChecked { get; }
        bool IsEnabled { get; }
        int IconResId { get; }
        ShowAsAction ShowAsAction { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(int title);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetEnabled(bool enabled);
        void SetShowAsAction(ShowAsAction actionEnum);
        Java.Lang.Object ActionProvider { get; set; }
    }
    /// <summary>A menu: an ordered list of items.</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<IMenuItem> Items = new List<IMenuItem>();
        public Menu(Context context) { Context = context; }
        public Context Context { get; }
        /// <summary>Checking an item unchecks the others (a navigation view's menu).</summary>
        public bool Exclusive { get; set; }
        public virtual IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(this, groupId, itemId, order, title);
            int i = Items.FindIndex(x => x.Order > order);
            if (i < 0) Items.Add(item); else Items.Insert(i, item);
            return item;
        }
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
        public void Clear() => Items.Clear();
    }
    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        readonly Menu menu;
        public MenuItem(Menu menu, int groupId, int itemId, int order, string title) { this.menu = menu; GroupId = groupId; ItemId = itemId; Order = order; Title = title; }
        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public string Title { get; private set; }
        public bool IsChecked { get; private set; }
        public bool IsEnabled { get; private set; } = true;
        public int IconResId { get; private set; }
        public ShowAsAction ShowAsAction { get; private set; }
        public Java.Lang.Object ActionProvider { get; set; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetTitle(int title) { Title = menu.Context?.GetString(title); return this; }
        public IMenuItem SetIcon(int iconRes) { IconResId = iconRes; return this; }
        /// <summary>
        /// Exclusive checking here clears every item in the menu, whatever its group; Android
        /// unchecks only items in the same group.
        /// </summary>
        public IMenuItem SetChecked(bool @checked) { if (@checked && menu.Exclusive) menu.Items.OfType<MenuItem>().ToList().ForEach(i => i.IsChecked = false); IsChecked = @checked; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public void SetShowAsAction(ShowAsAction actionEnum) => ShowAsAction = actionEnum;
        public override string ToString() => Title;
    }
    /// <summary>Fills a menu from a menu resource. The host sets <see cref="Factory"/> to read Resources/menu; without it nothing is added.</summary>
    public class MenuInflater : Java.Lang.Object
    {
        public static Action<MenuInflater, int, IMenu> Factory;
        public MenuInflater(Context context) { Context = context; }
        public Context Context { get; }
        public virtual void Inflate(int menuRes, IMenu menu) => Factory?.Invoke(this, menuRes, menu);
    }

    public class Window : Java.Lang.Object
    {
        public Window(Context context) { Context = context; }
        public Context Context { get; }
        public Color StatusBarColor { get; private set; }
        public WindowManagerFlags Flags { get; private set; }
        public SoftInput SoftInputMode { get; private set; }
        public View DecorView { get; set; }
        public void SetStatusBarColor(Color color) => StatusBarColor = color;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }

    public abstract class ActionMode : Java.Lang.Object
    {
        public abstract void Finish();
        public interface ICallback : IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);
            bool OnCreateActionMode(ActionMode mode, IMenu menu);
            void OnDestroyActionMode(ActionMode mode);
            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum ShowFlags { None = 0, Implicit = 1, Forced = 2 }
    /// <summary>Keeps whether the soft keyboard is up and for which view.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public View ShownFor { get; private set; }
        public bool ShowSoftInput(View view, ShowFlags flags) { ShownFor = view; return true; }
        /// <summary>
        /// The window token is ignored here; Android hides the keyboard only when the token matches
        /// the window that has input.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) { var was = ShownFor != null; ShownFor = null; return was; }
    }
}
