/*
 * Groups four privilege names as string constants so every caller shares one exact spelling,
 * spaces included.
 */
namespace QuaveRa.Common.Contracts
{
    public static class ExerpPrivilegeConstants
    {
        public const string MEMBER_PRIVILEGES = "Member Privileges";
        public const string GYM_ATTENDANCE_HISTORY = "Gym Attendance History";
        public const string MEMBER_PERSONAL_GYM_VISITS = "Member Personal Gym Visits";
        public const string QUAVERA_AT_HOME = "QuaveRa At Home";
    }
}
