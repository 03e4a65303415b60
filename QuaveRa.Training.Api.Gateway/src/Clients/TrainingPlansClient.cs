/*
 * Maps each training plan call onto one request through the base class: every method with a token
 * picks an HTTP verb, puts its arguments into the route placeholder or the query, and passes any
 * body to SendAsync. Every overload without a token forwards CancellationToken.None. Catalogue
 * reads are bodiless GETs, while the member's settings, plans and workouts are read with GET and
 * written with PUT, POST or PATCH. Calls typed Task rather than Task<T> discard any reply body and
 * complete on a 200 or 204 that the response processor lets through; any other status throws
 * ApiException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Contracts;
using QuaveRa.Training.Api.Contracts.Contracts;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    /// <summary>
    /// Training plans: the catalogue (goals, levels, frequencies, plans, workouts, exercises) and the member's settings, plans and workouts.
    /// </summary>
    public class TrainingPlansClient : TrainingClientBase, ITrainingPlansClient
    {
        public TrainingPlansClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<TrainingPlanStatusData> GetTrainingPlanStatusAsync()
            => GetTrainingPlanStatusAsync(CancellationToken.None);

        /// <summary>
        /// The status document is deserialized; a 204 or an empty 200 gives null rather than an
        /// empty object.
        /// </summary>
        public Task<TrainingPlanStatusData> GetTrainingPlanStatusAsync(CancellationToken cancellationToken)
            => SendAsync<TrainingPlanStatusData>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Status), null, cancellationToken);

        public Task GetTrainingPlanRootAsync()
            => GetTrainingPlanRootAsync(CancellationToken.None);

        /// <summary>
        /// Sent only for its status: T is object in the base, so a 200 body is never parsed.
        /// </summary>
        public Task GetTrainingPlanRootAsync(CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Root), null, cancellationToken);

        public Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync()
            => GetTrainingPlanGoalsAsync(CancellationToken.None);

        /// <summary>
        /// The JSON array becomes the list; an empty 200 body yields null, not an empty list.
        /// </summary>
        public Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync(CancellationToken cancellationToken)
            => SendAsync<List<TrainingPlanGoalData>>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Goals), null, cancellationToken);

        public Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string id)
            => GetTrainingPlanGoalAsync(id, CancellationToken.None);

        /// <summary>
        /// The id fills the route's first {…} placeholder after URL escaping, so "a/b" travels as
        /// the single segment a%2Fb and a null id as an empty segment.
        /// </summary>
        public Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string id, CancellationToken cancellationToken)
            => SendAsync<TrainingPlanGoalData>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Goal, id), null, cancellationToken);

        public Task<List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync()
            => GetTrainingPlanLevelsAsync(CancellationToken.None);

        public Task<List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync(CancellationToken cancellationToken)
            => SendAsync<List<TrainingPlanLevelData>>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Levels), null, cancellationToken);

        public Task<List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync()
            => GetTrainingPlanFrequenciesAsync(CancellationToken.None);

        public Task<List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync(CancellationToken cancellationToken)
            => SendAsync<List<TrainingPlanFrequencyData>>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Frequencies), null, cancellationToken);

        public Task<List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId)
            => GetTrainingPlanPlansAsync(goalId, levelId, CancellationToken.None);

        /// <summary>
        /// Both filters go in the query and a null one is left out: goalId "g1" with levelId null
        /// requests the plans route with ?goalId=g1 only, and both null send no query at all.
        /// </summary>
        public Task<List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId, CancellationToken cancellationToken)
            => SendAsync<List<TrainingPlanSummaryData>>(HttpMethod.Get, WithQuery(Route(WellKnownRoutes.TrainingPlans.Plans), ("goalId", goalId), ("levelId", levelId)), null, cancellationToken);

        public Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string id)
            => GetTrainingPlanPlanAsync(id, CancellationToken.None);

        public Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string id, CancellationToken cancellationToken)
            => SendAsync<TrainingPlanPlanData>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Plan, id), null, cancellationToken);

        public Task<TrainingPlanWorkoutData> GetTrainingPlanWorkoutAsync(string id)
            => GetTrainingPlanWorkoutAsync(id, CancellationToken.None);

        public Task<TrainingPlanWorkoutData> GetTrainingPlanWorkoutAsync(string id, CancellationToken cancellationToken)
            => SendAsync<TrainingPlanWorkoutData>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Workout, id), null, cancellationToken);

        public Task<TrainingPlanExerciseData> GetTrainingPlanExerciseAsync(string id)
            => GetTrainingPlanExerciseAsync(id, CancellationToken.None);

        public Task<TrainingPlanExerciseData> GetTrainingPlanExerciseAsync(string id, CancellationToken cancellationToken)
            => SendAsync<TrainingPlanExerciseData>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.Exercise, id), null, cancellationToken);

        public Task<string> GetTrainingPlanImageContentAsync(string resourceName)
            => GetTrainingPlanImageContentAsync(resourceName, CancellationToken.None);

        /// <summary>
        /// Typed as string, so a plain-text answer is returned as it arrives, while a body starting
        /// with a quote is parsed as a JSON string and unquoted; resourceName is escaped into the
        /// path like an id.
        /// </summary>
        public Task<string> GetTrainingPlanImageContentAsync(string resourceName, CancellationToken cancellationToken)
            => SendAsync<string>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.ContentImage, resourceName), null, cancellationToken);

        public Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync()
            => GetTrainingPlanMemberSettingsAsync(CancellationToken.None);

        public Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync(CancellationToken cancellationToken)
            => SendAsync<TrainingPlanMemberSettingsData>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.MemberSettings), null, cancellationToken);

        public Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings)
            => SetTrainingPlanMemberSettingsAsync(settings, CancellationToken.None);

        /// <summary>
        /// PUT with the settings as the JSON body; the reply body is discarded, so any settings the
        /// server sends back are not seen here.
        /// </summary>
        public Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Put, Route(WellKnownRoutes.TrainingPlans.MemberSettings), settings, cancellationToken);

        public Task<List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync()
            => GetTrainingPlanMemberPlansAsync(CancellationToken.None);

        public Task<List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync(CancellationToken cancellationToken)
            => SendAsync<List<TrainingPlanMemberPlanData>>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.MemberPlans), null, cancellationToken);

        public Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan)
            => StartTrainingPlanMemberPlanAsync(plan, CancellationToken.None);

        /// <summary>
        /// POST of the new plan to the member plans collection; the reply is deserialized as the
        /// result, or null on 204.
        /// </summary>
        public Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan, CancellationToken cancellationToken)
            => SendAsync<TrainingPlanMemberPlanData>(HttpMethod.Post, Route(WellKnownRoutes.TrainingPlans.MemberPlans), plan, cancellationToken);

        public Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId)
            => GetTrainingPlanMemberPlanAsync(memberPlanId, CancellationToken.None);

        /// <summary>
        /// memberPlanId goes into the path here, whereas the workouts list below takes it as a
        /// query value.
        /// </summary>
        public Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId, CancellationToken cancellationToken)
            => SendAsync<TrainingPlanMemberPlanData>(HttpMethod.Get, Route(WellKnownRoutes.TrainingPlans.MemberPlan, memberPlanId), null, cancellationToken);

        public Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update)
            => UpdateTrainingPlanMemberPlanAsync(memberPlanId, update, CancellationToken.None);

        /// <summary>
        /// PATCH to the same route as the member plan GET, sending only the update object and
        /// returning the plan parsed from the reply.
        /// </summary>
        public Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update, CancellationToken cancellationToken)
            => SendAsync<TrainingPlanMemberPlanData>(HttpMethod.Patch, Route(WellKnownRoutes.TrainingPlans.MemberPlan, memberPlanId), update, cancellationToken);

        public Task<List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId)
            => GetTrainingPlanMemberWorkoutsAsync(memberPlanId, CancellationToken.None);

        /// <summary>
        /// A null memberPlanId is dropped by WithQuery, so the request then goes out with no query
        /// at all.
        /// </summary>
        public Task<List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId, CancellationToken cancellationToken)
            => SendAsync<List<TrainingPlanMemberWorkoutData>>(HttpMethod.Get, WithQuery(Route(WellKnownRoutes.TrainingPlans.MemberWorkouts), ("memberPlanId", memberPlanId)), null, cancellationToken);

        public Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout)
            => PostTrainingPlanMemberWorkoutAsync(workout, CancellationToken.None);

        /// <summary>
        /// POSTs the workout to the same route the list call reads, keeping no reply body.
        /// </summary>
        public Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Post, Route(WellKnownRoutes.TrainingPlans.MemberWorkouts), workout, cancellationToken);
    }
}
