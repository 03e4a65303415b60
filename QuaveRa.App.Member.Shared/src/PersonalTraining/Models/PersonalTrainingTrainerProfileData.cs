/*
 * Carries one trainer's profile as mapped from the gateway's profile data. The trainer list builds
 * its rows from it and passes the whole object to the details page.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.Models
{
    using System.Collections.Generic;
    using QuaveRa.Training.Api.Gateway;

    public class PersonalTrainingTrainerProfileData
    {
        public string Fullname { get; set; }

        public Gender Gender { get; set; }

        /// <summary>
        /// Null means unknown; the list page treats both null and false as no incentive.
        /// </summary>
        public bool? IsFirstSessionFree { get; set; }

        public bool? IsRemotePt { get; set; }

        public string Bio { get; set; }

        public string ProfileImageUrl { get; set; }

        public List<TrainerSpecialistAreaData> TrainerSpecialistAreas { get; set; }

        public List<string> Qualifications { get; set; }

        public bool? IsLevel3Qualified { get; set; }

        public List<GymData> AssociatedGyms { get; set; }

        public List<LanguageProfile> LanguageProfiles { get; set; }

        public AppointmentBookingData AppointmentBooking { get; set; }

        public ContactDetailsData ContactDetails { get; set; }

        /// <summary>
        /// Identifier that the list page uses to save a gym's shuffled trainer order and to rebuild
        /// the list in that order.
        /// </summary>
        public string ExternalId { get; set; }
    }
}
