/*
 * Turns a name into a username character by character. Each character found in FarsiArray is
 * replaced by the string at the same index in EnglishArray, and any other character is copied
 * unchanged.
 */
namespace FenneVio.Droid.Helpers
{
    public class UsernameGenerator
    {
        public static string[] FarsiArray;
        public static string[] EnglishArray;

        private static void SetArray()
        {
            FarsiArray = new string[]{
                "ض","ص","ث","ق","ف","غ","ع","ه", "٥","ة", "خ","ح","ج","چ","پ","ش","س","ِِي","ي","ۍ","ێ","ې","ۑ","ی","ب","ل","آ","ا","إ","آ","ت","ن","م","ک","ك","ڪ","ګ","ڬ","ڭ","ڮ","گ","ظ","ط","ز","ژ","ر","ذ","د","ء","و"
            };
            EnglishArray = new string[]{
                "q","w","e","r","t","y","u","i" ,"i","i","o","p","jj","ch","pp","a","s","d","d","d","d","d","d","d" , "f","g","h","h","h","h","j","k","l" ,"kk" ,"kk" ,"kk", "kk" , "kk", "kk" , "kk" ,"gg" ,"z" ,"x", "c", "zh" ,"v","b","n","m","vv"
           };
        }
        public static string MakeUserName(string fname)
        {
            // The arrays are rebuilt on every call, so they are filled before the lookup and never
            // read while null.
            UsernameGenerator.SetArray();
            var FinalResult = string.Empty;
            bool f;
            foreach (var item in fname)
            {
                f = false;
                // The two arrays are read by the same index, so they must keep matching length and
                // order. Every matching entry appends its counterpart.
                for (int i = 0; i < UsernameGenerator.FarsiArray.Length; i++)
                {
                    if (UsernameGenerator.FarsiArray[i] == item.ToString())
                    {
                        FinalResult += UsernameGenerator.EnglishArray[i];
                        f = true;
                    }
                }

                // Characters with no match, such as digits or Latin letters, pass through as they
                // are.
                if (!f)
                {
                    FinalResult += item.ToString();
                }
            }
            return FinalResult;
        }
    }
}
