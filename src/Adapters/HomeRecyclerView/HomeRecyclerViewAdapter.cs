using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FenneVio.Droid.Adapters.AdapterItems;

namespace FenneVio.Droid.Adapters.HomeRecyclerView
{
    /// <summary>
    /// Rows of the news and announcement lists, or of the share ledger (Portfolio), whose header
    /// rows stand out by their background.
    /// </summary>
    public class HomeRecyclerViewAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;

        readonly Context context;
        readonly List<HomeAdapterItem> items;
        readonly LayoutTypes layoutType;

        public HomeRecyclerViewAdapter(Context context, List<HomeAdapterItem> items, LayoutTypes layoutType)
        {
            this.context = context;
            this.items = items;
            this.layoutType = layoutType;
        }

        public override int ItemCount => items.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layout = layoutType == LayoutTypes.Portfolio ? Resource.Layout.CardexRow : Resource.Layout.HomeRow;
            var holder = new RowHolder(LayoutInflater.From(context).Inflate(layout, parent, false));
            holder.ItemView.Click += (s, e) => ItemClick?.Invoke(this, holder.AdapterPosition);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = items[position];
            var view = holder.ItemView;
            view.FindViewById<TextView>(Resource.Id.txtHeading).Text = item.Heading;
            view.FindViewById<TextView>(Resource.Id.txtSubHeading).Text = item.SubHeading;
            view.FindViewById<TextView>(Resource.Id.txtBottomLeftHeading).Text = item.BottomLeftHeading;
            if (layoutType != LayoutTypes.Portfolio)
            {
                view.FindViewById<ImageView>(Resource.Id.imgIcon).SetImageResource(item.ImageId3);
                return;
            }
            view.FindViewById<TextView>(Resource.Id.txtTopLeftHeading).Text = item.TopLeftHeading;
            view.FindViewById<TextView>(Resource.Id.txtHeading2).Text = item.Heading2;
            view.FindViewById<TextView>(Resource.Id.txtSubHeading2).Text = item.SubHeading2;
            view.FindViewById<TextView>(Resource.Id.txtTopLeftHeading2).Text = item.TopLeftHeading2;
            view.FindViewById<TextView>(Resource.Id.txtBottomLeftHeading2).Text = item.BottomLeftHeading2;
            view.SetBackgroundColor(item.IsHeader ? Color.LightGray : Color.White);
        }

        class RowHolder : RecyclerView.ViewHolder
        {
            public RowHolder(View itemView) : base(itemView)
            {
            }
        }
    }
}
