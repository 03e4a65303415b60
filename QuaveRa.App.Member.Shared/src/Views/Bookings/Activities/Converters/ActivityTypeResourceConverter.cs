/*
 * Maps an activity type name to an asset from the resource metadata's class types for XAML
 * bindings; only the HeroImageUrl parameter returns anything.
 */
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Converters
{
    public class ActivityTypeResourceConverter : IValueConverter
    {
        private readonly IResourceMetadataService _resourceMetadataCache;

        public ActivityTypeResourceConverter(IResourceMetadataService resourceMetadataCache)
        {
            _resourceMetadataCache = resourceMetadataCache;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string className && !string.IsNullOrEmpty(className))
            {
                // A class type matches when any entry in its Names equals className, ignoring case
                // under invariant rules; the first such type is used.
                var classTypeData = _resourceMetadataCache.Metadata.ClassTypes.FirstOrDefault(x => x.Names.Any(y => string.Equals(y, className, StringComparison.InvariantCultureIgnoreCase)));

                // The lookup runs before the parameter is checked; with no matching type the
                // result is null.
                if (parameter.ToString() == "HeroImageUrl")
                {
                    return classTypeData?.HeroImageUrl;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
