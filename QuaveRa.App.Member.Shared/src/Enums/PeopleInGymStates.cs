/*
 * Load states for people-in-gym data, passed to GetGymAttendanceInfo when building accessibility
 * info.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum PeopleInGymStates
    { 
        NoConnection,
        Refreshing,
        DataAvailable,
        NoData
    }
}
