/*
 * Eight settable strings for calendar dialog titles, messages and buttons, passed to
 * IAddToCalendarService.AddToCalendar.
 */
namespace QuaveRa.App.Member.Shared.Services.Dialog
{
    public interface ICalendarDialogText
    {
        string UnableToAddToCalendarDialogTitle { get; set; }
        string ActivityAddedDialogTitle { get; set; }
        string RequestDialogTitle { get; set; }
        string RequestDialogMessage { get; set; }
        string ActivityAddedDialogMessage { get; set; }
        string UserDeniedAccessDialogMessage { get; set; }
        string OkButton { get; set; }
        string NotNowButton { get; set; }
    }
}
