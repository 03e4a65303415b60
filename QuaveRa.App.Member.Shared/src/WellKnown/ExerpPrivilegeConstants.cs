/*
 * Privilege names as plain-English strings with spaces and mixed case; comparisons need the exact
 * text unless a case-insensitive comparer is used.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class ExerpPrivilegeConstants
    {
        public const string MEMBER_PRIVILEGES = "Member Privileges";
        
        public const string GYM_ATTENDANCE_HISTORY = "Gym Attendance History";
        
        public const string MEMBER_PERSONAL_GYM_VISITS = "Member Personal Gym Visits";
        
        public const string QUAVERA_AT_HOME = "QuaveRa At Home";
    }
}
