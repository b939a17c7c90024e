using Android.Graphics;

namespace FenneVio.Droid.Helpers
{
    /// <summary>
    /// The company's fixed values; the rest of its settings come from its server.
    /// </summary>
    public class CompanySettings
    {
        public int AppId => 1;
        public Color CompanyColor => new Color(13, 71, 161);
        public int CompanyLogo => Resource.Drawable.logo;
        /// <summary>
        /// The market index shown beside the company's share.
        /// </summary>
        public long IdxCode => 32097828799138957;
    }
}
