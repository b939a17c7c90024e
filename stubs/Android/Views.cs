// Stand-in for Mono.Android's Android.Views, Android.Views.InputMethods and Android.Widget: views that
// keep their state (nothing is drawn), and the inflater that builds them from the app's layout files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Device;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        Right = 5
    }

    public enum FocusSearchDirection
    {
        Right = 66
    }

    [Flags]
    public enum WindowManagerFlags
    {
        TranslucentStatus = 0x04000000,
        DrawsSystemBarBackgrounds = unchecked((int)0x80000000)
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            // These metrics are fixed and never read from a real screen.
            outMetrics.WidthPixels = 1080;
            outMetrics.HeightPixels = 1920;
            outMetrics.DensityDpi = DisplayMetricsDensity.Xxhigh;
            outMetrics.Density = 3;
        }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay => new Display();
    }

    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }

        public Color StatusBarColor { get; private set; }

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

        public void SetStatusBarColor(Color color) => StatusBarColor = color;
    }

    public class View : Java.Lang.Object
    {
        static readonly Binder Token = new Binder();
        internal string Kind;
        int? background;

        public Context Context { get; internal set; }

        public int Id { get; set; }

        public int MeasuredWidth { get; private set; }

        /// <summary>
        /// Every view shares one token that is never null, while Android gives null for a view that
        /// is not attached to a window.
        /// </summary>
        public IBinder WindowToken => Token;

        public event EventHandler Click;

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        // The views the screen shows under this one, and what it prints of this one.
        internal virtual IEnumerable<View> Shown => Enumerable.Empty<View>();

        internal virtual string State => background == null ? "" : $" bg=#{background & 0xFFFFFF:X6}";

        internal virtual Action Pick(int n) => throw new ArgumentException((Kind ?? GetType().Name) + " has no items");

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public void SetBackgroundColor(Color color) => background = color.ToArgb();

        public bool PostDelayed(Action action, long delayMillis)
        {
            DeviceLoop.Post(action, delayMillis);
            return true;
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        /// <summary>
        /// The height is dropped and only MeasuredWidth is kept, while Android stores both.
        /// </summary>
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) => MeasuredWidth = measuredWidth;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Views = new List<View>();

        internal override View Find(int id) => base.Find(id) ?? Views.Select(v => v.Find(id)).FirstOrDefault(v => v != null);

        internal override IEnumerable<View> Shown => Views;
    }

    // One view a tag: plain names from Android.Widget / Android.Views, dotted names by full type name.
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";
        readonly Context context;

        LayoutInflater(Context context) => this.context = context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var file = Path.Combine(DeviceLoop.Folder, "Resources", "layout", Resources.Name("Layout", resource) + ".axml");
            var view = Create(XElement.Load(file));
            // Here a null root with attachToRoot true throws on the Add below, while Android just
            // returns the inflated view when root is null.
            if (!attachToRoot)
            {
                return view;
            }
            root.Views.Add(view);
            return root;
        }

        View Create(XElement e)
        {
            // An unknown tag becomes a plain ViewGroup here, while Android throws InflateException
            // for a class it cannot find.
            var type = DeviceLoop.ViewType(e.Name.LocalName) ?? typeof(ViewGroup);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            var view = (View)(ctor != null ? ctor.Invoke(new object[] { context, null }) : Activator.CreateInstance(type));
            view.Context = context;
            view.Kind = e.Name.LocalName.Split('.').Last();
            view.Id = Resources.Id("Id", Ref((string)e.Attribute(Ns + "id")));
            // Only id, text, hint and src are read from the layout. Every other attribute is
            // ignored.
            if (view is TextView text)
            {
                text.Text = Resources.Text((string)e.Attribute(Ns + "text"));
                text.Hint = Resources.Text((string)e.Attribute(Ns + "hint"));
            }
            if (view is ImageView image)
            {
                image.SetImageResource(Resources.Id("Drawable", Ref((string)e.Attribute(Ns + "src"))));
            }
            if (view is ViewGroup group)
            {
                group.Views.AddRange(e.Elements().Select(Create));
            }
            return view;
        }

        static string Ref(string value) => value?.Substring(value.IndexOf('/') + 1) ?? "";
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Done = 6
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short,
        Long
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text) => this.text = text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        /// <summary>
        /// The text is printed at once, not shown later on the main thread as on Android.
        /// </summary>
        public void Show() => DeviceLoop.Print("toast: " + text);
    }

    public class TextView : View
    {
        string text = "";
        IOnEditorActionListener editorListener;

        public string Text
        {
            get => text;
            set
            {
                text = value ?? "";
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public string Hint { get; set; }

        public GravityFlags Gravity { get; set; }

        public int CurrentTextColor { get; private set; }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        internal override string State =>
            (this is EditText && text == "" && Hint != null ? $" [{Hint}]" : $" \"{text.Replace("\r", "").Replace("\n", "\\n")}\"")
            + (CurrentTextColor == 0 ? "" : $" color=#{CurrentTextColor & 0xFFFFFF:X6}") + base.State;

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorListener = l;

        public virtual void OnEditorAction(ImeAction actionCode) => editorListener?.OnEditorAction(this, actionCode, null);

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e);
        }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public class ImageView : View
    {
        int image;

        public ImageView(Context context) => Context = context;

        public ImageView(Context context, IAttributeSet attrs) : this(context)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        internal override string State => (image == 0 ? "" : " @drawable/" + (Resources.Name("Drawable", image) ?? image.ToString())) + base.State;

        public void SetImageResource(int resId) => image = resId;
    }

    public class LinearLayout : ViewGroup
    {
    }

    public class HorizontalScrollView : ViewGroup
    {
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public class ArrayAdapter : Java.Lang.Object
    {
        internal Context Context;
        internal int Resource;
        internal IEnumerable Items;
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            Context = context;
            Resource = textViewResourceId;
            Items = objects;
        }
    }

    // Setting the adapter makes one row view an item (the adapter's layout, a TextView holding the item).
    public class AdapterView : ViewGroup
    {
        ArrayAdapter adapter;

        public ArrayAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                Views.Clear();
                // A null adapter throws here, while Android's ListView and Spinner accept null.
                foreach (var item in value.Items)
                {
                    var row = (TextView)LayoutInflater.From(value.Context).Inflate(value.Resource, this, false);
                    row.Text = item.ToString();
                    Views.Add(row);
                }
                OnAdapterSet();
            }
        }

        internal virtual void OnAdapterSet()
        {
        }

        public class ItemClickEventArgs : EventArgs
        {
            public int Position { get; internal set; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public int Position { get; internal set; }
        }
    }

    public class ListView : AdapterView
    {
        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal override Action Pick(int n)
        {
            _ = Views[n];
            return () => ItemClick?.Invoke(this, new ItemClickEventArgs { Position = n });
        }
    }

    public class Spinner : AdapterView
    {
        public int SelectedItemPosition { get; private set; } = -1;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// The first row is chosen without raising ItemSelected, while Android also reports that
        /// first selection to the listener once the spinner is laid out.
        /// </summary>
        internal override void OnAdapterSet() => SelectedItemPosition = Views.Count > 0 ? 0 : -1;

        internal override IEnumerable<View> Shown => Enumerable.Empty<View>();

        internal override string State =>
            " " + string.Join(" | ", Views.Select((v, i) => (i == SelectedItemPosition ? "*" : "") + ((TextView)v).Text)) + base.State;

        internal override Action Pick(int n)
        {
            _ = Views[n];
            return () =>
            {
                // ItemSelected is raised even when n is already selected, while Android reports
                // only a change of selection.
                SelectedItemPosition = n;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs { Position = n });
            };
        }
    }
}
