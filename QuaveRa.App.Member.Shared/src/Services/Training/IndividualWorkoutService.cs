/*
 * Loads individual workouts by body-part category and tracks each workout's completion and
 * favourite state. GetWorkoutsForCategory maps the cached client's data into summaries and marks
 * completions from member settings. ApplyFavouritesAsync then overlays favourites from favourite
 * storage. GetIndividualWorkoutFavouritesAsync reruns that path for each favourited category.
 * Every favourite change starts with RemoveFromFavouritesAsync, which loads the stored list and
 * drops the matching entry, edits the list and saves it back. Completing a workout writes to
 * settings and to the client together, then publishes a session-completed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using NodaTime;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Favourites;
using QuaveRa.Training.Api.Gateway;
using Prism.Events;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Services.Training
{
    public class IndividualWorkoutService : IIndividualWorkoutsService
    {
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ICachedBodyPartsClient _bodyPartsClient;
        private readonly IFavouriteStorageService _favouriteStorageService;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly IDateProvider _dateProvider;
        private readonly INodaDateProvider _nodaDateProvider;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;
        private readonly IEventAggregator _eventAggregator;

        private readonly IMapper _mapper;

        public IndividualWorkoutService(IFavouriteStorageService favouriteStorageService, IMemberSettingsProvider memberSettingsProvider, ICachedBodyPartsClient cachedBodyPartsClient, ITrackingAppCenterService trackingAppCenterService, IDateProvider dateProvider, INodaDateProvider nodaDateProvider, IFireAndForgetStatusHelper fireAndForgetStatusHelper, IEventAggregator eventAggregator, IMapper mapper)
        {
            _favouriteStorageService = favouriteStorageService;
            _memberSettingsProvider = memberSettingsProvider;
            _bodyPartsClient = cachedBodyPartsClient;
            _trackingAppCenterService = trackingAppCenterService;
            _dateProvider = dateProvider;
            _nodaDateProvider = nodaDateProvider;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
            _eventAggregator = eventAggregator;

            _mapper = mapper;
        }

        public async Task<IndividualWorkoutSummary> MarkWorkoutComplete(IndividualWorkoutSummary workout)
        {
            // Both tasks start before either is awaited, so the settings write and the submission
            // run at the same time. The workout is flagged complete and the event published only
            // after the helper's WhenAll returns.
            var saveForFilterTask = SaveCompletedWorkoutsForFilter(workout);
            var saveCompletedWorkout = _bodyPartsClient.SubmitMemberCompletedIndividualWorkoutAsync(new MemberCompletedIndividualWorkoutData()
            {
                BodyPartId = workout.BodyPartId,
                CompletedOn = _nodaDateProvider.Now,
                DurationInSeconds = workout.DurationInMinutes * 60,
                Name = workout.WorkoutName,
                WorkoutId = workout.WorkoutId
            });

            await _fireAndForgetStatusHelper.WhenAll(saveForFilterTask, saveCompletedWorkout);

            workout.IsCompleted = true;

            _eventAggregator.GetEvent<SessionCompletedEvent>().Publish();

            return workout;
        }

        public Task<List<FitnessTagData>> GetCategoriesAsync()
        {
            return _bodyPartsClient.GetBodyPartCategoriesAsync();
        }

        public async Task<IList<IndividualWorkoutSummary>> GetWorkoutsForCategory(FitnessTagData category)
        {
            var settings = await _memberSettingsProvider.GetSettingsAsync();
            var completed = settings.CompletedIndividualWorkouts;

            // A null response becomes an empty data object, and a null category passes a null id
            // to the client.
            var workoutsData = await _bodyPartsClient.GetAllForBodyPartAsync(category?.Id) ?? new BodyPartWorkoutsData();

            var workouts = _mapper.Map<List<IndividualWorkoutSummary>>(workoutsData.Workouts);

            workouts.ForEach(workout =>
            {
                workout.BodyPartId = category?.Id;
                // Completion here matches on WorkoutId alone. Favourites and the completion writes
                // match on both BodyPartId and WorkoutId.
                workout.IsCompleted = completed.Any(w => w.WorkoutId == workout.WorkoutId);

                // Duplicates are removed before reordering. For example, ["Legs","Core","Legs"]
                // with category "Core" becomes ["Legs","Core"] and then ["Core","Legs"].
                workout.BodyParts = workout.BodyParts.Distinct().ToList();

                if (!String.IsNullOrEmpty(category?.Name))
                {
                    workout.BodyParts = MakeCategoryFirst(workout.BodyParts, category.Name);
                }

            });

            // This must run after BodyPartId is set above, because favourites are matched on
            // BodyPartId as well as WorkoutId.
            workouts = await ApplyFavouritesAsync(workouts);

            return workouts.OrderBy(w => w.WorkoutName).ToList();
        }

        public Task<IndividualWorkoutSummary> ToggleFavouriteStatusAsync(IndividualWorkoutSummary workout)
        {
            // The current IsFavourite flag decides the direction, so a stale flag on the passed
            // summary would flip the wrong way.
            return workout.IsFavourite ? ClearAsFavouriteAsync(workout) : MarkAsFavouriteAsync(workout);
        }

        public async Task<IndividualWorkoutSummary> MarkAsFavouriteAsync(IndividualWorkoutSummary workout)
        {
            // Any existing entry for this workout is dropped first, so re-marking replaces it with
            // a fresh timestamp instead of adding a duplicate.
            var favourites = await RemoveFromFavouritesAsync(workout);

            // The timestamp is the current instant in the provider's current zone. The same value
            // goes to both the stored favourite and the returned summary.
            var zonedNow = _dateProvider.GetCurrentDateTimeInstant().InZone(_dateProvider.GetCurrentDateTimeZone());

            favourites.Add(new IndividualWorkoutFavourite()
            {
                BodyPartId = workout.BodyPartId,
                WorkoutId = workout.WorkoutId,
                FavouriteTimestamp = zonedNow
            });

            workout.IsFavourite = true;
            workout.FavouriteTimestamp = zonedNow;

            // The tracking event is sent before the save is awaited, so it is recorded even if
            // saving later fails.
            _trackingAppCenterService.TrackCustomEvent($"{TrackingCategory.IndividualWorkoutFavourited}", new global::System.Collections.Generic.Dictionary<string, string>
            {
                { nameof(workout.BodyPartId), workout.BodyPartId },
                { nameof(workout.WorkoutId), workout.WorkoutId }
            });

            await _favouriteStorageService.SaveIndividualWorkoutFavouritesAsync(favourites);

            return workout;
        }

        public async Task<IndividualWorkoutSummary> ClearAsFavouriteAsync(IndividualWorkoutSummary workout)
        {
            // Clearing is the same removal as marking, with nothing re-added before the list is
            // saved.
            var favourites = await RemoveFromFavouritesAsync(workout);

            workout.IsFavourite = false;
            workout.FavouriteTimestamp = null;

            _trackingAppCenterService.TrackCustomEvent($"{TrackingCategory.IndividualWorkoutFavouriteCleared}", new global::System.Collections.Generic.Dictionary<string, string>
            {
                { nameof(workout.BodyPartId), workout.BodyPartId },
                { nameof(workout.WorkoutId), workout.WorkoutId }
            });

            await _favouriteStorageService.SaveIndividualWorkoutFavouritesAsync(favourites);

            return workout;
        }

        /// <summary>
        /// The returned list has only the first matching entry removed and is not saved here.
        /// Callers must pass it to SaveIndividualWorkoutFavouritesAsync to persist the change.
        /// </summary>
        public async Task<IList<IndividualWorkoutFavourite>> RemoveFromFavouritesAsync(IndividualWorkoutSummary workout)
        {
            var favourites = await _favouriteStorageService.GetIndividualWorkoutFavouritesAsync();


            var existing = favourites.FirstOrDefault(w => w.BodyPartId == workout.BodyPartId && w.WorkoutId == workout.WorkoutId);

            if (existing != null)
            {
                favourites.Remove(existing);
            }

            return favourites;
        }

        private async Task SaveCompletedWorkoutsForFilter(IndividualWorkoutSummary workout)
        {
            // The body-part and workout pair is added only when absent, so completing a workout
            // twice leaves one entry.
            await _memberSettingsProvider.UpdateSettingsAsync(settings =>
            {
                var exists = settings.CompletedIndividualWorkouts.Any(c =>
                    c.BodyPartId == workout.BodyPartId && c.WorkoutId == workout.WorkoutId);

                if (!exists)
                {
                    settings.CompletedIndividualWorkouts.Add(new IndividualWorkoutCompletion()
                    {
                        BodyPartId = workout.BodyPartId,
                        WorkoutId = workout.WorkoutId
                    });
                }
            });
        }

        /// <summary>
        /// Every copy of the category is removed and one is inserted at index 0. The category
        /// therefore ends up first even if the tags never held it.
        /// </summary>
        private List<string> MakeCategoryFirst(IEnumerable<string> tags, string category)
        {
            var filteredList = tags.Where(s => s != category).ToList();

            filteredList.Insert(0, category);

            return filteredList;
        }

        private async Task<List<IndividualWorkoutSummary>> ApplyFavouritesAsync(List<IndividualWorkoutSummary> workouts)
        {
            // A null list yields an empty list rather than null, so callers can sort the result
            // directly.
            if (workouts == null)
            {
                return new List<IndividualWorkoutSummary>();
            }

            var favourites = await _favouriteStorageService.GetIndividualWorkoutFavouritesAsync();

            foreach (var workout in workouts)
            {
                // A workout counts as a favourite only when both ids match, so the same workout
                // under another body part is not marked.
                var favourite = favourites.FirstOrDefault(w =>
                    w.BodyPartId == workout.BodyPartId && w.WorkoutId == workout.WorkoutId);

                if (favourite != null)
                {
                    workout.IsFavourite = true;
                    workout.FavouriteTimestamp = favourite.FavouriteTimestamp;
                }
                else
                {
                    // The flags are reset explicitly so that state from earlier mapping or earlier
                    // calls does not survive.
                    workout.IsFavourite = false;
                    workout.FavouriteTimestamp = null;
                }
            }

            return workouts;
        }

        public async Task<IList<IndividualWorkoutSummary>> GetIndividualWorkoutFavouritesAsync()
        {
            var workouts = new List<IndividualWorkoutSummary>();

            var favourites = await _favouriteStorageService.GetIndividualWorkoutFavouritesAsync();

            // Each body part with at least one favourite is looked up once, however many
            // favourites it holds.
            var faveCategories = favourites.Select(f => f.BodyPartId).Distinct();

            var allCategories = await GetCategoriesAsync() ?? new List<FitnessTagData>(0);

            // The join keeps only ids that still appear among the fetched categories, so
            // favourites whose body part is no longer listed are dropped from the result.
            var categories = faveCategories.Join(allCategories, f => f, t => t.Id, (f, t) => t);

            foreach (var category in categories)
            {
                // Each category is reloaded in full through the normal path, so completion and
                // favourite flags come from the same logic as the category screens. Only the
                // favourites are kept.
                var results = await GetWorkoutsForCategory(category);

                workouts.AddRange(results.Where(w => w.IsFavourite));
            }

            // The list is sorted newest favourite first by local date-time. Every kept workout
            // passed through ApplyFavouritesAsync, so each has a timestamp.
            return workouts
                .OrderByDescending(w => w.FavouriteTimestamp?.LocalDateTime)
                .ToList();
        }
    }
}
