using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace FenneVio.Droid.Core
{
    public static class Global
    {
        /// <summary>
        /// Persian and Arabic-Indic digits become 0 to 9; every other character stays.
        /// </summary>
        public static string ConvertToGeorgianNumber(this string text)
        {
            var result = new StringBuilder(text.Length);
            foreach (var ch in text)
            {
                if (ch >= '۰' && ch <= '۹')
                {
                    result.Append((char)('0' + ch - '۰'));
                }
                else if (ch >= '٠' && ch <= '٩')
                {
                    result.Append((char)('0' + ch - '٠'));
                }
                else
                {
                    result.Append(ch);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Upper-case hex MD5 of the text's UTF-8 bytes.
        /// </summary>
        public static string CalculateMD5Hash(this string text)
        {
            return System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }

        public static string GetCurrencyFormat_Old(decimal amount, bool WithSeparator)
        {
            return amount.ToString(WithSeparator ? "#,0" : "0", CultureInfo.InvariantCulture);
        }
    }
}
