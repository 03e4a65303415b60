/*
 * Flat app model of a guest, with personal, contact and address fields side by side.
 * GuestMappingConfig nests them into the API's person data, and turns a null gym into 0 and a null
 * marketing choice into false.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.AppModels.Guest
{
    public class Guest
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string Postcode { get; set; }
        public LocalDate DateOfBirth { get; set; }
        public string MobilePhoneNumber { get; set; }
        public int? PrimaryGym { get; set; }
        public string Pin { get; set; }
        public bool? IsHappyToReceiveMarketingMessages { get; set; }
    }
}
