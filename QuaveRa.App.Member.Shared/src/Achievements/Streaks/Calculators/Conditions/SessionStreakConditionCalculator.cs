/*
 * Decides, for one date range, whether the member logged a qualifying session. It uses sessions
 * that InitializeAsync loads once from the workout session service and keeps in Sessions. Evaluate
 * filters that list by exact session type and by date, then wraps the earliest match in a
 * ConditionResult.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Services.Sessions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Conditions
{
    public class SessionStreakConditionCalculator : IStreakConditionCalculator
    {
        private readonly IWorkoutSessionService _workoutSessionService;
        protected IList<Session> Sessions;
                
        /// <summary>
        /// Types are matched by GetType equality, so subclasses of a listed type are not counted;
        /// derived calculators can replace this array.
        /// </summary>
        protected Type[] SupportedSessionTypes = {typeof(GymVisitSession)};
        
        public SessionStreakConditionCalculator(IWorkoutSessionService workoutSessionService)
        {
            _workoutSessionService = workoutSessionService;
        }

        /// <summary>
        /// Must finish before Evaluate; until then Sessions is null and Evaluate reports no session
        /// instead of throwing.
        /// </summary>
        public async Task InitializeAsync()
        {
            Sessions = await _workoutSessionService.GetAllSessionsSinceAchievementsStartDate();
        }
        
        public IConditionResult Evaluate(LocalDate start, LocalDate end)
        {
            if (start >= end)
            {
                throw new StreakInvalidOperationException("When calling Evaluate in SessionStreakConditionCalculator, start cannot be greater or equal to end.");
            }

            // Both date bounds are inclusive, and ordering by StartTime picks the earliest
            // qualifying session in the range.
            var fetchedSession = Sessions?.Where(x => SupportedSessionTypes.Contains(x.GetType()))
                .Where(x => x.StartTime.Date >= start && x.StartTime.Date <= end)
                .OrderBy(x => x.StartTime)
                .FirstOrDefault();

            // Counts supported sessions across the whole loaded list, not only the range, so this
            // is true only when the single loaded supported session falls in this range.
            bool isOnlySupportedSessionTypeForPeriod = fetchedSession != null
                && Sessions?.Count(x => SupportedSessionTypes.Contains(x.GetType())) == 1;

            return new ConditionResult(start, end, fetchedSession?.StartTime, isOnlySupportedSessionTypeForPeriod);
        }
    }
}
