/*
 * Returns one hero image URL of a training plan type found in the cached resource metadata. The
 * bound value is the plan Id, and the parameter names which of the three URLs to return.
 */
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class TrainingTypePlanResourceConverter : IValueConverter
    {
        private readonly IResourceMetadataService _resourceMetadataCache;

        public TrainingTypePlanResourceConverter(IResourceMetadataService resourceMetadataCache)
        {
            _resourceMetadataCache = resourceMetadataCache;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var resourceName = parameter as string;
            var planId = value as string;

            // The first null check is covered by IsNullOrEmpty as well; together they require a
            // non-empty plan Id and a string parameter.
            if (planId != null && resourceName != null && !string.IsNullOrEmpty(planId))
            {
                var plan = _resourceMetadataCache.Metadata.TrainingPlanTypes.FirstOrDefault(x => x.Id == planId);

                // A parameter outside the three names, or a plan Id absent from TrainingPlanTypes,
                // gives null.
                switch (resourceName)
                {
                    case "GoalHeroImageUrl":
                        return plan?.GoalHeroImageUrl;
                    case "PlanHeroImageUrl":
                        return plan?.PlanHeroImageUrl;
                        case "WorkoutHeroImageUrl":
                        return plan?.WorkoutHeroImageUrl;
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
