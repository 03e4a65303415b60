/*
 * Holds settable accessibility strings for gym attendance: a name, refreshing and no-connection
 * messages, and three strings with names ending in Format for no info, available data and no data.
 */
namespace QuaveRa.App.Member.Contracts.Text
{
    public interface IGymAttendanceAccessibilityText
    {
        string GymAttendanceAccessibilityName { get; set; }

        string GymAttendanceAccessibilityRefreshing { get; set; }

        string GymAttendanceAccessibilityNoInfoFormat { get; set; }

        string GymAttendanceAccessibilityNoConnection { get; set; }

        string GymAttendanceAccessibilityDataAvailableFormat { get; set; }

        string GymAttendanceAccessibilityNoDataFormat { get; set; }
    }
}
