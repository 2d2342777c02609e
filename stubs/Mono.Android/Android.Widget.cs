// Stand-in for Mono.Android's Android.Widget (not served by any registry): widgets keep their state (text, checked, selection, progress) and raise real C# events; lists and spinners show their adapter's views.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        Java.Lang.ICharSequence text = new Java.Lang.String("");
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text { get => text.ToString(); set => TextFormatted = new Java.Lang.String(value ?? ""); }
        /// <summary>Setting the text runs the watchers as Android does: BeforeTextChanged, TextChanged, AfterTextChanged.</summary>
        public Java.Lang.ICharSequence TextFormatted
        {
            get => text;
            set
            {
                var old = text; var n = value ?? new Java.Lang.String("");
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length(), n.Length()));
                text = n;
                OnTextChanged(n, 0, old.Length(), n.Length());
                TextChanged?.Invoke(this, new TextChangedEventArgs(n, 0, old.Length(), n.Length()));
                // For non-editable text the watchers get a fresh copy here, so appending to it
                // leaves the view unchanged; on Android AfterTextChanged receives the view's own
                // editable text.
                var editable = n as IEditable ?? new SpannedString(n);
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            }
        }
        public void SetText(int resid) => Text = Context.GetString(resid);
        public int Length() => text.Length();
        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public Color CurrentTextColor { get; private set; } = Color.Black;
        public void SetTextColor(Color color) => CurrentTextColor = color;
        public ColorStateList LinkTextColors { get; private set; }
        public void SetLinkTextColor(ColorStateList colors) => LinkTextColors = colors;
        /// <summary>Text size in pixels.</summary>
        public virtual float TextSize { get; set; } = 28f;
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);
        public Typeface Typeface { get; set; }
        public string Hint { get; set; }
        public string Error { get; set; }
        public InputTypes InputType { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
        public bool AllCaps { get; private set; }
        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;
        public bool CursorVisible { get; private set; } = true;
        public void SetCursorVisible(bool visible) => CursorVisible = visible;
        public bool TextIsSelectable { get; private set; }
        public void SetTextIsSelectable(bool selectable) => TextIsSelectable = selectable;
        public override string ToString() => GetType().Name + " \"" + Text + "\"";
    }
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Focusable = FocusableInTouchMode = true; }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        public void SetSelection(int index) => SetSelection(index, index);
        public void SetSelection(int start, int stop)
        {
            if (start < 0 || stop > Length() || start > stop) throw new Java.Lang.IllegalArgumentException("index " + stop + " out of bounds for length " + Length());
            SelectionStart = start; SelectionEnd = stop;
        }
    }
    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public IListAdapter Adapter { get; set; }
        public int Threshold { get; set; } = 2;
    }
    public abstract class CompoundButton : Button
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; OnCheckedChanged(); CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        internal virtual void OnCheckedChanged() { }
        public virtual void Toggle() => Checked = !Checked;
        internal override void OnClick() => Toggle();
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
    }
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>A checked radio button stays checked when clicked.</summary>
        public override void Toggle() { if (!Checked) Checked = true; }
        internal override void OnCheckedChanged() { if (Checked) (Parent as RadioGroup)?.ChildChecked(this); }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Drawable Drawable { get; private set; }
        /// <summary>The resource last set with SetImageResource (0 when the image came from elsewhere).</summary>
        public int ImageResourceId { get; private set; }
        public ColorFilter ColorFilter { get; private set; }
        public ScaleType CurrentScaleType { get; private set; } = ScaleType.FitCenter;
        public virtual void SetImageResource(int resId) { ImageResourceId = resId; Drawable = resId == 0 ? null : new Drawable { ResourceId = resId }; }
        public virtual void SetImageDrawable(Drawable drawable) { ImageResourceId = drawable?.ResourceId ?? 0; Drawable = drawable; }
        public void SetColorFilter(Color color) => ColorFilter = new ColorFilter(color);
        public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
        public void SetScaleType(ScaleType scaleType) => CurrentScaleType = scaleType;
        public sealed class ScaleType : Java.Lang.Enum
        {
            readonly string name;
            ScaleType(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
            public static readonly ScaleType Center = new ScaleType("CENTER"), CenterCrop = new ScaleType("CENTER_CROP"), CenterInside = new ScaleType("CENTER_INSIDE"),
                FitCenter = new ScaleType("FIT_CENTER"), FitEnd = new ScaleType("FIT_END"), FitStart = new ScaleType("FIT_START"), FitXy = new ScaleType("FIT_XY"), Matrix = new ScaleType("MATRIX");
            public override string Name() => name;
            public override string ToString() => name;
        }
    }
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        int progress;
        /// <summary>
        /// Lowering Max here leaves a larger Progress as it is until Progress is set again; Android
        /// clamps the progress when the maximum drops below it.
        /// </summary>
        public int Max { get; set; } = 100;
        public int Progress { get => progress; set => progress = Math.Max(0, Math.Min(Max, value)); }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
    }
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
    }
    public class RelativeLayout : ViewGroup
    {
        public const int True = -1;
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            /// <summary>Rules by verb: the anchor view id, or True.</summary>
            public readonly Dictionary<LayoutRules, int> Rules = new Dictionary<LayoutRules, int>();
            public void AddRule(LayoutRules verb) => Rules[verb] = True;
            public void AddRule(LayoutRules verb, int subject) => Rules[verb] = subject;
        }
    }
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        /// <summary>
        /// The offsets are stored as given; Android clamps a scroll view's position to the size of
        /// its content.
        /// </summary>
        public void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
    }
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int CheckedRadioButtonId { get; private set; } = NoId;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        /// <summary>
        /// An id with no RadioButton under the group throws NullReferenceException here; Android
        /// still records the id as checked and checks no button.
        /// </summary>
        public void Check(int id) { if (id == NoId) ClearCheck(); else (FindViewById(id) as RadioButton).Checked = true; }
        public void ClearCheck() { foreach (var r in AllViews().OfType<RadioButton>()) r.Checked = false; SetCheckedId(NoId); }
        internal void ChildChecked(RadioButton button)
        {
            // Radio buttons at any depth below the group are unchecked; Android's RadioGroup
            // manages only its direct RadioButton children.
            foreach (var r in AllViews().OfType<RadioButton>()) if (r != button) r.Checked = false;
            SetCheckedId(button.Id);
        }
        void SetCheckedId(int id) { if (CheckedRadioButtonId == id) return; CheckedRadioButtonId = id; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id)); }
        public override void AddView(View child, int index, ViewGroup.LayoutParams @params) { base.AddView(child, index, @params); if (child is RadioButton r && r.Checked) ChildChecked(r); }
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; } public int CheckedId { get; } }
    }

    /// <summary>A date picker; month is 0-based as in Java.</summary>
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { var n = System.DateTime.Now; UpdateDate(n.Year, n.Month - 1, n.Day); }
        public DatePicker(Context context, IAttributeSet attrs) : this(context) { }
        protected DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        IOnDateChangedListener listener;
        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }
        /// <summary>
        /// Neither bound is applied by UpdateDate or DateTime here; Android clamps the picker's
        /// date into the min and max range.
        /// </summary>
        public long MinDate { get; set; } = long.MinValue;
        public long MaxDate { get; set; } = long.MaxValue;
        public System.DateTime DateTime { get => new System.DateTime(Year, Month + 1, DayOfMonth); set => UpdateDate(value.Year, value.Month - 1, value.Day); }
        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener) { Year = year; Month = monthOfYear; DayOfMonth = dayOfMonth; listener = onDateChangedListener; }
        /// <summary>Sets the date (rolling over as Java's Calendar does) and tells the listener when it changed.</summary>
        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            var d = new System.DateTime(year, 1, 1).AddMonths(month).AddDays(dayOfMonth - 1);
            if (d.Year == Year && d.Month - 1 == Month && d.Day == DayOfMonth) return;
            Year = d.Year; Month = d.Month - 1; DayOfMonth = d.Day;
            listener?.OnDateChanged(this, Year, Month, DayOfMonth);
        }
        public interface IOnDateChangedListener : IJavaObject { void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth); }
    }

    /// <summary>A toast as the app made it; shown ones are kept in order.</summary>
    public class Toast : Java.Lang.Object
    {
        public static readonly List<Toast> Shown = new List<Toast>();
        public Toast(Context context) { Context = context; }
        public Context Context { get; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);
        public virtual void Show() { lock (Shown) Shown.Add(this); }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }
    public interface IListAdapter : IAdapter { bool AreAllItemsEnabled(); bool IsEnabled(int position); }
    public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<Android.Database.DataSetObserver> observers = new List<Android.Database.DataSetObserver>();
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual int GetItemViewType(int position) => 0;
        public virtual int ViewTypeCount => 1;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public void RegisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Add(observer);
        public void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Remove(observer);
        public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToList()) o.OnChanged(); }
    }
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object ?? Box(this[position]);
        static Java.Lang.Object Box(T v) => v == null ? null : v is string s ? (Java.Lang.Object)s : new Boxed(v);
        /// <summary>A managed item wrapped as a Java object.</summary>
        sealed class Boxed : Java.Lang.Object { readonly object value; public Boxed(object value) { this.value = value; } public override string ToString() => value?.ToString(); }
    }
    /// <summary>Shows each item's text in a TextView made from the given layout.</summary>
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly List<T> items;
        readonly int resource;
        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<T>()) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, (IList<T>)objects) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { Context = context; resource = textViewResourceId; items = new List<T>(objects ?? new List<T>()); }
        public Context Context { get; }
        public int DropDownViewResource { get; private set; }
        public void SetDropDownViewResource(int resource) => DropDownViewResource = resource;
        public override int Count => items.Count;
        public override T this[int position] => items[position];
        public override long GetItemId(int position) => position;
        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }
        public void AddAll(ICollection<T> collection) { items.AddRange(collection); NotifyDataSetChanged(); }
        public void Clear() { items.Clear(); NotifyDataSetChanged(); }
        public override View GetView(int position, View convertView, ViewGroup parent) => Bind(position, convertView, parent, resource);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Bind(position, convertView, parent, DropDownViewResource != 0 ? DropDownViewResource : resource);
        View Bind(int position, View convertView, ViewGroup parent, int layout)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(layout, parent, false);
            // Falls back to the first TextView inside the layout, or adds a new one; Android's
            // ArrayAdapter throws IllegalStateException when no field id is given and the layout's
            // root is not a TextView.
            var text = view as TextView ?? view.AllViews().OfType<TextView>().FirstOrDefault();
            if (text == null) { text = new TextView(Context); (view as ViewGroup)?.AddView(text); view = view is ViewGroup ? view : text; }
            text.Text = items[position]?.ToString();
            return view;
        }
    }

    /// <summary>Keeps its adapter and selection; raises ItemSelected / ItemClick. In a layout pass posted to the UI thread (after the adapter is
    /// set or changes) it shows its adapter's views: a list every item's, a spinner the selected item's.</summary>
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        public int SelectedItemPosition { get; private set; } = InvalidPosition;
        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 || SelectedItemPosition >= Count ? null : RawAdapter.GetItem(SelectedItemPosition);
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<ItemClickEventArgs> ItemClick;
        /// <summary>Selects a position. A list reports a change at once; a spinner in its next layout pass, and only when the selection differs
        /// from the one it last reported (a new adapter reports again), as Android's checkSelectionChanged.</summary>
        public virtual void SetSelection(int position)
        {
            if (position >= Count) position = Count - 1;
            if (position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            if (SelectsFirst) RequestLayoutPass(); else Report();
        }
        internal int reported = InvalidPosition;
        void Report()
        {
            if (reported == SelectedItemPosition) return;
            reported = SelectedItemPosition;
            if (reported >= 0) ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, reported, RawAdapter.GetItemId(reported)));
        }
        public void SetSelection(int position, bool animate) => SetSelection(position);
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }
        internal void AdapterChanged() { if (SelectedItemPosition >= Count || (SelectedItemPosition < 0 && Count > 0 && SelectsFirst)) SetSelection(Count > 0 ? 0 : InvalidPosition); RequestLayoutPass(); }
        bool layoutPending;
        void RequestLayoutPass()
        {
            if (layoutPending) return;
            layoutPending = true;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                layoutPending = false; RemoveAllViews();
                // A view is built for every item, with no convert view to reuse; Android's
                // ListView creates only the visible rows and recycles them.
                for (int i = 0; i < Count; i++) if (!SelectsFirst || i == SelectedItemPosition) AddView(RawAdapter.GetView(i, null, this));
                if (SelectsFirst) Report();
            });
        }
        internal virtual bool SelectsFirst => false;
        public class ItemSelectedEventArgs : EventArgs { public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; } }
        public class ItemClickEventArgs : EventArgs { public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; } }
    }
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T adapter; readonly Observer observer;
        protected AdapterView(Context context) : base(context) { observer = new Observer(this); }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { observer = new Observer(this); }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { observer = new Observer(this); }
        protected override IAdapter RawAdapter => adapter;
        public virtual T Adapter
        {
            get => adapter;
            set { adapter?.UnregisterDataSetObserver(observer); adapter = value; adapter?.RegisterDataSetObserver(observer); reported = InvalidPosition; AdapterChanged(); }
        }
        sealed class Observer : Android.Database.DataSetObserver { readonly AdapterView v; public Observer(AdapterView v) { this.v = v; } public override void OnChanged() => v.AdapterChanged(); }
    }
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal override bool SelectsFirst => true;
    }
    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        /// <summary>
        /// Only OnChanged exists in this stub; Android's DataSetObserver also has OnInvalidated.
        /// </summary>
        public virtual void OnChanged() { }
    }
}
