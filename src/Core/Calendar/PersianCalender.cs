using System;
using System.Globalization;

namespace FenneVio.Droid.Core.Calendar
{
    /// <summary>
    /// Dates in the Persian calendar, written yyyy/MM/dd.
    /// </summary>
    public static class PersianCalender
    {
        static readonly PersianCalendar Calendar = new PersianCalendar();

        public static string GetPersianDate(DateTime date)
        {
            return $"{Calendar.GetYear(date):0000}/{Calendar.GetMonth(date):00}/{Calendar.GetDayOfMonth(date):00}";
        }

        /// <summary>
        /// The Gregorian date is given as "yyyy/MM/dd".
        /// </summary>
        public static string GetPersianDate(string date)
        {
            return GetPersianDate(DateTime.ParseExact(date, "yyyy/MM/dd", CultureInfo.InvariantCulture));
        }

        public static string GetStringDate(DateTime date, bool WithTime)
        {
            return WithTime ? $"{GetPersianDate(date)} {date:HH:mm}" : GetPersianDate(date);
        }
    }
}
