/*
 * Builds one AutoMapper mapper from every mapping configuration the app uses, then checks three
 * mappings. A flat guest becomes a nested create request, a guest result without errors gets an
 * empty list, and video data keeps its tags while its difficulty maps to the matching workout
 * difficulty. The mapper is static and shared by all tests in the class.
 */
using System.Collections.Generic;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Buddies;
using QuaveRa.App.Member.Shared.AppModels.Diagnostics;
using QuaveRa.App.Member.Shared.AppModels.Guest;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.AppModels.Questionnaire;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using QuaveRa.App.Member.Shared.AppModels.Urls;
using QuaveRa.App.Member.Shared.EquipmentGuides.Models;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Mapping;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.Training.Api.Client.Contracts;
using Xunit;

namespace QuaveRa.Tests.Services
{
    public class MappingTests
    {
        // The mapper the app registers: every mapping configuration together.
        private static readonly AutoMapper.IMapper Mapper = MapperProvider.GetMapper(new MappingConfiguration(),
            new BookingsMappingConfig(), new BuddiesMappingConfig(), new DiagnosticsMappingConfig(), new EquipmentGuidesMappingConfig(),
            new GymMappingConfig(), new GymSessionsMappingConfig(), new GuestMappingConfig(), new MemberMappingConfig(),
            new MessagesMappingConfig(), new MembershipMappingConfig(), new PersonalTrainingMappingConfig(),
            new QuestionnaireMappingConfig(), new SharedMappingConfig(), new UrlsMappingConfig());

        /// <summary>
        /// Flat guest fields land in nested parts: names under PersonalDetails, email under
        /// ContactDetails and postcode under Address. PrimaryGym maps to PrimaryGymId and the
        /// marketing flag to HasSubscribedToMarketingMessages.
        /// </summary>
        [Fact]
        public void A_guest_becomes_a_create_request_with_nested_personal_details()
        {
            var guest = new Guest
            {
                FirstName = "Ann", LastName = "Lee", EmailAddress = "ann@example.com", MobilePhoneNumber = "0700",
                Postcode = "LS1 1AA", DateOfBirth = new LocalDate(1990, 5, 1), PrimaryGym = 12, IsHappyToReceiveMarketingMessages = true
            };

            var request = Mapper.Map<CreateGuestRequestData>(guest);

            Assert.Equal("Ann", request.PersonalDetails.FirstName);
            Assert.Equal("ann@example.com", request.PersonalDetails.ContactDetails.EmailAddress);
            Assert.Equal("LS1 1AA", request.PersonalDetails.Address.Postcode);
            Assert.Equal(12, request.PrimaryGymId);
            Assert.True(request.HasSubscribedToMarketingMessages);
        }

        [Fact]
        public void A_guest_result_without_validation_errors_gives_an_empty_list()
        {
            // The source sets no validation errors. Assert.Empty fails on null, so the mapping
            // must produce an empty collection.
            var result = Mapper.Map<CreateGuestResult>(new CreateGuestActionResult { GuestPin = "1234" });

            Assert.Equal("1234", result.GuestPin);
            Assert.Empty(result.ValidationErrors);
        }

        /// <summary>
        /// Each VideoDifficulty must map to the same-named WorkoutDifficulty, None included.
        /// </summary>
        [Theory]
        [InlineData(VideoDifficulty.Intermediate, WorkoutDifficulty.Intermediate)]
        [InlineData(VideoDifficulty.None, WorkoutDifficulty.None)]
        public void A_video_keeps_its_tags_and_takes_the_workout_difficulty(VideoDifficulty difficulty, WorkoutDifficulty expected)
        {
            var video = Mapper.Map<VideoDataUI>(new VideoData
            {
                Id = "v1", Title = "HIIT", Difficulty = difficulty, DurationMinutes = 20,
                Tags = new List<TagKeyValue> { new TagKeyValue { Key = "Category", Value = "hiit" } }
            });

            Assert.Equal(expected, video.Difficulty);
            Assert.Equal(20, video.DurationMinutes);
            Assert.Equal("hiit", video.Tags[0].Value);
            // The source has no favourite flag, so the UI model must keep false.
            Assert.False(video.IsFavourite);
        }
    }
}
