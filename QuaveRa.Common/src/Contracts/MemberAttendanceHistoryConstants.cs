/*
 * Four integer durations for attendance records that lack a check-in or a check-out.
 */
namespace QuaveRa.Common.Contracts
{
    public static class MemberAttendanceHistoryConstants
    {
        public const int MaxDurationWhenCheckInWithNoCheckOut = 300;
        public const int OldDurationWhenCheckInWithNoCheckOut = 180;
        /// <summary>
        /// Lies between the old value, 180, and the maximum, 300.
        /// </summary>
        public const int CurrentDurationWhenCheckInWithNoCheckOut = 210;
        public const int DurationWhenCheckOutWithNoCheckIn = 0;
    }
}
