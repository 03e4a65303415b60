/*
 * Collects the texts of the calendar dialogs: the permission request, denied access, failure and
 * success, plus two button labels.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Member.Shared.Text
{
    /// <summary>
    /// Groups these strings under the ClassDetailsPageText category. Each Key names the resource
    /// entry explicitly because it differs from the property name, e.g. ActivityAddedDialogTitle is
    /// keyed CalendarClassAddedDialogTitle.
    /// </summary>
    [ResourceClass(Category = "ClassDetailsPageText")]
    public class CalendarDialogText : ICalendarDialogText
    {
        [ResourceString(Key = "CalendarUnableToAddToCalendarDialogTitle")] public string UnableToAddToCalendarDialogTitle { get; set; }
        [ResourceString(Key = "CalendarClassAddedDialogTitle")] public string ActivityAddedDialogTitle { get; set; }
        [ResourceString(Key = "CalendarRequestDialogTitle")] public string RequestDialogTitle { get; set; }
        [ResourceString(Key = "CalendarRequestDialogMessage")] public string RequestDialogMessage { get; set; }
        [ResourceString(Key = "CalendarClassAddedDialogMessage")] public string ActivityAddedDialogMessage { get; set; }
        [ResourceString(Key = "CalendarUserDeniedAccessDialogMessage")] public string UserDeniedAccessDialogMessage { get; set; }
        /// <summary>
        /// Uses the general DialogOk key rather than a calendar-specific one, so it shares its text
        /// with any other property keyed DialogOk.
        /// </summary>
        [ResourceString(Key = "DialogOk")] public string OkButton { get; set; }
        [ResourceString(Key = "CalendarRequestDialogNotNow")] public string NotNowButton { get; set; }
    }
}
