/*
 * Builds a fixed sample trainer profile for test pages. Callers first set the variable fields with
 * the With methods. Each of these writes straight into one held profile object and returns the
 * builder, so calls can be chained. Build then fills in the fixed biography, image link,
 * qualification flag, contact details, qualifications and specialist areas, and returns that same
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.Training.Api.Gateway;

namespace QuaveRa.App.Member.Shared.PersonalTraining.TestPages.Builders
{
    public class PersonalTrainerTestBuilder
    {
        /// <summary>
        /// One profile instance lives as long as the builder, and every With call and every Build
        /// call writes into it. A value set before an earlier Build therefore carries over to later
        /// ones unless it is set again.
        /// </summary>
        private PersonalTrainingTrainerProfileData _profileData = new PersonalTrainingTrainerProfileData();

        /// <summary>
        /// Assigns the fixed fields again on each call and replaces the lists with new ones. It
        /// returns the held instance rather than a copy, so two Build calls on one builder return
        /// the same object.
        /// </summary>
        public PersonalTrainingTrainerProfileData Build()
        {
            _profileData.Bio =
                "Growing up, I was involved in a number of sports from gymnastics to football, before focusing on weight training. This has helped me become stronger physically and mentally. Within my own fitness journey, I've overcame several obstacles. I understand how frustrating it can be to change habits but I also know how great it feels to accomplish things you didn't think you could.\n\nI am here to be as much of a cheerleader as you need me to be whether its in the gym, or in everyday life. No matter what your goal is, weight loss, building muscle or just wanting to be the best version of you.\nTogether as a team we can make it happen!";
            _profileData.ProfileImageUrl = "https://cdn.example//media/804971/trainer.jpg?mode=crop&width=180&height=180";
            _profileData.IsLevel3Qualified = true;
            _profileData.ContactDetails = new ContactDetailsData()
                                          {
                                              EmailAddress = "test@mail.example",
                                              TelephoneNumber = "07700900123"
                                          };
            _profileData.Qualifications = new List<string>()
                                          {
                                              "Advanced Level 3 Gym Instructing and Personal Training Diploma"
                                          };
            _profileData.TrainerSpecialistAreas = new List<TrainerSpecialistAreaData>()
                                                  {
                                                      new TrainerSpecialistAreaData() { Name = "Nutritional guidance" },
                                                      new TrainerSpecialistAreaData() { Name = "Body fat reduction"   },
                                                      new TrainerSpecialistAreaData() { Name = "Body confidence"      },
                                                      new TrainerSpecialistAreaData() { Name = "Calisthenics"         }
                                                  };
            
            return _profileData;
        }

        /// <summary>
        /// Each With method sets one field and returns this, so the calls can come in any order
        /// before Build. Build never touches these four fields, so whatever the With calls set is
        /// kept.
        /// </summary>
        public PersonalTrainerTestBuilder WithFullName(string name)
        {
            _profileData.Fullname = name;
            return this;
        }

        public PersonalTrainerTestBuilder WithFreeTaster(bool freeTaster)
        {
            _profileData.IsFirstSessionFree = freeTaster;
            return this;
        }

        public PersonalTrainerTestBuilder WithGender(Gender gender)
        {
            _profileData.Gender = gender;
            return this;
        }

        public PersonalTrainerTestBuilder WithRemoteTraining(bool remotePt)
        {
            _profileData.IsRemotePt = remotePt;
            return this;
        }
    }
}
