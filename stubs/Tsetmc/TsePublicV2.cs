// Stand-in for the TSETMC market-data web-service proxy: answers each call with the rows of
// TsetmcData.xml (a DataSet with its schema) for the flow, instrument or index asked for.
using System;
using System.Data;
using System.IO;

namespace FenneVio.Droid.com.tsetmc.service
{
    public class TsePublicV2
    {
        public DataSet TradeLastDay(string UserName, string Password, byte Flow)
        {
            return Select("TradeLastDay", $"Flow = {Flow}");
        }

        public DataSet BestLimitOneIns(string UserName, string Password, long InsCode)
        {
            return Select("BestLimit", $"InsCode = {InsCode}");
        }

        public DataSet IndexB1LastDayOneInst(string UserName, string Password, long IdxCode, int Flow)
        {
            return Select("IndexB1", $"idxCode = {IdxCode}");
        }

        static DataSet Select(string table, string criterion)
        {
            var all = new DataSet();
            all.ReadXml(Path.Combine(AppContext.BaseDirectory, "TsetmcData.xml"));
            var source = all.Tables[table];
            var rows = source.Clone();
            foreach (var row in source.Select(criterion))
            {
                rows.ImportRow(row);
            }
            var result = new DataSet();
            result.Tables.Add(rows);
            return result;
        }
    }
}
