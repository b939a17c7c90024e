using System.Collections.Generic;
using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.Result
{
    public class NoticesResult
    {
        public List<LocalNotice> Data { get; set; }
    }
}
