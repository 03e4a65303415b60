/*
 * Maps a bound value to an output chosen in XAML. LookupParameters holds LookupParam entries
 * pairing an Id with a Value, plus a Default. The converter returns the Value of the first entry
 * whose Id matches, and the Default otherwise.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class LookupParam
    {
        public object Id { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Being a Collection lets XAML list LookupParam entries as children while setting Default as
    /// an attribute.
    /// </summary>
    public class LookupParameters : Collection<LookupParam>
    {
        public object Default { get; set; }
    }

    public class LookupParametersConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if(parameter is LookupParameters lookupParameters)
            {
                if(value != null)
                {
                    string lookupValue = value.ToString();

                    // The match compares the text forms of both sides, so an int value 2 matches
                    // an Id written as "2". When entries repeat an Id, the first one wins.
                    var selected = lookupParameters.FirstOrDefault( v => lookupValue.Equals( v.Id.ToString() ) );

                    if(selected != null)
                    {
                        return selected.Value;
                    }
                }

                // Reached for a null value or when no Id matches. A parameter that is not
                // LookupParameters gives null instead.
                return lookupParameters.Default;
            }

            return null;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
