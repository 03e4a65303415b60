/*
 * Holds a person's name, date of birth, contact details and postal address, used as
 * PersonalDetails in MemberDetails.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Shared;

namespace QuaveRa.App.Member.Shared.AppModels.Member
{
    public sealed class Person
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public LocalDate DateOfBirth { get; set; }

        public Contact ContactDetails { get; set; }

        public Address Address { get; set; }
    }
}
