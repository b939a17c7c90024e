/*
 * Names four item layout kinds, numbered 0 to 3 in declared order.
 */
namespace FenneVio.Droid.Adapters.HomeRecyclerView
{
    public enum LayoutTypes
    {
        Announcements,
        News,
        Cardex,
        Portfolio
    }
}
