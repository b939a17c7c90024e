using System.Collections.Generic;
using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.Result
{
    public class NewsResult
    {
        public List<LocalNews> Data { get; set; }
    }
}
