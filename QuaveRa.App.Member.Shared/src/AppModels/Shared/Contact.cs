/*
 * Holds a phone number and an email address.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Shared
{
    public class Contact
    {
        public string PhoneNumber { get; set; }

        public string EmailAddress { get; set; }
    }
}
