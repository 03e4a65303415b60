/*
 * Declares booking sanction timing: sanction and warning window lengths in hours, a window status
 * for an activity, and the time until its sanction window starts.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Enums.Bookings;

namespace QuaveRa.App.Member.Shared.Helpers.Activity
{
    public interface IBookingSanctionHelper
    {
        int SanctionWindowHours { get; }

        int WarningWindowHours { get; }
        SanctionWindowStatus GetSanctionWindowStatus(MemberScheduledActivity activity);

        /// <summary>
        /// A NodaTime Duration is signed, so the returned span can be negative.
        /// </summary>
        Duration GetTimeTileSanctionWindowStarts(MemberScheduledActivity activity);
    }
}
