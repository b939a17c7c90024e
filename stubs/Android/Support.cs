// Stand-in for the Android support libraries (v4 fragments and ViewPager, v7 appcompat and
// recyclerview, design TabLayout): fragments are attached on the main thread, pages and rows made at once.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Device;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using Java.Lang;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        FragmentManager childFragmentManager;
        internal string Tag;
        internal int ContainerId;

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public Resources Resources => Activity.Resources;

        public Bundle Arguments { get; set; }

        public bool UserVisibleHint { get; set; } = true;

        public bool RetainInstance { get; set; }

        public bool HasOptionsMenu { get; set; }

        public FragmentManager ChildFragmentManager => childFragmentManager ??= new FragmentManager(Activity);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity host;
        readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity host) => this.host = host;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);

        internal Android.Views.View Attach(Fragment fragment, ViewGroup container, string tag)
        {
            fragment.Activity = host;
            fragment.Tag = tag;
            fragment.ContainerId = container.Id;
            fragments.Add(fragment);
            // Only OnAttach, OnCreate and OnCreateView run, one after another. Android also moves
            // the fragment on through the activity-created, start and resume steps.
            fragment.OnAttach(host);
            fragment.OnCreate(null);
            return fragment.OnCreateView(LayoutInflater.From(host), container, null);
        }

        internal void Replace(int containerViewId, Fragment fragment)
        {
            // An id that has no view throws ArgumentException here, while Android throws
            // IllegalArgumentException.
            var container = host.FindViewById<ViewGroup>(containerViewId) ?? throw new ArgumentException($"No view found for id 0x{containerViewId:x}");
            fragments.RemoveAll(f => f.ContainerId == containerViewId);
            container.Views.Clear();
            var view = Attach(fragment, container, null);
            if (view != null)
            {
                container.Views.Add(view);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(int Id, Fragment Fragment)> replaces = new List<(int, Fragment)>();

        internal FragmentTransaction(FragmentManager manager) => this.manager = manager;

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            replaces.Add((containerViewId, fragment));
            return this;
        }

        // As on Android, the transaction runs later on the main thread.
        public int Commit()
        {
            DeviceLoop.Post(() => replaces.ForEach(r => manager.Replace(r.Id, r.Fragment)), 0);
            // This always returns 0. Android returns the back stack entry's id, or a negative
            // number when the transaction was not added to the back stack.
            return 0;
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager supportFragmentManager;

        public FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager(this);
    }

    public abstract class FragmentPagerAdapter : V4.View.PagerAdapter
    {
        internal readonly FragmentManager Manager;

        public FragmentPagerAdapter(FragmentManager fm) => Manager = fm;

        public abstract Fragment GetItem(int position);
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public virtual ICharSequence GetPageTitleFormatted(int position) => null;
    }

    // Setting the adapter makes every page's fragment at once, tagged as FragmentPagerAdapter tags them.
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        readonly List<Fragment> pages = new List<Fragment>();
        internal TabLayout Tabs;

        /// <summary>
        /// This value is only stored. Every page is made anyway, while Android keeps just the pages
        /// within this limit of the current one.
        /// </summary>
        public int OffscreenPageLimit { get; set; }

        public int CurrentItem { get; private set; }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                Views.Clear();
                pages.Clear();
                var pager = value as FragmentPagerAdapter;
                for (int i = 0; pager != null && i < pager.Count; i++)
                {
                    var fragment = pager.GetItem(i);
                    fragment.UserVisibleHint = i == CurrentItem;
                    pages.Add(fragment);
                    Views.Add(pager.Manager.Attach(fragment, this, $"android:switcher:{Id}:{i}") ?? new ViewGroup());
                }
            }
        }

        internal override IEnumerable<Android.Views.View> Shown => Views.Skip(CurrentItem).Take(1);

        internal override string State => $" page={CurrentItem}" + base.State;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // Out-of-range items are ignored here, while Android clamps them to the first or last
            // page. smoothScroll is never used.
            if (item == CurrentItem || item < 0 || item >= pages.Count)
            {
                return;
            }
            pages[CurrentItem].UserVisibleHint = false;
            pages[item].UserVisibleHint = true;
            CurrentItem = item;
            if (Tabs != null && Tabs.Selected != item)
            {
                Tabs.Select(item);
            }
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : V4.App.FragmentActivity
    {
    }
}

namespace Android.Support.V7.Widget
{
    // Setting the adapter, or NotifyDataSetChanged, creates and binds a row for every item.
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;

        public bool HasFixedSize { get; set; }

        /// <summary>
        /// The layout manager is ignored and rows are made without one, while Android lays out
        /// nothing until one is set.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout)
        {
        }

        public void SetAdapter(Adapter adapter)
        {
            // A null adapter throws here, while Android accepts null to clear the list.
            this.adapter = adapter;
            adapter.Owner = this;
            Bind();
        }

        void Bind()
        {
            Views.Clear();
            for (int i = 0; i < adapter.ItemCount; i++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                holder.AdapterPosition = i;
                adapter.OnBindViewHolder(holder, i);
                Views.Add(holder.ItemView);
            }
        }

        internal override Action Pick(int n)
        {
            var row = Views[n];
            return () => row.PerformClick();
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner;

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) => 0;

            public void NotifyDataSetChanged() => Owner?.Bind();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            public ViewHolder(Android.Views.View itemView) => ItemView = itemView;

            public Android.Views.View ItemView { get; }

            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }
}

namespace Android.Support.Design.Widget
{
    // Tabs are the pager's page titles; selecting one tells the listener and turns the pager.
    public class TabLayout : Android.Views.View
    {
        public const int ModeScrollable = 0;
        public const int ModeFixed = 1;
        public const int GravityCenter = 1;

        readonly List<Tab> tabs = new List<Tab>();
        V4.View.ViewPager pager;
        IOnTabSelectedListener listener;
        internal int Selected = -1;

        public int TabMode { get; set; }

        public int TabGravity { get; set; }

        internal override string State => " " + string.Join(" | ", tabs.Select(t => (t.Position == Selected ? "*" : "") + t.Text)) + base.State;

        public void SetupWithViewPager(V4.View.ViewPager viewPager)
        {
            pager = viewPager;
            viewPager.Tabs = this;
            tabs.Clear();
            // A pager without an adapter throws here, while Android just leaves the layout with no
            // tabs.
            for (int i = 0; i < viewPager.Adapter.Count; i++)
            {
                tabs.Add(new Tab { Position = i, Text = viewPager.Adapter.GetPageTitleFormatted(i)?.ToString() });
            }
            Selected = tabs.Count > 0 ? viewPager.CurrentItem : -1;
        }

        public void SetOnTabSelectedListener(IOnTabSelectedListener listener) => this.listener = listener;

        internal void Select(int position)
        {
            if (position == Selected)
            {
                listener?.OnTabReselected(tabs[position]);
                return;
            }
            var old = Selected;
            Selected = position;
            if (old >= 0)
            {
                listener?.OnTabUnselected(tabs[old]);
            }
            listener?.OnTabSelected(tabs[position]);
            pager?.SetCurrentItem(position, true);
        }

        internal override Action Pick(int n)
        {
            _ = tabs[n];
            return () => Select(n);
        }

        public class Tab : Java.Lang.Object
        {
            public int Position { get; internal set; }

            public string Text { get; internal set; }
        }

        public interface IOnTabSelectedListener
        {
            void OnTabReselected(Tab tab);

            void OnTabSelected(Tab tab);

            void OnTabUnselected(Tab tab);
        }
    }
}
