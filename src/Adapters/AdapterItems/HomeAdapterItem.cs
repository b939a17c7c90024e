namespace FenneVio.Droid.Adapters.AdapterItems
{
    /// <summary>
    /// One row of the home lists: its texts by place in the row, its image and the row it shows.
    /// </summary>
    public class HomeAdapterItem
    {
        public string Id { get; set; }
        public string Heading { get; set; }
        public string SubHeading { get; set; }
        public string TopLeftHeading { get; set; }
        public string BottomLeftHeading { get; set; }
        public string Heading2 { get; set; }
        public string SubHeading2 { get; set; }
        public string TopLeftHeading2 { get; set; }
        public string BottomLeftHeading2 { get; set; }
        public int ImageId3 { get; set; }
        public object Data { get; set; }
        public bool IsHeader { get; set; }
    }
}
