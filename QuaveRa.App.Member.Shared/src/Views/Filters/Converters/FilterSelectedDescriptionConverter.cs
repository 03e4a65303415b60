/*
 * Summarizes how many FilterSelectionModel items are selected, using three localized strings that
 * the constructor's ResolveProperties call supplies under the ClassVideoFilterPageText category.
 * Input of any other type gives null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Activities;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.Converters
{
    [ResourceClass(Category = "ClassVideoFilterPageText")]
    public class FilterSelectedDescriptionConverter : IValueConverter
    {
        /// <summary>
        /// These fields start as null; only ResolveProperties can fill them before Convert reads
        /// them.
        /// </summary>
        [ResourceString]
        private readonly string _selectedSingle = null;
        
        [ResourceString]
        private readonly string _selectedMultiple = null;
        
        [ResourceString]
        private readonly string _selectedNone = null;

        public FilterSelectedDescriptionConverter(ITranslationService translationService)
        {
            translationService.ResolveProperties(this);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<FilterSelectionModel> items)
            {
                // Counting walks the sequence once and the single-selection case walks it again,
                // so the sequence must yield the same items both times.
                var count = items.Count(d => d.IsSelected);
                switch (count)
                {
                   case 0:
                     return _selectedNone;
                    case 1:
                    var selectedItem = items.First(d => d.IsSelected);
                    // With exactly one selection, its name goes into the single format. With three
                    // selections, 3 goes into the multiple format instead.
                    return string.Format(_selectedSingle, selectedItem.Name);
                   default:
                       return string.Format(_selectedMultiple, count);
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
