// Stand-in for Mono.Android's Android.App (not served by any registry): activities and fragments run their lifecycle as the host (AndroidHost) drives it; dialogs, services, alarms and notifications keep plain state the host can read and drive.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class ApplicationAttribute : Attribute { public string Label { get; set; } public string Icon { get; set; } public string Theme { get; set; } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { public bool Enabled { get; set; } public bool Exported { get; set; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Application : ContextWrapper
    {
        static Application current;
        /// <summary>The application context: the app's Application once made, else a plain one.</summary>
        public static Context Context => current ?? (current = new Application());
        public Application() { Adopt(); }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Adopt(); }
        void Adopt() { if (current == null || current.GetType() == typeof(Application)) current = this; }
        internal static void SetCurrent(Application app) => current = app;
        public override Context ApplicationContext => this;
        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }
        public readonly List<IActivityLifecycleCallbacks> ActivityLifecycleCallbacks = new List<IActivityLifecycleCallbacks>();
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => ActivityLifecycleCallbacks.Add(callback);
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => ActivityLifecycleCallbacks.Remove(callback);
        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public class Activity : ContextThemeWrapper
    {
        Window window;
        FragmentManager fragmentManager;
        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Intent Intent { get; set; } = new Intent();
        public Application Application => Android.App.Application.Context as Application;
        public override Context ApplicationContext => Android.App.Application.Context;
        /// <summary>The root all content goes into (id android.R.id.content).</summary>
        public Android.Widget.FrameLayout ContentRoot { get; private set; }
        /// <summary>The layout resource last given to SetContentView (0 when a view was given).</summary>
        public int ContentLayoutId { get; private set; }
        public Window Window => window ?? (window = new Window(this));
        public FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this, null));
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public string Title { get; set; }
        public Java.Lang.ICharSequence TitleFormatted { get => Title == null ? null : new Java.Lang.String(Title); set => Title = value?.ToString(); }
        public virtual void SetTitle(int titleId) => Title = GetString(titleId);
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; internal set; }
        public int OptionsMenuInvalidations { get; private set; }
        /// <summary>
        /// Only counts the calls; Android would run OnCreateOptionsMenu and OnPrepareOptionsMenu
        /// again to rebuild the menu.
        /// </summary>
        public void InvalidateOptionsMenu() => OptionsMenuInvalidations++;
        public Tuple<int, int> PendingTransition { get; private set; }
        public void OverridePendingTransition(int enterAnim, int exitAnim) => PendingTransition = Tuple.Create(enterAnim, exitAnim);
        public Result ResultCode { get; private set; } = Result.Canceled;
        public Intent ResultData { get; private set; }
        public void SetResult(Result resultCode) => SetResult(resultCode, null);
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        /// <summary>Request codes of the activities this one started for a result (by the intent it started them with).</summary>
        public readonly Dictionary<Intent, int> ResultRequests = new Dictionary<Intent, int>();
        /// <summary>Permission requests the activity made (request code, permissions), for the host to answer.</summary>
        public readonly List<KeyValuePair<int, string[]>> PermissionRequests = new List<KeyValuePair<int, string[]>>();
        /// <summary>Permissions the user has granted (shared by the whole app).</summary>
        public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();

        /// <summary>Where the host has moved the activity: 0 not created or destroyed, 1 in OnCreate, 2 created, 3 started, 4 resumed.</summary>
        public int LifecycleState { get; private set; }
        /// <summary>Hands the result to whoever started this activity for a result (set by the host).</summary>
        internal Action<Result, Intent> ResultTo;
        void Tell(Action<Application.IActivityLifecycleCallbacks> a) { if (Application != null) foreach (var c in Application.ActivityLifecycleCallbacks.ToList()) a(c); }
        void Move(int state) { LifecycleState = state; DispatchFragments(state); }
        /// <summary>Host hook: brings the activity's fragments to its state (a subclass adds its own managers).</summary>
        protected virtual void DispatchFragments(int state) => fragmentManager?.MoveAll(state);
        /// <summary>
        /// OnCreate always gets a null bundle here, so no saved instance state is restored as
        /// Android does when it recreates an activity.
        /// </summary>
        internal void PerformCreate() { LifecycleState = 1; OnCreate(null); Tell(c => c.OnActivityCreated(this, null)); Move(2); }
        internal void PerformStart(bool restart) { if (restart) OnRestart(); OnStart(); Tell(c => c.OnActivityStarted(this)); Move(3); }
        internal void PerformPostCreate() => OnPostCreate(null);
        internal void PerformResume() { OnResume(); Tell(c => c.OnActivityResumed(this)); Move(4); }
        internal void PerformPause() { Move(3); OnPause(); Tell(c => c.OnActivityPaused(this)); }
        internal void PerformStop() { Move(2); OnStop(); Tell(c => c.OnActivityStopped(this)); }
        internal void PerformDestroy() { Move(0); OnDestroy(); IsDestroyed = true; Tell(c => c.OnActivityDestroyed(this)); }

        public virtual void SetContentView(int layoutResID)
        {
            ContentLayoutId = layoutResID;
            var view = LayoutInflater.Inflate(layoutResID, null, false);
            SetContentRoot(view);
        }
        public virtual void SetContentView(View view) { ContentLayoutId = 0; SetContentRoot(view); }
        void SetContentRoot(View view)
        {
            ContentRoot = new Android.Widget.FrameLayout(this) { Id = Android.Resource.Id.Content };
            if (view != null) ContentRoot.AddView(view);
            Window.DecorView = ContentRoot;
        }
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public virtual View FindViewById(int id) => ContentRoot?.FindViewById(id);

        public override void StartActivity(Intent intent) => base.StartActivity(intent);
        public virtual void StartActivityForResult(Intent intent, int requestCode) { ResultRequests[intent] = requestCode; Start(intent, (r, d) => OnActivityResult(requestCode, r, d)); }
        /// <summary>Marks the activity finishing; the host takes it down on the UI thread (and hands its result back).</summary>
        public virtual void Finish() { if (!IsFinishing) { IsFinishing = true; AndroidHost.FinishRequested(this); } }
        public virtual void OnBackPressed() { if (FragmentManager.BackStackEntryCount > 0) FragmentManager.PopBackStack(); else Finish(); }
        /// <summary>Runs on the UI thread: now when called there, else queued on the main looper.</summary>
        public void RunOnUiThread(Action action) { if (Looper.MainLooper.IsCurrentThread) action(); else new Handler(Looper.MainLooper).Post(action); }
        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);
        /// <summary>The user is asked and grants the permissions (they join GrantedPermissions); the answer arrives on the UI thread.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            PermissionRequests.Add(new KeyValuePair<int, string[]>(requestCode, permissions));
            // Every requested permission is granted without asking and each result is Granted; on
            // Android the user sees a system prompt and may deny.
            new Handler(Looper.MainLooper).Post(() => { GrantedPermissions.UnionWith(permissions); OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()); });
        }
        /// <summary>
        /// Always false here; Android returns true once the user has denied the permission without
        /// asking not to be asked again.
        /// </summary>
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;
        /// <summary>
        /// Only permissions granted through RequestPermissions count, so a normal permission
        /// declared in the manifest reads as Denied here, while Android grants those at install.
        /// </summary>
        public Permission CheckSelfPermission(string permission) => GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        /// <summary>Host hook: the options menu the action bar shows: the activity's items, then those of its shown fragments with a menu.</summary>
        public IMenu BuildOptionsMenu()
        {
            var menu = new Menu(this);
            OnCreateOptionsMenu(menu);
            foreach (var f in MenuFragments()) f.OnCreateOptionsMenu(menu, MenuInflater);
            OnPrepareOptionsMenu(menu);
            return menu;
        }
        /// <summary>Host hook: a tap on an options item goes to the activity, then to its fragments, until one handles it.</summary>
        public bool PerformOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item) || MenuFragments().Any(f => f.OnOptionsItemSelected(item));
        IEnumerable<Fragment> MenuFragments() => fragmentManager?.Added.Where(f => f.HasOptionsMenu && !f.IsHidden && f.State >= 2).ToList() ?? new List<Fragment>();
        public virtual void OnLowMemory() { }
    }

    public class Fragment : Java.Lang.Object
    {
        internal FragmentManager childManager;
        /// <summary>0 not created, 1 created, 2 view and activity created, 3 started, 4 resumed.</summary>
        internal int State;
        /// <summary>The holder a layout's &lt;fragment&gt; tag left for the fragment's view (null for fragments added in code).</summary>
        internal ViewGroup LayoutHolder;
        public Fragment() { }
        public Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Activity Activity { get; internal set; }
        public Context Context => Activity;
        public Bundle Arguments { get; set; }
        /// <summary>The manager the fragment was added with.</summary>
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager => childManager ?? (childManager = new FragmentManager(Activity, this));
        public Fragment ParentFragment { get; internal set; }
        /// <summary>
        /// With no activity this falls back to the application context's resources, so GetString
        /// still works; Android's Fragment throws IllegalStateException when it is not attached.
        /// </summary>
        public Android.Content.Res.Resources Resources => (Activity ?? Android.App.Application.Context).Resources;
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public bool IsAdded => FragmentManager != null && Activity != null;
        public bool IsHidden { get; internal set; }
        public bool IsVisible => IsAdded && !IsHidden && View != null;
        public bool IsRemoving { get; internal set; }
        public bool IsResumed { get; internal set; }
        public bool RetainInstance { get; set; }
        public bool HasOptionsMenu { get; private set; }
        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        /// <summary>Permission requests the fragment made (request code, permissions), for the host to answer.</summary>
        public readonly List<KeyValuePair<int, string[]>> PermissionRequests = new List<KeyValuePair<int, string[]>>();
        public readonly Dictionary<Intent, int> ResultRequests = new Dictionary<Intent, int>();
        /// <summary>
        /// Only records the request and does not call OnRequestPermissionsResult, leaving the
        /// answer to the host, while Android prompts the user and delivers the result to the
        /// fragment itself.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode) => PermissionRequests.Add(new KeyValuePair<int, string[]>(requestCode, permissions));
        public bool ShouldShowRequestPermissionRationale(string permission) => Activity?.ShouldShowRequestPermissionRationale(permission) ?? false;
        /// <summary>
        /// With no activity, this and StartActivityForResult start through the application context,
        /// where Android's Fragment throws IllegalStateException because it is not attached.
        /// </summary>
        public virtual void StartActivity(Intent intent) => (Activity ?? Android.App.Application.Context).StartActivity(intent);
        public virtual void StartActivityForResult(Intent intent, int requestCode) { ResultRequests[intent] = requestCode; (Activity ?? Android.App.Application.Context).Start(intent, (r, d) => OnActivityResult(requestCode, r, d)); }

        public virtual void OnAttach(Activity activity) { }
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
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnLowMemory() { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
    }

    /// <summary>The fragments of an activity (or of a parent fragment): committed transactions change the added list and the back stack,
    /// and each added fragment follows its host's lifecycle (an added one is brought to the host's state, a removed one taken down).</summary>
    public class FragmentManager : Java.Lang.Object
    {
        public FragmentManager(Activity activity, Fragment parent) { Activity = activity; Parent = parent; }
        public Activity Activity { get; internal set; }
        public Fragment Parent { get; }
        public readonly List<Fragment> Added = new List<Fragment>();
        public readonly List<FragmentTransaction> BackStack = new List<FragmentTransaction>();
        public IList<Fragment> Fragments => Added.ToList();
        public int BackStackEntryCount => BackStack.Count;
        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag && tag != null);
        public T FindFragmentByTag<T>(string tag) where T : Fragment => FindFragmentByTag(tag) as T;
        public Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.Id == id);
        public T FindFragmentById<T>(int id) where T : Fragment => FindFragmentById(id) as T;
        public virtual void PopBackStack()
        {
            if (BackStack.Count == 0) return;
            var t = BackStack[BackStack.Count - 1]; BackStack.RemoveAt(BackStack.Count - 1);
            for (int i = t.Ops.Count - 1; i >= 0; i--) Apply(t.Ops[i].Reverse());
        }
        int HostState => Parent != null ? Parent.State : Activity?.LifecycleState ?? 0;
        /// <summary>An op of a transaction; one kept on the back stack (kept) removes a fragment only down to created, as Android does.</summary>
        internal void Apply(FragmentTransaction.Op op, bool kept = false)
        {
            var f = op.Fragment;
            switch (op.Kind)
            {
                case "add": f.FragmentManager = this; f.Activity = Activity; f.ParentFragment = Parent; f.Id = op.ContainerId; f.Tag = op.Tag ?? f.Tag; f.IsHidden = false; f.IsRemoving = false; if (!Added.Contains(f)) Added.Add(f); Move(f, HostState); break;
                case "remove": f.IsRemoving = true; Added.Remove(f); Move(f, kept ? 1 : 0); f.FragmentManager = null; break;
                default: f.IsHidden = op.Kind == "hide"; if (f.View != null) f.View.Visibility = f.IsHidden ? ViewStates.Gone : ViewStates.Visible; f.OnHiddenChanged(f.IsHidden); break;
            }
        }
        /// <summary>A layout's &lt;fragment&gt; tag: the fragment is added at once, its view going into the holder put in the tag's place.</summary>
        internal void AddFromLayout(Fragment f, ViewGroup holder) { f.LayoutHolder = holder; Apply(new FragmentTransaction.Op { Kind = "add", ContainerId = holder.Id, Fragment = f }); }
        internal void MoveAll(int state)
        {
            foreach (var f in Added.ToList()) Move(f, state);
            // The fragments that back-stacked transactions removed stay created until their host goes.
            if (state == 0) foreach (var f in BackStack.SelectMany(t => t.Ops).Where(o => o.Kind == "remove" && !Added.Contains(o.Fragment)).Select(o => o.Fragment).Distinct().ToList()) Move(f, 0);
        }
        /// <summary>Runs the fragment's lifecycle calls up or down to the state (as Android's moveToState); child fragments follow.</summary>
        void Move(Fragment f, int to)
        {
            int from = f.State;
            if (from > to) f.childManager?.MoveAll(to);
            while (f.State < to) switch (++f.State)
            {
                case 1: f.OnAttach(Activity); f.OnAttach((Context)Activity); f.OnCreate(null); break;
                case 2:
                    var d = f as DialogFragment;
                    if (d != null) d.Dialog = d.OnCreateDialog(null);
                    var host = f.Id == 0 || d != null ? null : Parent != null ? Parent.View : Activity?.ContentRoot;
                    var container = f.LayoutHolder ?? host?.FindViewById(f.Id) as ViewGroup;
                    if (host != null && container == null) throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.Id.ToString("x") + " for fragment " + f.GetType().Name);
                    f.View = f.OnCreateView(Activity.LayoutInflater, container, null);
                    if (f.View != null)
                    {
                        if (d?.Dialog != null) d.Dialog.SetContentView(f.View); else container?.AddView(f.View);
                        if (f.IsHidden) f.View.Visibility = ViewStates.Gone;
                        f.OnViewCreated(f.View, null);
                    }
                    f.OnActivityCreated(null); break;
                case 3: f.OnStart(); (f as DialogFragment)?.Dialog?.Show(); break;
                case 4: f.OnResume(); f.IsResumed = true; break;
            }
            while (f.State > to) switch (f.State--)
            {
                case 4: f.IsResumed = false; f.OnPause(); break;
                case 3: f.OnStop(); break;
                case 2: (f as DialogFragment)?.Dialog?.Dismiss(); f.OnDestroyView(); f.View?.Parent?.RemoveView(f.View); f.View = null; break;
                case 1: f.OnDestroy(); f.OnDetach(); f.Activity = null; break;
            }
            if (to > from) f.childManager?.MoveAll(to);
        }
    }
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        public readonly List<Op> Ops = new List<Op>();
        public FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public string BackStackName { get; private set; }
        public bool AddedToBackStack { get; private set; }
        public bool Committed { get; private set; }
        public sealed class Op
        {
            public string Kind; public int ContainerId; public Fragment Fragment; public string Tag;
            public Op Reverse() => new Op { Kind = Kind == "add" ? "remove" : Kind == "remove" ? "add" : Kind == "show" ? "hide" : "show", ContainerId = ContainerId, Fragment = Fragment, Tag = Tag };
        }
        FragmentTransaction Do(string kind, int containerId, Fragment f, string tag) { Ops.Add(new Op { Kind = kind, ContainerId = containerId, Fragment = f, Tag = tag }); return this; }
        public FragmentTransaction Add(Fragment fragment, string tag) => Do("add", 0, fragment, tag);
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do("add", containerViewId, fragment, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do("add", containerViewId, fragment, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            foreach (var old in manager.Added.Where(f => f.Id == containerViewId && f != fragment).ToList()) Do("remove", containerViewId, old, old.Tag);
            return Do("add", containerViewId, fragment, tag);
        }
        public FragmentTransaction Remove(Fragment fragment) => Do("remove", fragment.Id, fragment, fragment.Tag);
        public FragmentTransaction Show(Fragment fragment) => Do("show", fragment.Id, fragment, fragment.Tag);
        public FragmentTransaction Hide(Fragment fragment) => Do("hide", fragment.Id, fragment, fragment.Tag);
        public FragmentTransaction AddToBackStack(string name) { AddedToBackStack = true; BackStackName = name; return this; }
        public FragmentTransaction DisallowAddToBackStack() { AddedToBackStack = false; return this; }
        /// <summary>
        /// Every op runs before Commit returns, so code after Commit already sees the fragments
        /// added or removed; Android's Commit only schedules the transaction on the main thread,
        /// and only CommitNow runs it at once.
        /// </summary>
        public virtual int Commit()
        {
            if (Committed) throw new Java.Lang.IllegalStateException("commit already called");
            Committed = true;
            // Replace decides what it removes at commit time, as Android does.
            foreach (var op in Ops) manager.Apply(op, AddedToBackStack);
            if (AddedToBackStack) manager.BackStack.Add(this);
            return AddedToBackStack ? manager.BackStack.Count - 1 : -1;
        }
    }

    public enum DialogFragmentStyle { Normal = 0, NoTitle = 1, NoFrame = 2, NoInput = 3 }
    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener
    {
        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Dialog Dialog { get; protected internal set; }
        public DialogFragmentStyle Style { get; private set; }
        public int ThemeResId { get; private set; }
        public void SetStyle(DialogFragmentStyle style, int theme) { Style = style; ThemeResId = theme; }
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, ThemeResId);
        public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            if (FragmentManager != null && FragmentManager.Added.Contains(this)) FragmentManager.BeginTransaction().Remove(this).Commit();
        }
        /// <summary>
        /// Empty here, and the fragment does not subscribe to its dialog's dismissal, so dismissing
        /// the Dialog alone leaves the fragment added; Android's DialogFragment hears its dialog's
        /// dismissal and removes itself.
        /// </summary>
        public virtual void OnDismiss(IDialogInterface dialog) { }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        /// <summary>Every dialog shown so far, in order (the host reads and presses them).</summary>
        public static readonly List<Dialog> Shown = new List<Dialog>();
        public Dialog(Context context) { Context = context; }
        public Dialog(Context context, int themeResId) : this(context) { ThemeResId = themeResId; }
        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context Context { get; }
        public int ThemeResId { get; }
        public string Title { get; private set; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public View ContentView { get; private set; }
        public Window Window => window ?? (window = new Window(Context));
        Window window;
        public event EventHandler DismissEvent;
        public virtual void SetTitle(string title) => Title = title;
        public virtual void SetTitle(int titleId) => Title = Context?.GetString(titleId);
        public virtual void SetCancelable(bool flag) => Cancelable = flag;
        public void SetContentView(View view) => ContentView = view;
        /// <summary>
        /// Showing only marks the dialog and appends it to Shown; nothing is drawn, whereas Android
        /// puts up a window.
        /// </summary>
        public virtual void Show() { if (IsShowing) return; IsShowing = true; lock (Shown) Shown.Add(this); }
        public virtual void Dismiss() { if (!IsShowing) return; IsShowing = false; DismissEvent?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Only dismisses, since there is no cancel listener to notify; Android's Cancel calls the
        /// cancel listener before dismissing.
        /// </summary>
        public virtual void Cancel() => Dismiss();
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1, ButtonNegative = -2;
        protected internal AlertDialog(Context context) : base(context) { }
        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { }
        public string Message { get; private set; }
        /// <summary>The buttons by which (ButtonPositive, ButtonNegative): text and click handler.</summary>
        public readonly Dictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Buttons = new Dictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();
        public virtual void SetMessage(string message) => Message = message;
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => Buttons[whichButton] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler);
        /// <summary>Presses a button as the user would: runs its handler, then the dialog goes away.</summary>
        public void Press(int whichButton)
        {
            if (!Buttons.TryGetValue(whichButton, out var b)) throw new InvalidOperationException("The dialog has no button " + whichButton);
            b.Value?.Invoke(this, new DialogClickEventArgs(whichButton));
            Dismiss();
        }
        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { Context = context; dialog = new AlertDialog(context); }
            public Builder(Context context, int themeResId) { Context = context; dialog = new AlertDialog(context, themeResId); }
            public Context Context { get; }
            string Str(int id) => Context.GetString(id);
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetTitle(int titleId) { dialog.SetTitle(Str(titleId)); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetMessage(int messageId) { dialog.SetMessage(Str(messageId)); return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(ButtonPositive, text, handler); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Str(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(ButtonNegative, text, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Str(textId), handler);
            /// <summary>
            /// Returns the one dialog the builder made, so calling Create or Show twice gives the
            /// same instance; Android's builder makes a new dialog on each Create.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
    }

    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
    public abstract class Service : ContextWrapper
    {
        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Application Application => Android.App.Application.Context as Application;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
    }

    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }
    /// <summary>Keeps the set alarms (type, trigger time, operation); the host fires them with PendingIntent.Send.</summary>
    public class AlarmManager : Java.Lang.Object
    {
        public sealed class Alarm { public AlarmType Type; public long TriggerAtMillis; public PendingIntent Operation; }
        public readonly List<Alarm> Alarms = new List<Alarm>();
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) { Cancel(operation); Alarms.Add(new Alarm { Type = type, TriggerAtMillis = triggerAtMillis, Operation = operation }); }
        public void Cancel(PendingIntent operation) => Alarms.RemoveAll(a => a.Operation.Equals(operation));
    }
    [Flags] public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x8000000, Immutable = 0x4000000 }
    /// <summary>An intent to be started later as an activity, service or broadcast; two are equal when kind, request code and the intent's action/component match (as Android's filterEquals).</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        public enum Kinds { Activity, Service, Broadcast }
        PendingIntent(Kinds kind, Context context, int requestCode, Intent intent, PendingIntentFlags flags) { Kind = kind; Context = context; RequestCode = requestCode; Intent = intent; Flags = flags; }
        public Kinds Kind { get; }
        public Context Context { get; }
        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }
        /// <summary>
        /// The flags are only stored: NoCreate still returns a new PendingIntent, where Android
        /// returns null when no matching one exists, and UpdateCurrent or CancelCurrent change
        /// nothing here.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kinds.Activity, context, requestCode, intent, flags);
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kinds.Service, context, requestCode, intent, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kinds.Broadcast, context, requestCode, intent, flags);
        /// <summary>Performs the intent. A broadcast is handed to <see cref="Context.SendBroadcast"/> (the host delivers it to receivers).</summary>
        public void Send()
        {
            var c = Context ?? Android.App.Application.Context;
            switch (Kind) { case Kinds.Activity: c.StartActivity(Intent); break; case Kinds.Service: c.StartService(Intent); break; default: c.SendBroadcast(Intent); break; }
        }
        /// <summary>
        /// Only the action and the component's class name of the intents are compared, so intents
        /// that differ in data, type or categories count as equal here, which Android's
        /// filterEquals would keep apart.
        /// </summary>
        public override bool Equals(object obj) => obj is PendingIntent p && p.Kind == Kind && p.RequestCode == RequestCode && p.Intent?.Action == Intent?.Action && p.Intent?.Component?.ClassName == Intent?.Component?.ClassName;
        public override int GetHashCode() => (int)Kind ^ RequestCode ^ (Intent?.Component?.ClassName?.GetHashCode() ?? 0);
    }
    /// <summary>A notification as the app built it.</summary>
    public class Notification : Java.Lang.Object
    {
        public string ContentTitle { get; set; }
        public string ContentText { get; set; }
        public string TickerText { get; set; }
        public int SmallIcon { get; set; }
        public long When { get; set; }
        public bool ShowWhen { get; set; } = true;
        public bool AutoCancel { get; set; }
        public int Defaults { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public string ChannelId { get; set; }
    }
    /// <summary>Keeps the notifications posted (by id) until they are cancelled.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        public readonly Dictionary<int, Notification> Active = new Dictionary<int, Notification>();
        /// <summary>
        /// Only stores the notification by id, replacing any with the same id; nothing appears in a
        /// status bar as it would on Android.
        /// </summary>
        public void Notify(int id, Notification notification) => Active[id] = notification;
        public void Cancel(int id) => Active.Remove(id);
    }
}
