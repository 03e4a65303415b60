/*
 * Turns a bound Gym into a list of opening-hours lines. The gym's descriptions are used as they
 * are when there are any; otherwise the standard times are grouped by the injected
 * IAccessHoursBuilder, and each group is formatted as day then time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.Builders.AccessHours;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymInfo
{
    /// <summary>
    /// Opening hours of a gym, one line each: the gym's own descriptions when it has them,
    /// otherwise its standard opening times grouped by day ("Monday - Friday 06:00 - 22:00").
    /// </summary>
    public class OpeningHoursTextConverter : IValueConverter
    {
        private readonly IAccessHoursBuilder _accessHoursBuilder;

        public OpeningHoursTextConverter(IAccessHoursBuilder accessHoursBuilder)
        {
            _accessHoursBuilder = accessHoursBuilder;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a Gym, or a gym without access data, gives an empty array
            // rather than null.
            if (!(value is Gym gym) || gym.GymAccess == null)
            {
                return Array.Empty<string>();
            }

            var descriptions = gym.GymAccess.OpeningHours?.OpeningHoursDescriptions;
            // A null list and an empty list both fall through to the built standard times.
            if (descriptions?.Any() == true)
            {
                return descriptions.ToList();
            }

            // Missing standard times reach the builder as null. Each built entry becomes "Day
            // Time", so Day "Monday - Friday" and Time "06:00 - 22:00" give "Monday - Friday 06:00
            // - 22:00".
            return _accessHoursBuilder.ConvertTimes(gym.GymAccess.StandardOpeningTimes?.ToArray())
                .Select(time => $"{time.Day} {time.Time}")
                .ToList();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings work; a write back throws.
            throw new NotSupportedException();
        }
    }
}
