/*
 * Turns a session summary chart's maximum value into either an axis tick interval or an axis
 * maximum, chosen by the binding parameter. The chart type decides how many steps the axis is
 * split into: five or four. Any other parameter, chart type or bound value passes through
 * unchanged.
 */
using QuaveRa.App.Member.Shared.Models.Sessions;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.Converters
{
    public class SessionSummaryGraphConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SessionSummaryChart sessionSummaryChart)
            {
                Func<double, double, double> aggregate;
                if (parameter.ToString() == "interval")
                {
                    aggregate = CalculateInterval;
                }
                else if (parameter.ToString() == "maxAxisValue")
                {
                    aggregate = CalculateMaxAxisValue;
                }
                else
                {
                    return value;
                }

                switch (sessionSummaryChart.Type)
                {
                    case Enums.SessionSummaryType.GymVisits:
                    case Enums.SessionSummaryType.WorkoutTime:
                        return aggregate(sessionSummaryChart.MaxValue, 5);
                    case Enums.SessionSummaryType.GymActivities:
                    case Enums.SessionSummaryType.TrainingWorkouts:
                        return aggregate(sessionSummaryChart.MaxValue, 4);
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private double CalculateInterval(double maxValue, double multiplier)
        {
            // Rounds up so that the interval times the step count covers the maximum; a maximum of
            // 0 gives 0, which is replaced by 1 so the axis still has a usable tick step.
            double interval = Math.Ceiling(maxValue / multiplier);

            return interval != 0 ? interval : 1;
        }

        private double CalculateMaxAxisValue(double maxValue, double multiplier)
        {
            double interval = CalculateInterval(maxValue, multiplier);

            // With 5 steps, a maximum of 12 gives interval 3 and an axis of 15. A maximum of 3 is
            // not above 5, so the axis stays at 5 with interval 1.
            return maxValue > multiplier ? interval * multiplier : multiplier;
        }
    }
}
