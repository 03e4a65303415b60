/*
 * Turns a FilterInfoModel into a filter button title, using two localized strings that the
 * constructor's ResolveProperties call supplies under the ClassVideoFilterPageText category.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Filter;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.Converters
{
    [ResourceClass(Category = "ClassVideoFilterPageText")]
    public class FilterButtonTitleConverter : IValueConverter
    {
        /// <summary>
        /// Starts as null; the ResolveProperties call in the constructor is the only code here that
        /// can give it text before Convert reads it.
        /// </summary>
        [ResourceString]
        private readonly string _showAll = null;
        
        [ResourceString]
        private readonly string _showX = null;
        
        public FilterButtonTitleConverter(ITranslationService translationService)
        {
            translationService.ResolveProperties(this);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is FilterInfoModel filter)
            {
                // With every option chosen, e.g. Count 5 and Max 5, the show-all text is returned;
                // with Count 3 the number fills the show-x format.
                return filter.Count == filter.Max ? _showAll : string.Format(_showX, filter.Count);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
