using Android.Support.V7.Widget;

namespace FenneVio.Droid.Adapters.HomeRecyclerView
{
    public class HomeRecyclerViewScroller : RecyclerView.OnScrollListener
    {
        public LinearLayoutManager LayoutManager;

        public HomeRecyclerViewScroller(LinearLayoutManager layoutManager)
        {
            LayoutManager = layoutManager;
        }
    }
}
