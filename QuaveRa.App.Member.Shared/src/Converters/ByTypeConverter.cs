/*
 * Selects an object from a configured list of type-to-object pairs, using the exact runtime type
 * of the bound value.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class ObjectAndType
    {
        public Type Type { get; set; }

        public object Object { get; set; }
    }

    public class ByTypeConverter : IValueConverter
    {
        public ObjectAndType[] ObjectsAndTypes { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is null)
            {
                return null;
            }

            var type = value.GetType();

            // This is exact type equality, so a subclass does not match its base type's entry; the
            // first matching pair wins and no match gives null. ObjectsAndTypes must be set, or
            // FirstOrDefault throws.
            var result = ObjectsAndTypes.FirstOrDefault(x => x.Type == type);

            return result?.Object;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
