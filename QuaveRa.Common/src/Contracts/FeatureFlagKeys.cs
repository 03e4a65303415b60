/*
 * Holds two string keys, one for a gym id and one for a user id.
 */
namespace QuaveRa.Common.Contracts
{
    public static class FeatureFlagKeys
    {
        public const string GymIdKey = "gymId";
        public const string UserIdKey = "userId";
    }
}
