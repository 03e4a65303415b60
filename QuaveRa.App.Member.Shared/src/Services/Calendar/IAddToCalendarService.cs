/*
 * Adds a calendar event synchronously, taking the dialog text to show from ICalendarDialogText
 * rather than fixed strings.
 */
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Dialog;
using Xamarin.Forms;
namespace QuaveRa.App.Member.Shared.Services.Calendar
{
    public interface IAddToCalendarService
    {
        void AddToCalendar(AddToCalendarEvent calendarEvent, ICalendarDialogText dialogText);
    }
}
