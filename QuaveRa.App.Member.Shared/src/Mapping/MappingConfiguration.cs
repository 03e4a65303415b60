/*
 * Builds the AutoMapper profile that turns Training API contract data, member details and gym
 * records into the app's UI and registration models. Each CreateMap call registers one
 * source-to-destination pair, and destination members not named are filled by AutoMapper's
 * same-name convention. Nullable numbers from the contracts are turned into plain values, mostly
 * 0, and UI-state members are ignored, left for the calling code to set. Two private helpers turn
 * textual or enum difficulty values into WorkoutDifficulty for the video and workout-summary maps.
 */
using AutoMapper;
using AutoMapper.Configuration;
using NodaTime;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Gym;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;
using StepData = QuaveRa.Training.Api.Client.Contracts.StepData;

namespace QuaveRa.App.Member.Shared.Mapping
{
    /// <summary>
    /// An instance of this expression holds all the maps registered by its constructor, and an
    /// AutoMapper configuration can be built from it.
    /// </summary>
    public class MappingConfiguration : MapperConfigurationExpression
    {
        public MappingConfiguration()
        {
            // Identifiers and the gym name are taken from nested objects, so the flattened
            // destination gets Id.CompoundId, Id.ExternalId and HomeGym.Name.
            CreateMap<MemberDetails, UserRegistrationData>()
               .ForMember(x => x.CompoundMemberId, y => y.MapFrom(z => z.Id.CompoundId))
               .ForMember(x => x.ExternalId, y => y.MapFrom(z => z.Id.ExternalId))
               .ForMember(x => x.HomeGymName, y => y.MapFrom(z => z.HomeGym.Name));

            // A missing position becomes 0, and selection state is ignored here so the mapped item
            // keeps the IsSelected value it starts with.
            CreateMap<TrainingPlanGoalData, TrainingPlanGoalDataUI>()
               .ForMember(a => a.Position, b => b.MapFrom(c => c.Position ?? 0))
               .ForMember(a => a.IsSelected, b => b.Ignore());

            CreateMap<TrainingPlanFrequencyData, TrainingWorkoutFrequencyDataUI>()
               .ForMember(a => a.IsSelected, b => b.Ignore());

            // Seconds become whole minutes by dividing by 60, so 3600 seconds gives 60, and
            // missing duration, calories or exercise counts all become 0; the progress and week
            // flags are ignored and left for the caller to set.
            CreateMap<TrainingPlanWorkoutSummaryData, WorkoutUI>()
               .ForMember(a => a.DurationInMinutes, b => b.MapFrom(c => (c.DurationInSeconds ?? 0) / 60))
               .ForMember(a => a.AverageKiloCalories, b => b.MapFrom(c => c.AverageKiloCalories ?? 0))
               .ForMember(a => a.TotalExercises, b => b.MapFrom(c => c.TotalExercises ?? 0))
               .ForMember(a => a.IsNextUp, b => b.Ignore())
               .ForMember(a => a.InProgress, b => b.Ignore())
               .ForMember(a => a.Completed, b => b.Ignore())
               .ForMember(a => a.WorkoutReference, b => b.Ignore())
               .ForMember(a => a.WeekNumber, b => b.Ignore());

            CreateMap<TrainingPlanLevelData, TrainingLevelDataUI>()
               .ForMember(a => a.IsSelected, b => b.Ignore())
               .ForMember(dest => dest.Position, y => y.MapFrom(source => source.Position ?? 0));

            // Unlike WorkoutUI, this model keeps the duration in seconds and only replaces missing
            // values with 0.
            CreateMap<TrainingPlanWorkoutData, TrainingPlanWorkoutDataUI>()
               .ForMember(dest => dest.Id, y => y.MapFrom(source => source.Id))
               .ForMember(dest => dest.DurationInSeconds, y => y.MapFrom(source => source.DurationInSeconds ?? 0))
               .ForMember(dest => dest.AverageKiloCalories, y => y.MapFrom(source => source.AverageKiloCalories ?? 0))
               .ForMember(dest => dest.TotalExercises, y => y.MapFrom(source => source.TotalExercises ?? 0));

            // Breakdown, instructions and order number are ignored, so they keep whatever value
            // the new UI object starts with.
            CreateMap<TrainingPlanExerciseData, TrainingPlanExerciseDataUI>()
               .ForMember(source => source.Breakdown, b => b.Ignore())
               .ForMember(source => source.Instructions, b => b.Ignore())
               .ForMember(source => source.OrderNumber, b => b.Ignore());

            CreateMap<StepData, StepDataUI>().ForMember(dest => dest.Position, y => y.MapFrom(source => source.Position ?? 0));
            CreateMap<SetData, SetDataUI>()
               .ForMember(dest => dest.DurationInSeconds, y => y.MapFrom(source => source.DurationInSeconds ?? 0))
               .ForMember(dest => dest.Position, y => y.MapFrom(source => source.Position ?? 0))
               .ForMember(dest => dest.RestInSeconds, y => y.MapFrom(source => source.RestInSeconds ?? 0));

            // Position is passed through without a 0 default, and the expand and collapse members
            // are ignored because they hold UI behaviour, not contract data.
            CreateMap<TrainingPlanPhaseData, TrainingPlanPhaseDataUI>()
               .ForMember(dest => dest.Position, y => y.MapFrom(source => source.Position))
               .ForMember(source => source.IsExpanded, b => b.Ignore())
               .ForMember(source => source.ExpandingEnabled, b => b.Ignore())
               .ForMember(source => source.OnExpandedToggled, b => b.Ignore())
               .ForMember(source => source.CanExpand, b => b.Ignore());

            // A missing IsTimedExercise is read as false, so the exercise counts as not timed.
            CreateMap<TrainingPlanExerciseSummaryData, TrainingPlanExerciseSummaryDataUI>()
               .ForMember(source => source.IsNextUp, y => y.Ignore())
               .ForMember(source => source.IsActive, y => y.Ignore())
               .ForMember(source => source.IsComplete, y => y.Ignore())
               .ForMember(dest => dest.IsTimedExercise, y => y.MapFrom(source => source.IsTimedExercise ?? false))
               .ForMember(dest => dest.Name, y => y.MapFrom(source => source.Name));

            CreateMap<SetData, TrainingPlanSetDataUI>();
            CreateMap<TargetData, TrainingPlanTargetDataUI>();

            // Difficulty goes through ConvertVideoDifficulty when each video is mapped, and the
            // viewing, favourite, lock and category members are ignored.
            CreateMap<VideoData, VideoDataUI>()
               .ForMember(dest => dest.Difficulty, y => y.MapFrom(source => ConvertVideoDifficulty(source.Difficulty)))
               .ForMember(dest => dest.IsViewed, y => y.Ignore())
               .ForMember(dest => dest.IsFavourite, y => y.Ignore())
               .ForMember(dest => dest.FavouriteTimestamp, y => y.Ignore())
               .ForMember(dest => dest.IsNew, y => y.Ignore())
               .ForMember(dest => dest.IsLocked, y => y.Ignore())
               .ForMember(dest => dest.IsAudio, y => y.Ignore())
               .ForMember(dest => dest.IsNewToMember, y => y.Ignore())
               .ForMember(dest => dest.IsSignatureClass, y => y.Ignore())
               .ForMember(dest => dest.Category, y => y.Ignore());
            
            CreateMap<CategoryData, CategoryDataUI>()
               .ForMember(dest => dest.HasNewContent, y => y.Ignore())
               .ForMember(dest => dest.IsUpdatedWeekly, y => y.Ignore())
               .ForMember(dest => dest.IsSelected, y => y.Ignore());

            CreateMap<Gym, GymFilterItemModel>()
               .ForMember(a => a.IsSelected, b => b.Ignore());
            
            CreateMap<Gym, GymFilterItemModel>().ForMember(a => a.IsSelected, b => b.Ignore());
            
            // SchemaId supplies WorkoutId, and the free-text FitnessLevel becomes a Difficulty
            // through ConvertFitnessLevel; duration, calories and exercise count follow the same
            // rules as WorkoutUI.
            CreateMap<WorkoutSummaryData, IndividualWorkoutSummary>()
               .ForMember(dest => dest.BodyPartId, y => y.Ignore())
               .ForMember(dest => dest.WorkoutId, y => y.MapFrom(source => source.SchemaId))
               .ForMember(dest => dest.IsFavourite, y => y.Ignore())
               .ForMember(dest => dest.FavouriteTimestamp, y => y.Ignore())
               .ForMember(dest => dest.IsCompleted, y => y.Ignore())
               .ForMember(dest => dest.DurationInMinutes, y => y.MapFrom(source => (source.DurationInSeconds ?? 0) / 60))
               .ForMember(dest => dest.AverageKiloCalories, y => y.MapFrom(source => source.AverageKiloCalories ?? 0))
               .ForMember(dest => dest.TotalExercises, y => y.MapFrom(source => source.TotalExercises ?? 0))
               .ForMember(dest => dest.Difficulty, y => y.MapFrom(source => ConvertFitnessLevel(source.FitnessLevel)));
        }
        
