/*
 * Declares builders that turn app models into UserEventProperties, one method per event shape. The
 * models include video data, a login response, workouts, training plans, activities, gyms and
 * content cards; some methods take plain values instead.
 */
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.Models.Authentication;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Helpers.Tracking
{
    public interface IUserEventPropertiesHelper
    {
        UserEventProperties GetVideoDataEventProperties(VideoDataUI videoData);

        UserEventProperties GetLoginFailedEventProperties(AuthenticationResponse response);

        UserEventProperties GetHomeWorkoutCategorySelectedEventProperties(string category);

        /// <summary>
        /// All five parameters are strings, so swapping goalId with goalName, or levelId with
        /// levelName, still compiles; named arguments protect the order.
        /// </summary>
        UserEventProperties GetTrainingPlanEventProperties(string goalId, string levelId, string frequency, string goalName, string levelName);

        UserEventProperties GetTrainingPlanWorkoutEventProperties(
            WorkoutUI workout,
            TrainingPlanGoalDataUI planGoal,
            TrainingLevelDataUI fitnessLevel);

        UserEventProperties GetTrainingIndividualWorkoutEventProperties(IndividualWorkoutSummary workout);

        UserEventProperties GetActivityEventProperties(MemberScheduledActivity activity);

        UserEventProperties GetUserGymEventProperties(Gym gym);

        UserEventProperties GetTileEventProperties(ContentCardModel card);

        /// <summary>
        /// Both counts are nullable and default to null, so calling GetStreakProperties() passes
        /// neither count.
        /// </summary>
        UserEventProperties GetStreakProperties(int? streakLength = null, int? streakMilestone = null);
    }
}
