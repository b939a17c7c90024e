namespace FenneVio.Droid.Core.Model
{
    /// <summary>
    /// The app's screens, by their position in the main menu; the detail pages come last.
    /// </summary>
    public enum ActionItems
    {
        Home,
        TSETMCInfo,
        News,
        Announcements,
        PersonalInfo,
        BankInfo,
        ChangeBankInfo,
        ChangePassword,
        TotalCardex,
        AboutUs,
        PublishCard,
        PriorityForm,
        NewsDetail,
        AnnouncementDetail = 13
    }
}
