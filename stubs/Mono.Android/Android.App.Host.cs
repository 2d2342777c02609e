// Stand-in for the Android system around an app (what the OS, ActivityThread and the resource system do; no
// library API, so no registry serves it): AndroidHost.Launch starts the app as Android does (Application,
// OnCreate, the MainLauncher activity) on one UI thread, keeps the activity stack, builds views from the
// app's XML layouts and menus, reads Resources/values and Assets/, and pumps the main looper until idle. The app's
// console output goes to Android.Util.Log, as on Android.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class AndroidHost
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static readonly Dictionary<string, Dictionary<string, int>> res = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static Dictionary<string, Type> types;
        static UiContext ui; static SynchronizationContext previous; static TextWriter console;
        static string dir; static Assembly appAssembly; static int nextId = 0x7F7F0000, startId;

        public static bool Running => ui != null;
        public static Application Application { get; private set; }
        /// <summary>The activities, bottom first; the last is the front one.</summary>
        public static IReadOnlyList<Activity> Stack => stack.ToList();
        public static Activity Front => stack.LastOrDefault();
        /// <summary>The app's data folder: $ZENNOREX_DATA_DIR, else the Personal folder (shared preferences live in shared_prefs/ there).</summary>
        public static string DataDir { get { var d = Environment.GetEnvironmentVariable("ZENNOREX_DATA_DIR"); return string.IsNullOrEmpty(d) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : d; } }

        /// <summary>
        /// Starts the app on the calling thread, which becomes the UI thread: reads the resources and assets copied to
        /// <paramref name="appDir"/>, creates the [Application] class and calls OnCreate, then creates and resumes the
        /// MainLauncher activity. Work the app posts runs in <see cref="RunUntilIdle"/>.
        /// </summary>
        public static Activity Launch(string appDir, Assembly app)
        {
            Stop();
            dir = appDir; appAssembly = app; types = null;
            foreach (var name in app.GetReferencedAssemblies()) try { Assembly.Load(name); } catch (IOException) { }
            LoadResources(app);
            AssetManager.Root = Path.Combine(appDir, "Assets");
            // The app's package is installed as its manifest declares it.
            var manifest = XDocument.Load(Path.Combine(appDir, "Properties", "AndroidManifest.xml")).Root;
            var package = (string)manifest.Attribute("package");
            Android.Content.PM.PackageManager.Default.Installed[package] = new Android.Content.PM.PackageInfo
                { PackageName = package, VersionName = (string)manifest.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")) };
            SharedPreferences.Folder = Path.Combine(DataDir, "shared_prefs");
            LayoutInflater.Factory = Inflate;
            MenuInflater.Factory = InflateMenu;
            Android.Webkit.WebView.Loader = LoadPage;
            Looper.MainLooper.Thread = Thread.CurrentThread;
            console = Console.Out; Console.SetOut(new LogWriter());
            previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(ui = new UiContext());
            var appType = app.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false)) ?? typeof(Application);
            Application = (Application)Activator.CreateInstance(appType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { Java.Lang.Object.NewHandle(), JniHandleOwnership.DoNotTransfer }, null);
            Application.SetCurrent(Application);
            Application.OnCreate();
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return Open(main, new Intent(Intent.ActionMain) { Component = new ComponentName(Application, main) }, null);
        }

        /// <summary>Takes every activity and service down, drops queued work and leaves the UI thread.</summary>
        public static void Stop()
        {
            if (!Running) return;
            try
            {
                foreach (var a in stack.AsEnumerable().Reverse().ToList()) TakeDown(a);
                foreach (var s in services.Values.ToList()) s.OnDestroy();
            }
            finally
            {
                stack.Clear(); services.Clear(); Looper.MainLooper.Clear(); Looper.MainLooper.Thread = null;
                SynchronizationContext.SetSynchronizationContext(previous); Console.SetOut(console);
                ui = null; Application = null; Application.SetCurrent(null);
            }
        }

        /// <summary>
        /// Runs the main looper's work on the UI thread until the app is idle: nothing queued, no async method started on
        /// the UI thread still running, and nothing arriving for a short quiet spell. False when the timeout came first.
        /// An exception the app's UI work throws comes out here (the app would crash).
        /// </summary>
        public static bool RunUntilIdle(int timeoutMillis = 30000)
        {
            if (!Running || !Looper.MainLooper.IsCurrentThread) throw new InvalidOperationException("Call RunUntilIdle on the thread that launched the app");
            var clock = Stopwatch.StartNew(); long quietSince = 0;
            while (true)
            {
                if (Looper.MainLooper.RunPending() > 0) { quietSince = clock.ElapsedMilliseconds; continue; }
                long now = clock.ElapsedMilliseconds;
                if (ui.Outstanding == 0 && now - quietSince >= 100) return true;
                if (now >= timeoutMillis) return false;
                Looper.MainLooper.WaitForWork((int)Math.Min(20, timeoutMillis - now));
            }
        }

        /// <summary>The back key: the front activity's OnBackPressed.</summary>
        public static void PressBack() => Front?.OnBackPressed();

        /// <summary>The name of a view id (the app's Resource.Id, else android.R.id), or null.</summary>
        public static string IdName(int id) => names.TryGetValue(id, out var n) && n.StartsWith("id/") ? n.Substring(3)
            : typeof(Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name.ToLowerInvariant();
        /// <summary>The views the activity shows (its content, without the root), in layout order.</summary>
        public static IEnumerable<View> VisibleViews(Activity activity) => activity?.ContentRoot?.AllViews().Skip(1).Where(v => v.IsShown) ?? Enumerable.Empty<View>();

        // ---- activities, services, receivers ----

        internal static void StartRequested(Intent intent, Action<Result, Intent> resultTo)
        {
            var type = Running ? intent.Component?.Type ?? FindType(intent.Component?.ClassName) : null;
            // Only activities are started; an intent whose component resolves to no type, such as
            // an implicit view intent, is dropped silently, where Android resolves it through
            // intent filters or throws ActivityNotFoundException.
            if (type != null && typeof(Activity).IsAssignableFrom(type)) Post(() => Open(type, intent, resultTo));
        }
        static Activity Open(Type type, Intent intent, Action<Result, Intent> resultTo)
        {
            var prev = Front;
            if ((intent.Flags & ActivityFlags.ClearTop) != 0 && stack.FindIndex(x => x.GetType() == type) is int i && i >= 0)
                foreach (var o in stack.Skip(i).Reverse().ToList()) { TakeDown(o); stack.Remove(o); }
            var a = (Activity)Activator.CreateInstance(type, true);
            a.Intent = intent; a.ResultTo = resultTo;
            if (prev?.LifecycleState == 4) prev.PerformPause();
            stack.Add(a);
            a.PerformCreate();
            if (!a.IsFinishing) { a.PerformStart(false); a.PerformPostCreate(); a.PerformResume(); }
            if ((intent.Flags & ActivityFlags.ClearTask) != 0) foreach (var o in stack.Where(x => x != a).Reverse().ToList()) { TakeDown(o); stack.Remove(o); }
            else if (prev != null && stack.Contains(prev) && prev.LifecycleState == 3) prev.PerformStop();
            return a;
        }
        internal static void FinishRequested(Activity a) { if (Running) Post(() => Close(a)); }
        static void Close(Activity a)
        {
            if (!stack.Contains(a)) return;
            bool front = a == Front;
            if (a.LifecycleState == 4) a.PerformPause();
            stack.Remove(a);
            var below = front ? Front : null;
            if (below != null && below.LifecycleState < 3) below.PerformStart(true);
            a.ResultTo?.Invoke(a.ResultCode, a.ResultData);
            if (below != null && below.LifecycleState < 4) below.PerformResume();
            TakeDown(a);
        }
        static void TakeDown(Activity a)
        {
            if (a.LifecycleState == 4) a.PerformPause();
            if (a.LifecycleState == 3) a.PerformStop();
            if (a.LifecycleState > 0) a.PerformDestroy();
        }
        internal static void ServiceRequested(Intent intent, bool start)
        {
            var type = Running ? intent.Component?.Type : null;
            if (type == null || !typeof(Service).IsAssignableFrom(type)) return;
            Post(() =>
            {
                services.TryGetValue(type, out var s);
                if (!start) { if (s != null) { services.Remove(type); s.OnDestroy(); } return; }
                if (s == null) { services[type] = s = (Service)Activator.CreateInstance(type, true); s.OnCreate(); }
                // One start id counter serves every service and is never reset, not even by
                // Launch, whereas Android numbers each service's starts on its own, so the ids a
                // service sees here can skip values.
                s.OnStartCommand(intent, 0, ++startId);
            });
        }
        /// <summary>Delivers a broadcast to the app's receivers named by the intent or filtering its action.</summary>
        internal static void BroadcastSent(Intent intent)
        {
            if (!Running) return;
            foreach (var t in AppTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                && (t == intent.Component?.Type || t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))))
                Post(() => ((BroadcastReceiver)Activator.CreateInstance(t, true)).OnReceive(Application, intent));
        }
        static void Post(Action a) => new Handler(Looper.MainLooper).Post(a);
        static IEnumerable<Type> AppTypes() => appAssembly?.GetTypes() ?? Type.EmptyTypes;

        // ---- resources ----

        static void LoadResources(Assembly app)
        {
            res.Clear(); names.Clear();
            var designer = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedTypes().Length > 0);
            foreach (var kind in designer?.GetNestedTypes() ?? Type.EmptyTypes)
            {
                var n = kind.Name;
                var key = n == "Animation" ? "anim" : n == "Attribute" ? "attr" : n == "Boolean" ? "bool" : n == "Dimension" ? "dimen" : n.ToLowerInvariant();
                var d = res[key] = new Dictionary<string, int>();
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    names[d[f.Name] = (int)f.GetValue(null)] = key + "/" + f.Name;
            }
            var r = Resources.System;
            r.Strings.Clear(); r.Colors.Clear(); r.Bools.Clear(); r.Identifiers.Clear();
            foreach (var kv in names) r.Identifiers[kv.Value] = kv.Key;
            r.Strings[Resource.String.Ok] = "OK"; r.Strings[Resource.String.Cancel] = "Cancel"; r.Strings[Resource.String.Yes] = "Yes"; r.Strings[Resource.String.No] = "No";
            var values = Path.Combine(dir, "Resources", "values");
            foreach (var file in Directory.Exists(values) ? Directory.GetFiles(values, "*.xml") : new string[0])
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    string kind = e.Name.LocalName, v = e.Value.Trim();
                    if (!Lookup(kind, (string)e.Attribute("name"), out var id)) continue;
                    // Only string, bool and color entries are read; other value kinds such as
                    // integer, dimen or string-array are skipped here, while Android loads them
                    // all.
                    if (kind == "string") r.Strings[id] = Unescape(v);
                    else if (kind == "bool") r.Bools[id] = bool.Parse(v);
                    else if (kind == "color") r.Colors[id] = Color(v);
                }
        }
        static bool Lookup(string kind, string name, out int id) { id = 0; return name != null && res.TryGetValue(kind, out var d) && d.TryGetValue(name, out id); }
        static string Unescape(string s)
        {
            if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            return Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
        }
        static int Color(string s)
        {
            s = s.TrimStart('#');
            if (s.Length <= 4) s = string.Concat(s.Select(c => new string(c, 2)));
            return (int)uint.Parse(s.Length == 6 ? "FF" + s : s, NumberStyles.HexNumber);
        }
        /// <summary>A reference such as @string/x, @+id/x, @android:id/x as an id; an id name the designer lacks gets a new id.</summary>
        static int Ref(string value)
        {
            var m = Regex.Match(value ?? "", @"^@\+?(android:)?(\w+)/(\w+)$");
            if (!m.Success) return 0;
            string kind = m.Groups[2].Value, name = m.Groups[3].Value;
            if (m.Groups[1].Success)
                return (int?)typeof(Resource).GetNestedTypes().FirstOrDefault(t => t.Name.Equals(kind, StringComparison.OrdinalIgnoreCase))
                    ?.GetFields().FirstOrDefault(f => f.Name.Equals(name.Replace("_", ""), StringComparison.OrdinalIgnoreCase))?.GetValue(null) ?? 0;
            if (Lookup(kind, name, out var id) || kind != "id") return id;
            if (!res.ContainsKey("id")) res["id"] = new Dictionary<string, int>();
            names[res["id"][name] = ++nextId] = "id/" + name;
            return nextId;
        }
        static string Text(string value) => value == null ? null : value.StartsWith("@") ? Resources.System.GetString(Ref(value)) : Unescape(value);
        static XElement Load(string kind, int id)
        {
            var path = names.TryGetValue(id, out var n) && n.StartsWith(kind + "/") ? Path.Combine(dir, "Resources", kind, n.Substring(kind.Length + 1) + ".xml") : null;
            if (path == null || !File.Exists(path)) throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " (" + (n ?? kind) + "): no file " + path);
            return XDocument.Load(path).Root;
        }

        // ---- layouts and menus ----

        static View Inflate(LayoutInflater inflater, int layout, ViewGroup root)
        {
            if (typeof(Resource.Layout).GetFields().Any(f => (int)f.GetValue(null) == layout))
            {
                var text = new TextView(inflater.Context) { Id = Resource.Id.Text1 };
                // Every framework layout id other than SimpleListItem2 comes out as a single
                // TextView with id Text1, whatever views the real framework layout holds.
                if (layout != Resource.Layout.SimpleListItem2) return text;
                var two = new LinearLayout(inflater.Context) { Orientation = Android.Widget.Orientation.Vertical };
                two.AddView(text); two.AddView(new TextView(inflater.Context) { Id = Resource.Id.Text2 });
                return two;
            }
            var e = Load("layout", layout);
            // Inflated for a root (attached or not), the view gets the root's kind of LayoutParams, as Android does.
            if (e.Name.LocalName != "merge") { var v = Build(inflater.Context, e, null); if (root != null) v.LayoutParameters = Params(root, e); return v; }
            if (root == null) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
            foreach (var c in e.Elements()) Build(inflater.Context, c, root);
            return root;
        }
        static string A(XElement e, string name) => e.Attributes().FirstOrDefault(a => a.Name.LocalName == name && !a.IsNamespaceDeclaration)?.Value;
        static View Build(Context context, XElement e, ViewGroup parent)
        {
            View v;
            if (e.Name.LocalName == "fragment")
            {
                // As the inflater does: the named fragment is created and added to the activity at once; its view goes into a holder here.
                var type = FindType(A(e, "name") ?? A(e, "class")) ?? throw new InflateException("Binary XML file: Error inflating class fragment " + A(e, "name"));
                v = new FrameLayout(context) { Id = Ref(A(e, "id")) };
                ((Activity)context).FragmentManager.AddFromLayout((Fragment)Activator.CreateInstance(type), (ViewGroup)v);
            }
            else if (e.Name.LocalName == "include")
            {
                var inner = Load("layout", Ref(A(e, "layout")));
                if (inner.Name.LocalName == "merge") { foreach (var c in inner.Elements()) Build(context, c, parent); return parent; }
                v = Build(context, inner, null);
                Apply(v, e.Attributes().Where(a => a.Name.LocalName == "id" || a.Name.LocalName == "visibility"));
            }
            else
            {
                var type = ViewType(e.Name.LocalName) ?? throw new InflateException("Binary XML file: Error inflating class " + e.Name.LocalName);
                var attrs = new AttributeSet();
                foreach (var a in e.Attributes().Where(a => !a.IsNamespaceDeclaration)) attrs.Items.Add(new KeyValuePair<string, string>(a.Name.LocalName, a.Value));
                var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
                try { v = (View)(ctor != null ? ctor.Invoke(new object[] { context, attrs }) : Activator.CreateInstance(type, context)); }
                catch (TargetInvocationException x) { ExceptionDispatchInfo.Capture(x.InnerException).Throw(); throw; }
                Apply(v, e.Attributes());
                if (v is ViewGroup g) foreach (var c in e.Elements()) Build(context, c, g);
            }
            // For an include, e is the include tag itself, so its layout_width and layout_height
            // set the size; where the tag leaves them out, Size gives MatchParent rather than the
            // included root's own sizes, which Android would keep.
            parent?.AddView(v, Params(parent, e));
            return v;
        }
        static void Apply(View v, IEnumerable<XAttribute> attrs)
        {
            foreach (var a in attrs.Where(a => !a.IsNamespaceDeclaration))
                switch (a.Name.LocalName)
                {
                    case "id": v.Id = Ref(a.Value); break;
                    case "text": if (v is TextView t) t.Text = Text(a.Value); break;
                    case "hint": if (v is TextView h) h.Hint = Text(a.Value); break;
                    case "visibility": v.Visibility = a.Value == "gone" ? ViewStates.Gone : a.Value == "invisible" ? ViewStates.Invisible : ViewStates.Visible; break;
                    case "enabled": v.Enabled = bool.Parse(a.Value); break;
                    case "checked": if (v is CompoundButton b) b.Checked = bool.Parse(a.Value); break;
                    case "orientation": if (v is LinearLayout l) l.Orientation = a.Value == "vertical" ? Android.Widget.Orientation.Vertical : Android.Widget.Orientation.Horizontal; break;
                    case "src": case "srcCompat": if (v is ImageView i) i.SetImageResource(Ref(a.Value)); break;
                    case "menu": v.GetType().GetMethod("InflateMenu", new[] { typeof(int) })?.Invoke(v, new object[] { Ref(a.Value) }); break;
                }
        }
        /// <summary>The parent's own LayoutParams kind (FrameLayout.LayoutParams, ...) with the element's width and height.</summary>
        static ViewGroup.LayoutParams Params(ViewGroup parent, XElement e)
        {
            // Any number is multiplied by the display density whatever its unit, so 10px and 10sp
            // scale like 10dp, unlike Android; a value with no leading number, such as @dimen/x or
            // match_parent, gives MatchParent rather than the resolved dimension.
            int Size(string s) => s == "wrap_content" ? ViewGroup.LayoutParams.WrapContent
                : float.TryParse(Regex.Match(s ?? "", @"^[\d.]+").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? (int)(n * Resources.System.DisplayMetrics.Density) : ViewGroup.LayoutParams.MatchParent;
            for (var t = parent.GetType(); t != null; t = t.BaseType)
                if (t.GetNestedType("LayoutParams")?.GetConstructor(new[] { typeof(int), typeof(int) }) is ConstructorInfo c)
                    return (ViewGroup.LayoutParams)c.Invoke(new object[] { Size(A(e, "layout_width")), Size(A(e, "layout_height")) });
            return null;
        }
        /// <summary>A framework view by simple name (Android.Widget, .Views, .Webkit), else a type by full name, any case.</summary>
        static Type ViewType(string tag)
        {
            if (!tag.Contains(".")) return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => typeof(View).Assembly.GetType(ns + tag)).FirstOrDefault(t => t != null);
            return FindType(tag);
        }
        static Type FindType(string name)
        {
            if (name == null) return null;
            for (int pass = 0; pass < 2; pass++)
            {
                if (types == null || pass == 1)
                {
                    types = new Dictionary<string, Type>();
                    foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        Type[] all;
                        try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException x) { all = x.Types.Where(t => t != null).ToArray(); }
                        foreach (var t in all) if (t.FullName != null && !types.ContainsKey(t.FullName.ToLowerInvariant())) types[t.FullName.ToLowerInvariant()] = t;
                    }
                }
                if (types.TryGetValue(name.ToLowerInvariant(), out var found)) return found;
            }
            return null;
        }
        static void InflateMenu(MenuInflater inflater, int menuRes, IMenu menu)
        {
            // Descendants also takes items inside a nested submenu or group, so they all land flat
            // in this one menu with group 0, where Android builds a SubMenu and keeps the group
            // ids.
            foreach (var e in Load("menu", menuRes).Descendants().Where(x => x.Name.LocalName == "item"))
            {
                var item = menu.Add(0, Ref(A(e, "id")), int.TryParse(A(e, "orderInCategory"), out var order) ? order : 0, Text(A(e, "title")));
                if (A(e, "icon") != null) item.SetIcon(Ref(A(e, "icon")));
                if (A(e, "checked") == "true") item.SetChecked(true);
                if (A(e, "enabled") == "false") item.SetEnabled(false);
                var show = A(e, "showAsAction") ?? "";
                item.SetShowAsAction((show.Contains("ifRoom") ? ShowAsAction.IfRoom : 0) | (show.Contains("always") ? ShowAsAction.Always : 0) | (show.Contains("withText") ? ShowAsAction.WithText : 0));
                if (FindType(A(e, "actionProviderClass")) is Type provider) item.ActionProvider = (Java.Lang.Object)Activator.CreateInstance(provider, inflater.Context);
            }
        }

        /// <summary>WebView.LoadUrl as Android does it, on the UI thread: OnPageStarted, the page fetched over HTTP (the
        /// CookieManager's cookies), each redirect offered to ShouldOverrideUrlLoading and started anew, OnPageFinished. A URL
        /// of another scheme (an app's own redirect) is reported to the client, not fetched.</summary>
        static async void LoadPage(Android.Webkit.WebView view, string url, IDictionary<string, string> headers)
        {
            string title = null;
            for (int hop = 0; hop < 20; hop++)
            {
                view.WebViewClient?.OnPageStarted(view, url, null);
                if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || !uri.Scheme.StartsWith("http")) break;
                // A network failure is swallowed and the page is still reported as loaded, whereas
                // Android's WebView reports such a failure through the client's OnReceivedError.
                try
                {
                    using (var http = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false, CookieContainer = Android.Webkit.CookieManager.Instance.Cookies }))
                    using (var rq = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, uri))
                    {
                        foreach (var h in hop == 0 && headers != null ? headers : new Dictionary<string, string>()) rq.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        var response = await http.SendAsync(rq);
                        if ((int)response.StatusCode / 100 == 3 && response.Headers.Location != null)
                        {
                            url = new Uri(uri, response.Headers.Location).AbsoluteUri;
                            if (view.WebViewClient?.ShouldOverrideUrlLoading(view, url) == true) return;
                            continue;
                        }
                        title = Regex.Match(await response.Content.ReadAsStringAsync(), "<title>([^<]*)</title>", RegexOptions.IgnoreCase).Groups[1].Value;
                    }
                }
                catch (System.Net.Http.HttpRequestException) { }
                break;
            }
            view.PageLoaded(url, string.IsNullOrEmpty(title) ? null : title);
        }

        /// <summary>What the app writes to the console goes to the log (tag mono-stdout), as on Android.</summary>
        sealed class LogWriter : TextWriter
        {
            readonly System.Text.StringBuilder line = new System.Text.StringBuilder();
            public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
            public override void Write(char c) { lock (line) { if (c != '\n') { line.Append(c); return; } Log.Info("mono-stdout", line.ToString().TrimEnd('\r')); line.Clear(); } }
        }

        /// <summary>The UI thread's context: posts go to the main looper; async methods started here are counted until they end.</summary>
        sealed class UiContext : SynchronizationContext
        {
            int outstanding;
            public int Outstanding => Volatile.Read(ref outstanding);
            public override void Post(SendOrPostCallback d, object state) => AndroidHost.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Looper.MainLooper.IsCurrentThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Exception error = null;
                    AndroidHost.Post(() => { try { d(state); } catch (Exception x) { error = x; } finally { done.Set(); } });
                    done.Wait();
                    if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
                }
            }
            public override void OperationStarted() => Interlocked.Increment(ref outstanding);
            public override void OperationCompleted() => Interlocked.Decrement(ref outstanding);
            public override SynchronizationContext CreateCopy() => this;
        }
    }

}

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException { public InflateException(string message) : base(message) { } }
}
