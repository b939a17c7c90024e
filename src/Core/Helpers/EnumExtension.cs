/*
 * Extension helpers that turn an enum type into a value-to-name dictionary, or a member name into
 * its int value.
 */
using System;
using System.Collections.Generic;

namespace FenneVio.Droid.Core.Helpers
{
    public static class EnumExtension
    {
        /// <summary>
        /// A type that is not an enum yields an empty dictionary.
        /// </summary>
        public static Dictionary<int, string> GetEnumAsListItem(this Type enumType)
        {
            var items = new Dictionary<int, string>();

            if (enumType.IsEnum)
            {
                foreach (var value in Enum.GetValues(enumType))
                {
                    items.Add(Convert.ToInt32(value), Enum.GetName(enumType, value));
                }
            }
            return items;
        }

        public static int? ConvertStringToEnumValue<T>(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return null;

            try
            {
                var enumValue = Enum.Parse(typeof(T), str);
                // IsDefined on the string matches only an exact member name, so numeric input like
                // "1", which Parse accepts, returns null; Parse's case-sensitive failures also
                // return null.
                if (Enum.IsDefined(typeof(T), str))
                    return Convert.ToInt32(enumValue);

                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
