/*
 * Holds one streak condition period, from Start to End, with an optional timestamp of when the
 * condition was met. The constructor rejects a period whose start is not strictly before its end,
 * and a first-ever flag that has no timestamp; both cases throw StreakInvalidOperationException.
 * IsMet is derived from MetTimestamp and is not stored separately.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public class ConditionResult : IConditionResult
    {
        private readonly string _exceptionMessageStart = "When creating ConditionResult object,";

        public LocalDate Start { get; }
        public LocalDate End { get; }
        public LocalDateTime? MetTimestamp { get; }
        /// <summary>
        /// A result is met exactly when a timestamp was supplied, so IsMet and MetTimestamp can
        /// never disagree.
        /// </summary>
        public bool IsMet => MetTimestamp.HasValue;
        public bool IsFirstEverConditionMet { get; }

        public ConditionResult( LocalDate       start,
                                LocalDate       end,
                                LocalDateTime? metTimestamp = null,
                                bool isFirstEverConditionMet = false )
        {
            // Equal dates are rejected too: a start and end on the same day throws.
            if( start >= end )
            {
                throw new StreakInvalidOperationException( _exceptionMessageStart + " start must be less than end" );
            }

            if( !metTimestamp.HasValue && isFirstEverConditionMet )
            {
                throw new StreakInvalidOperationException( _exceptionMessageStart + " metTimestamp must have a value if isFirstEverConditionMet is true" );
            }

            Start                   = start;
            End                     = end;
            MetTimestamp            = metTimestamp;
            IsFirstEverConditionMet = isFirstEverConditionMet;
        }
    }
}
