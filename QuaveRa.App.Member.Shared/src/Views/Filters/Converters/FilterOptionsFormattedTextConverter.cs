/*
 * Turns a list of FilterOptionModel items into a FormattedString that lists the checked ones. When
 * all items are checked, the binding parameter text is shown instead. Otherwise each checked name
 * gets its own span, with separator spans between names. Spaces and hyphens are swapped for
 * non-breaking forms so a line can wrap only at separators.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Activities;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.Converters
{
    public class FilterOptionsFormattedTextConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public FilterOptionsFormattedTextConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string none = GetTranslation("None");
            // Anything that is not an enumerable of FilterOptionModel yields null.
            List<FilterOptionModel> list = (value as IEnumerable<FilterOptionModel>)?.ToList();
            if (list == null)
            {
                return null;
            }

            var formattedText = new FormattedString();
            
            List <FilterOptionModel> selectedFilters = list.Where(o => o.IsChecked).ToList();

            // An empty list also counts as all checked, since 0 equals 0, so it shows the
            // parameter text. A non-string parameter gives a span with null text.
            if (selectedFilters.Count == list.Count)
            {
                string allKeyword = parameter as string;
                formattedText.Spans.Add(new Span {Text = allKeyword});
            }
            else 
            {
                string separator = GetTranslation("ListSeparator");

                foreach (var item in selectedFilters)
                {
                    string selectedItem = string.IsNullOrWhiteSpace(item.Name) ? none.ToString() : item.Name;

                    //replace space and - in order to make this text non-breakable
                    selectedItem = MakeNonBreakable(selectedItem);

                    // A separator span goes before every name except the first, so three names
                    // produce five spans.
                    if (formattedText.Spans.Any())
                    {
                        formattedText.Spans.Add(new Span {Text = separator});
                    }

                    formattedText.Spans.Add(new Span {Text = selectedItem});
                }
            }
            return formattedText;
        }

        private string MakeNonBreakable(string s)
        {
            if (s == null)
            {
                return null;
            }

            s = s.Trim();
            // After trimming, spaces become U+00A0 and the hyphen becomes the non-breaking hyphen
            // U+2011.
            s = s.Replace(' ', '\u00A0');
            s = s.Replace('-', '‑');
            return s;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private string GetTranslation(string key)
        {
            return _translationService.GetTranslation(key, "FilterOptionsFormattedTextConverterText", false, false, false);
        }
    }
}
