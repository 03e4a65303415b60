/*
 * None, or inside either the sanction window or the warning window.
 */
namespace QuaveRa.App.Member.Shared.Enums.Bookings
{
    public enum SanctionWindowStatus
    {
        None,
        InsideSanctionWindow,
        InsideWarningWindow
    }
}
