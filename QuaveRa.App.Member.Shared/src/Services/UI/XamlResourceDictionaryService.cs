/*
 * Reads values from the application's XAML resource dictionary. GetValue returns null for a
 * missing key. GetResource returns a value that is already of type T as it is, and looks up a
 * DynamicResource by its key and casts the result. A missing key or any other input gives default,
 * while a found value of the wrong type throws an InvalidCastException.
 */
using QuaveRa.App.Common.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public class XamlResourceDictionaryService : IXamlResourceDictionaryService
    {
        public object GetValue(string key)
        {
            if (Application.Current.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return null;
        }

        public T GetResource<T>(object resource)
        {
            switch (resource)
            {
                case T color:
                    return color;
                case DynamicResource resource1:
                {
                    if (Application.Current.Resources.TryGetValue(resource1.Key, out var value))
                    {
                        return (T)value;
                    }

                    break;
                }
            }

            return default;
        }
    }
}
