/*
 * Turns app models into UserEventProperties maps with fixed snake_case keys for user-event
 * tracking. The models are videos, login results, training plans and workouts, booked classes,
 * gyms, content cards and streak counts. Each method builds a fresh map from its input. Only the
 * class method uses the injected date formatter. The tile and streak methods return null when they
 * have nothing to report.
 */
using System.Linq;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.Models.Authentication;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.Dates;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Helpers.Tracking
{
	public class UserEventPropertiesHelper : IUserEventPropertiesHelper
	{
		private readonly IDateFormatter _dateFormatter;

		public UserEventPropertiesHelper(IDateFormatter dateFormatter)
		{
			_dateFormatter = dateFormatter;
		}

		/// <summary>
		/// The target is the value of the first tag keyed "Target", or null if there is none, and
		/// the category id is null when Category is null. Tags itself must not be null, or
		/// FirstOrDefault throws.
		/// </summary>
		public UserEventProperties GetVideoDataEventProperties(VideoDataUI videoData)
		{
			return new UserEventProperties
			{
				{ "home_workout_target", videoData.Tags.FirstOrDefault(x => x.Key == "Target")?.Value },
				{ "home_workout_name", videoData.Title },
				{ "home_workout_category", videoData.Category?.Id },
				{ "home_workout_duration", videoData.DurationMinutes.ToString() },
				{ "home_workout_difficulty", videoData.Difficulty.ToString() },
			};
		}

		public UserEventProperties GetLoginFailedEventProperties(AuthenticationResponse response)
		{
			return new UserEventProperties
			{
				{ "login_fail_reason", response.Reason.ToString() }
			};
		}

		public UserEventProperties GetHomeWorkoutCategorySelectedEventProperties(string category)
		{
			return new UserEventProperties
			{
				{ "home_workout_category", category }
			};
		}

		public UserEventProperties GetTrainingPlanEventProperties(string goalId, string levelId, string frequency, string goalName, string levelName)
		{
			return new UserEventProperties
			{
				{ "training_goal_id", goalId },
				{ "training_goal_name", goalName },
				{ "fitness_level_id", levelId },
				{ "fitness_level_name", levelName },
				{ "workout_frequency", frequency }
			};
		}

		/// <summary>
		/// The workout title comes from the position rather than a name, e.g. Position 3 gives
		/// "WORKOUT 3". planGoal and fitnessLevel must be non-null.
		/// </summary>
		public UserEventProperties GetTrainingPlanWorkoutEventProperties(WorkoutUI workout, TrainingPlanGoalDataUI planGoal, TrainingLevelDataUI fitnessLevel)
		{
			return new UserEventProperties
			{
				{ "training_goal_id", planGoal.Id },
				{ "training_goal_name", planGoal.Name },
				{ "fitness_level_id", fitnessLevel.Id },
				{ "fitness_level_name", fitnessLevel.Name },
				{ "workout_title", $"WORKOUT {workout.Position}" },
				{ "workout_duration", workout.DurationInMinutes.ToString() }
			};
		}

		public UserEventProperties GetTrainingIndividualWorkoutEventProperties(IndividualWorkoutSummary workout)
		{
			return new UserEventProperties
			{
				{ "bodypart_id", workout.BodyPartId },
				{ "workout_id", workout.WorkoutId },
				{ "workout_title", workout.WorkoutName },
				{ "workout_duration", workout.DurationInMinutes.ToString() }
			};
		}

		/// <summary>
		/// ScheduledActivity and its Gym must be non-null. Date and time are two renderings of the
		/// same start time, through the "ShortDateB" and "ShortTimeB" format keys.
		/// </summary>
		public UserEventProperties GetActivityEventProperties(MemberScheduledActivity activity)
		{
			var userEventProperties = new UserEventProperties();
			userEventProperties.Add("class_name", activity.ScheduledActivity.Name);
			userEventProperties.Add("class_category", activity.ScheduledActivity.CategoryName);
			userEventProperties.Add("gym_name", activity.ScheduledActivity.Gym.Name);
			userEventProperties.Add("gym_id", activity.ScheduledActivity.Gym.Id.ToString());
			userEventProperties.Add("class_instructor", activity.ScheduledActivity.InstructorName);
			userEventProperties.Add("class_date", _dateFormatter.FormatFromKey("ShortDateB", activity.ScheduledActivity.StartDateTime));
			userEventProperties.Add("class_time", _dateFormatter.FormatFromKey("ShortTimeB", activity.ScheduledActivity.StartDateTime));
			userEventProperties.Add("class_duration", activity.ScheduledActivity.DurationMinutes.ToString());
			userEventProperties.Add("class_estimated_calories", activity.ScheduledActivity.Calories.ToString());
			userEventProperties.Add("class_description", activity.ScheduledActivity.Description);
			return userEventProperties;
		}

		public UserEventProperties GetUserGymEventProperties(Gym gym)
		{
			return new UserEventProperties
			{
				{ "gym_name", gym.Name },
				{ "gym_id", gym.Id.ToString() }
			};
		}

		/// <summary>
		/// A map is returned only when Extras holds a non-blank "tile_campaign_name". If Extras is
		/// missing, the key is absent or the value is blank, the result is null rather than an
		/// empty map.
		/// </summary>
		public UserEventProperties GetTileEventProperties(ContentCardModel card)
		{
			if (card.Extras != null && card.Extras.ContainsKey("tile_campaign_name") && !string.IsNullOrWhiteSpace(card.Extras["tile_campaign_name"]))
			{
				return new UserEventProperties
				{
					{ "tile_campaign_name", card.Extras["tile_campaign_name"] }
				};
			}
			return null;
		}

		/// <summary>
		/// Adds only the values supplied, e.g. (5, null) gives just streak_length "5". With neither
		/// value it returns null instead of an empty map.
		/// </summary>
		public UserEventProperties GetStreakProperties(int? streakLength = null, int? streakMilestone = null)
		{
			var userEventProperties = new UserEventProperties();

			if (streakLength != null) userEventProperties.Add("streak_length", $"{streakLength.Value}");
			if (streakMilestone != null) userEventProperties.Add("streak_milestone", $"{streakMilestone.Value}");

			return userEventProperties.Count == 0 ? null : userEventProperties;
		}
	}
}
