/*
 * Turns an exercise summary into a short localized target label, such as a set count, a duration,
 * a repetition count or a distance. Convert passes the exercise to BuildTarget, which checks the
 * cases in a fixed order and reads format strings through GetTranslation, with CheckPlural
 * choosing singular or plural keys. Any other value, or an exercise without a usable target,
 * yields null, and converting back throws.
 */
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.WellKnown;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Converters
{
    public class TrainingExerciseTargetConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public TrainingExerciseTargetConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TrainingPlanExerciseSummaryDataUI exercise)
            {
                return BuildTarget(exercise);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private string GetTranslation(string key)
        {
            return _translationService.GetTranslation(key, "TrainingPlanExerciseSummaryDataUIText", false, false, false);
        }

        private string CheckPlural(int value, string pluralKey, string singleKey)
        {
            // The singular key is used only when the value is exactly 1, so 0 takes the plural
            // form.
            var key = value == 1 ? singleKey : pluralKey;
            var text = GetTranslation(key);
            return string.Format(text, value);
        }

        private string BuildTarget(TrainingPlanExerciseSummaryDataUI exercise)
        {
            var totalDuration = exercise.DurationInSeconds;
            // Integer division truncates, so 150 seconds gives 2.
            var minDuration = totalDuration / 60;

            var setCount = exercise.Sets?.Count() ?? 0;

            // A count above one outranks every other case, so a timed exercise with three sets
            // still shows its set count.
            if (setCount > 1)
            {
                var text = GetTranslation("TrainingExerciseSets");
                return string.Format(text, setCount);
            }

            if (exercise.IsTimedExercise)
            {
                // Below 60 seconds the label is in seconds, so 45 uses the seconds plural, while
                // 90 becomes 1 and uses the singular minute key.
                return totalDuration < 60 ? CheckPlural(totalDuration, "TrainingExerciseSecs", "TrainingExerciseSec") : CheckPlural(minDuration, "TrainingExerciseMins", "TrainingExerciseMin");
            }

            // Only the first set's target with the lowest Position is considered.
            var target = exercise.Sets?.FirstOrDefault()?.Targets?.OrderBy(t => t.Position).FirstOrDefault();

            // A missing target or a non-integer value such as "2.5" ends here.
            if (!int.TryParse(target?.Value, out var targetValue))
            {
                // No fallback
                return null;
            }

            if (target.Name.Equals(WellKnownTrainingTargets.Reps, StringComparison.InvariantCultureIgnoreCase))
            {
                return CheckPlural(targetValue, "TrainingExerciseRepetitions", "TrainingExerciseRepetition");
            }

            if (target.Name.Equals(WellKnownTrainingTargets.Distance, StringComparison.InvariantCultureIgnoreCase))
            {
                // Only whole kilometres switch units, so 2000 gives 2 but 1500 or 800 stay in
                // metres.
                if (targetValue < 1000 || targetValue % 1000 != 0)
                {
                    // Meters.
                    return string.Format(GetTranslation("TrainingExerciseMetres"), targetValue);
                }

                // Kilometers.
                return CheckPlural(targetValue / 1000, "TrainingExerciseKms", "TrainingExerciseKm");
            }

            // Targets with any other name get no label.
            return null;
        }
    }
}
