/*
 * Holds what one trainer row in the list shows: a name, an image link, a preformatted incentives
 * string and the tag strings, all set once through the constructor.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.Models
{
    using System.Collections.Generic;

    public class PersonalTrainerDisplayData
    {
        public string FullName { get; set; }

        public string ProfileImgUrl { get; set; }

        public string Incentives { get; set; }

        public List<string> Tags { get; set; }

        public PersonalTrainerDisplayData(string fullName, string profileImgUrl, string incentives, List<string> tags)
        {
            FullName = fullName;
            ProfileImgUrl = profileImgUrl;
            Incentives = incentives;
            Tags = tags;
        }
    }
}
