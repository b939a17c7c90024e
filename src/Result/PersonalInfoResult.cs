using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.Result
{
    public class PersonalInfoResult
    {
        public LocalPersonalInfo PersonalInfoData { get; set; }
    }
}
