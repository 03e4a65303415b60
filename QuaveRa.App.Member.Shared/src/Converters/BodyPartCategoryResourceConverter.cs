/*
 * Looks up a body part category by id in the cached resource metadata and returns one of its
 * fields, picked by the converter parameter, for display in a binding.
 */
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class BodyPartCategoryResourceConverter : IValueConverter
    {
        private readonly IResourceMetadataService _resourceMetadataCache;

        public BodyPartCategoryResourceConverter(IResourceMetadataService resourceMetadataCache)
        {
            _resourceMetadataCache = resourceMetadataCache;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs a non-empty id as the value and a field name string as the parameter; any
            // other input returns null.
            if (value is string planId && parameter is string field && !string.IsNullOrEmpty(planId))
            {
                // Matching uses the exact id and takes the first hit; a null category list or no
                // match gives null.
                var category = _resourceMetadataCache.Metadata.BodyPartCategories?.FirstOrDefault(x => x.Id == planId);

                if (category == null)
                {
                    return null;
                }

                // The parameter must equal a property name exactly (HeroImageName,
                // WorkoutImageName or Name); any other name falls through to null.
                switch (field)
                {
                    case nameof(category.HeroImageName):
                        return category.HeroImageName;
                    case nameof(category.WorkoutImageName):
                        return category.WorkoutImageName;
                    case nameof(category.Name):
                        return category.Name;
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
