/*
 * Translates a bound value by selecting one of several keys listed in XAML. TranslateParameters
 * holds TranslateParam entries with a key, an optional category and an Id, plus a shared Category
 * and a UseLookup switch. The switch decides whether the value is matched against entry Ids or
 * used as a position in the list. The chosen entry's key is then translated.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class TranslateParam
    {
        public string Category { get; set; }
        public string Key { get; set; }
        public object Id { get; set; }
    }

    /// <summary>
    /// Category here is the fallback for entries that leave their own Category null.
    /// </summary>
    public class TranslateParameters : Collection<TranslateParam>
    {
        public bool UseLookup { get; set; }
        public string Category { get; set; }
    }

    public class TranslateParametersConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public TranslateParametersConverter( ITranslationService translationService )
        {
            _translationService = translationService;
        }

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if(parameter is TranslateParameters translateParameters)
            {
                TranslateParam selected = null;

                if(translateParameters.UseLookup)
                {
                    if(value != null)
                    {
                        string lookupValue = value.ToString();

                        // As in LookupParametersConverter, the text forms are compared, so the
                        // value 3 matches an Id of "3". The first matching entry wins.
                        selected = translateParameters.FirstOrDefault( v => lookupValue.Equals( v.Id.ToString() ) );
                    }
                }
                else
                {
                    // Index mode takes only a boxed int in range. For example, 1 in a three-entry
                    // list selects the second entry, while "1" as a string or 3 selects nothing.
                    if(value is int lookUpIndex && lookUpIndex >= 0 && lookUpIndex < translateParameters.Count)
                    {
                        selected = translateParameters[ lookUpIndex ];
                    }
                }

                if(selected != null)
                {
                    try
                    {
                        // An entry's own category takes priority. For example, an entry with a
                        // null Category in a list whose Category is "Plans" is translated under
                        // "Plans".
                        string category = selected.Category ?? translateParameters.Category;
                        return _translationService.GetTranslation(selected.Key, category, false, false, false);
                    }
                    catch(Exception ex)
                    {
                        return "Error";
                    }
                }
            }

            // Reached when the parameter is not TranslateParameters or no entry was selected.
            return null;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
