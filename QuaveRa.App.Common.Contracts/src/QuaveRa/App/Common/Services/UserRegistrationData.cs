/*
 * Plain holder of CompoundMemberId, an int ExternalId and HomeGymName, with no logic.
 */
namespace QuaveRa.App.Common.Services
{
    public sealed class UserRegistrationData
    {
        public string CompoundMemberId { get; set; }
        public int ExternalId { get; set; }
        public string HomeGymName { get; set; }
    }
}
