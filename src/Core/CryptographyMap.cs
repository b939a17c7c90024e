/*
 * Encodes a decimal digit as one letter from the name of the Map1 member with that value, and
 * decodes such a letter back to the digit. GetSymbol picks the letter position from the current
 * millisecond or from a given index, so one digit may encode differently on each call; GetDigit
 * searches the names in value order.
 */
using System;

namespace FenneVio.Droid.Core
{
    public class CryptographyMap
    {
        public enum OldMap1
        {
            KiGtGKti = 0, MnwPPwMn = 1, RjlUjlUR = 2, JxQooQxJ = 3, LysXXyLs = 4, mHVzHmzV = 5,
            SrgWWrgS = 6, TkZpZTkp = 7, uNYqqNYu = 8, IvhOhIvO = 9
        }

        public enum Map1
        {
            JxQooQxJ = 0, LysXXyLs = 1, mHVzHmzV = 2, SrgWWrgS = 3, TkZpZTkp = 4, uNYqqNYu = 5,
            IvhOhIvO = 6, KiGtGKti = 7, MnwPPwMn = 8, RjlUjlUR = 9
        }

        /// <summary>
        /// Takes 0–9 or '0'–'9'; Rand is 0–7, one value per letter of the eight-letter names, so
        /// digit 3 at millisecond 16 gives SrgWWrgS[0] = 'S'.
        /// </summary>
        public static char GetSymbol(int Digit)
        {
            if (Digit >= '0') Digit -= '0';

            var Rand = System.DateTime.Now.Millisecond % 8;
            return ((CryptographyMap.Map1)Digit).ToString()[Rand];
        }

        public static char GetSymbol(int Digit, int Rand)
        {
            if (Digit >= 0x30) Digit -= 0x30;
            return ((CryptographyMap.Map1)Digit).ToString()[Rand];
        }

        public static char GetSymbol(char Digit)
        {
            if (Digit >= '0') Digit = (char)(Digit - '0');

            var Rand = System.DateTime.Now.Millisecond % 8;
            return ((CryptographyMap.Map1)Digit).ToString()[Rand];
        }

        /// <summary>
        /// Hex letters and characters found in no name come back unchanged: 'S' gives "3", while
        /// 'b' gives "b".
        /// </summary>
        public static string GetDigit(char ch)
        {
            if (!IsHexLetter(ch))
            {
                for (var o = 0; o < 10; o++)
                {
                    if (((CryptographyMap.Map1)o).ToString().IndexOf(ch) != -1)
                    {
                        return o.ToString();
                    }
                }
            }
            return ch.ToString();
        }

        private static bool IsHexLetter(char ch)
        {
            return (ch >= 'A' && ch <= 'F') || (ch >= 'a' && ch <= 'f');
        }
    }
}
