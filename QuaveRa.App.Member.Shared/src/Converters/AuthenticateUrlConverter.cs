/*
 * Turns a URL string into a Uri whose query ends with the _authenticate_ marker parameter, keeping
 * any existing query parameters in front of it.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class AuthenticateUrlConverter : IValueConverter
    {
        public static readonly string AuthenticationQueryParam = "_authenticate_";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string url)
            {
                var builder = new UriBuilder(url);
                // The Query getter includes the leading '?', so it is trimmed before joining:
                // query ?a=1 becomes a=1&_authenticate_, and an empty query becomes just
                // _authenticate_.
                builder.Query = string.IsNullOrEmpty(builder.Query) ? AuthenticationQueryParam : builder.Query.TrimStart('?') + '&' + AuthenticationQueryParam;
                return builder.Uri;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