        /// <summary>
        /// Matches the level text without regard to case, so "Absolute Beginner" gives
        /// AbsoluteBeginner and an unknown string gives None.
        /// </summary>
        private WorkoutDifficulty ConvertFitnessLevel(string level)
        {
            // A null level stays null after the null-conditional call, matches no case and falls
            // through to the default.
            switch (level?.ToLower())
            {
                case "beginner":
                    return WorkoutDifficulty.Beginner;
                case "intermediate":
                    return WorkoutDifficulty.Intermediate;
                case "advanced":
                    return WorkoutDifficulty.Advanced;
                // The whole two-word text must match, since "absolute" alone reaches the default
                // and gives None.
                case "absolute beginner":
                    return WorkoutDifficulty.AbsoluteBeginner;
                default:
                    return WorkoutDifficulty.None;
            }
        }
        
        /// <summary>
        /// Turns the nullable video enum into WorkoutDifficulty; only Beginner, Intermediate and
        /// Advanced give a difficulty other than None.
        /// </summary>
        private WorkoutDifficulty ConvertVideoDifficulty(VideoDifficulty? difficulty)
        {
            // Returning early gives null the same result as None.
            if (!difficulty.HasValue)
            {
                return WorkoutDifficulty.None;
            }
            switch (difficulty)
            {
                case VideoDifficulty.Beginner:
                    return WorkoutDifficulty.Beginner;
                case VideoDifficulty.Intermediate:
                    return WorkoutDifficulty.Intermediate;
                case VideoDifficulty.Advanced:
                    return WorkoutDifficulty.Advanced;
                // A video marked None has no single difficulty, like a missing value.
                case VideoDifficulty.None:
                    return WorkoutDifficulty.None;
            }

            // A VideoDifficulty value not matched by any case above ends here and also gives None.
            return WorkoutDifficulty.None;
        }
    }
}
