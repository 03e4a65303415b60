/*
 * A XAML markup extension that picks a value by the current culture and converts it to the target
 * property's type. ProvideValue first rejects an instance with no value set.
 * TryGetValueForLanguage then chooses English, Arabic or Default using the ICultureService
 * resolved at construction. GetTargetType finds the destination type, and ConvertTo parses string
 * values into it. A private sentinel object tells properties never set apart from properties set
 * to null, and when no language matches and Default was never set, the result is null.
 */
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms.Xaml;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Common.Services;
using Prism.Ioc;
using Xamarin.Forms;

namespace QuaveRa.App.Common.MarkupExtensions
{
    /// <summary>
    /// The content property lets the value be written as element content, which sets Default.
    /// </summary>
    [ContentProperty(nameof(Default))]
    public class OnLanguageExtension : IMarkupExtension
    {
        private static readonly object NotSet = new object();

        private readonly ICultureService _cultureService;

        public object Default { get; set; } = NotSet;
        public object English { get; set; } = NotSet;
        public object Arabic { get; set; } = NotSet;

        /// <summary>
        /// ContainerProvider.Container must be assigned before any XAML using this extension is
        /// parsed, since the service is resolved on every instantiation.
        /// </summary>
        public OnLanguageExtension()
        {
            var containerProvider = ContainerProvider.Container;
            _cultureService = containerProvider.Resolve<ICultureService>();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            if (English == NotSet && Arabic == NotSet && Default == NotSet)
            {
                throw new XamlParseException(
                    $"{nameof(OnLanguageExtension)} requires a value to be specified for at least one Language or {nameof(Default)}.");
            }

            if (!TryGetValueForLanguage(out var value))
                return null;

            var valueProvider = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (valueProvider == null)
            {
                throw new ArgumentException();
            }

            var targetType = GetTargetType(valueProvider);

            return ConvertTo(value, targetType);
        }

        private static Type GetTargetType(IProvideValueTarget valueProvider)
        {
            BindableProperty property;
            PropertyInfo pInfo = null;

            // Inside a style Setter the target object is the setter itself, so the type comes from
            // Setter.Property rather than from TargetProperty.
            if (valueProvider.TargetObject is Setter setter)
            {
                property = setter.Property;
            }
            else
            {
                property = valueProvider.TargetProperty as BindableProperty;
                pInfo = valueProvider.TargetProperty as PropertyInfo;
            }

            // A BindableProperty takes priority and a plain CLR PropertyInfo is the fallback;
            // anything else is an error.
            Type targetType = property?.ReturnType;

            if (targetType == null)
            {
                targetType = pInfo?.PropertyType;

                if (targetType == null)
                {
                    throw new InvalidOperationException("Cannot determine property to provide the value for.");
                }
            }

            return targetType;
        }

        private bool TryGetValueForLanguage(out object value)
        {
            try
            {
                string cultureName = _cultureService.CurrentCulture.Name;

                // Matching is on the culture name prefix: en-GB or en-US selects English and ar-SA
                // selects Arabic. A neutral name such as en, or any other language, falls through
                // to Default.
                if (cultureName.StartsWith("en-") && English != NotSet)
                {
                    value = English;
                    return true;
                }
                else if (cultureName.StartsWith("ar-") && Arabic != NotSet)
                {
                    value = Arabic;
                    return true;
                }
            }
            catch
            {
            }

            // This is reached when no language value matched or was set, and also when the culture
            // lookup threw, because that exception is swallowed.
            value = Default;
            return value != NotSet;
        }

        /// <summary>
        /// Only strings are converted; other values, and strings aimed at types not listed below,
        /// are returned as given.
        /// </summary>
        private static object ConvertTo(object sourceValue, Type targetType)
        {
            if (sourceValue is string stringValue)
            {
                // Nullable targets are unwrapped, so int? parses like int.
                if (targetType.GetTypeInfo().IsGenericType && targetType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    targetType = Nullable.GetUnderlyingType(targetType);

                try
                {
                    // Numeric parsing uses the invariant culture, so "12.5" becomes 12.5 for a
                    // double even where the device culture uses a comma as decimal separator.
                    if (targetType == typeof(short))
                    {
                        return short.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(int))
                    {
                        return int.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(long))
                    {
                        return long.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(ushort))
                    {
                        return ushort.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(uint))
                    {
                        return uint.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(ulong))
                    {
                        return ulong.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(float))
                    {
                        return float.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(double))
                    {
                        return double.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                    else if (targetType == typeof(bool))
                    {
                        return bool.Parse(stringValue);
                    }
                    else if (targetType == typeof(char))
                    {
                        // A string that is not exactly one character yields the default char
                        // rather than an error.
                        Char.TryParse(stringValue, out char result);
                        return result;
                    }
                    else if (targetType == typeof(string))
                    {
                        return sourceValue;
                    }
                    else if (targetType == typeof(decimal))
                    {
                        return decimal.Parse(stringValue, CultureInfo.InvariantCulture);
                    }
                }
                catch (FormatException)
                {
                }
            }

            // After a FormatException the original string is returned; other parse errors, such as
            // overflow, are not caught.
            return sourceValue;
        }
    }
}
