namespace FenneVio.Droid.Core
{
    public static class GlobalAppInfo
    {
        public static string ApplicationName => "سهامیار نمونه";
        public static string DbFileName => "FenneVio.db3";
    }
}
