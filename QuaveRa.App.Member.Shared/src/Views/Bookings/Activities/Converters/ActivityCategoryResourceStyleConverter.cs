/*
 * Builds a Xamarin.Forms Style coloured for an activity's class category, which it finds by name
 * in the resource metadata. The bound value is the category name, and StyleTargetType chooses
 * which kind of Style is produced and which colours it sets, while BaseStyle supplies inherited
 * settings for labels and buttons. A new Style is created on every call, and null is returned when
 * no category or no supported target type matches.
 */
using System;
using System.Globalization;
using System.Linq;
using Prism.Ioc;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Converters
{
    public class ActivityCategoryResourceStyleConverter : IValueConverter
    {
        /// <summary>
        /// Source of the ClassCategories list that is read on every conversion.
        /// </summary>
        private readonly IResourceMetadataService _resourceMetadataCache;

        /// <summary>
        /// Parent of the generated label and button styles; when it is null those two target types
        /// yield null, while PgStackLayout does not use it.
        /// </summary>
        public Style BaseStyle { get; set; }

        /// <summary>
        /// Must be set before conversion: when it is null, Convert returns null without looking up
        /// the category.
        /// </summary>
        public Type StyleTargetType { get; set; }

        /// <summary>XAML declares it in resources, so it takes the service from the app's container.</summary>
        public ActivityCategoryResourceStyleConverter() : this(ContainerProvider.Container.Resolve<IResourceMetadataService>())
        {
        }

        public ActivityCategoryResourceStyleConverter(IResourceMetadataService resourceMetadataCache)
        {
            _resourceMetadataCache = resourceMetadataCache;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string classCategory && StyleTargetType != null)
            {
                // The name match is exact and case-sensitive; an unknown name falls back to the
                // entry named Default, so a category missing from the metadata still gets colours
                // if Default exists.
                var categoryData = _resourceMetadataCache.Metadata.ClassCategories?.FirstOrDefault(a => a.Name == classCategory)
                    ?? _resourceMetadataCache.Metadata.ClassCategories?.FirstOrDefault(a => a.Name == "Default");

                // Reached when ClassCategories is null or holds neither the name nor Default.
                if (categoryData == null) return null;

                // Labels get PrimaryColor as background and SecondaryColor as text, both parsed
                // from hex strings by Color.FromHex.
                if (StyleTargetType == typeof(PgLabel) && BaseStyle != null)
                {
                    return new Style(StyleTargetType)
                    {
                        BasedOn = BaseStyle,
                        Setters =
                        {
                            new Setter
                            {
                                Property = VisualElement.BackgroundColorProperty,
                                Value = Color.FromHex(categoryData.PrimaryColor)
                            },
                            new Setter
                            {
                                Property = Label.TextColorProperty,
                                Value = Color.FromHex(categoryData.SecondaryColor)
                            }
                        }
                    };
                }

                // Stack layouts get only the PrimaryColor background and no parent style.
                if (StyleTargetType == typeof(PgStackLayout))
                {
                    return new Style(StyleTargetType)
                    {
                        Setters =
                        {
                            new Setter
                            {
                                Property = VisualElement.BackgroundColorProperty,
                                Value = Color.FromHex(categoryData.PrimaryColor)
                            }
                        }
                    };
                }

                // Buttons use only SecondaryColor, for both border and text.
                if (StyleTargetType == typeof(PgButton) && BaseStyle != null)
                {
                    return new Style(StyleTargetType)
                    {
                        BasedOn = BaseStyle,
                        Setters =
                        {
                            new Setter
                            {
                                Property = Button.BorderColorProperty,
                                Value = Color.FromHex(categoryData.SecondaryColor)
                            },
                            new Setter
                            {
                                Property = Button.TextColorProperty,
                                Value = Color.FromHex(categoryData.SecondaryColor)
                            }
                        }
                    };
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
