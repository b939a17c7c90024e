using System.Collections.Generic;
using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.Result
{
    public class TotalCardexResult
    {
        public List<LocalTotalCardex> Data { get; set; }
    }
}
