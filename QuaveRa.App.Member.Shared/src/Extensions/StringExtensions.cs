/*
 * Helpers for choosing a singular, plural or zero form from a comma-separated format string, and
 * for checking string arrays for null or empty entries.
 */
using System;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Given "{0} item, {0} items, none", 1 gives "1 item", 3 gives "3 items", and 0 or any
        /// negative gives "none"; with only two parts the zero form is an empty string, and with
        /// one part that part also serves as the plural.
        /// </summary>
        public static string GrammaticalNumberFormat(this string value, int number)
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    return value;
                }

                string[] items = value.Split(',');

                if (items.Length == 0)
                {
                    return value;
                }

                string singularString = items.Length > 0 ? items[0].Trim() : "";

                string pluralString = items.Length > 1 ? items[1].Trim() : singularString;

                string zeroString = items.Length > 2 ? items[2].Trim() : "";

                if (number <= 0)
                {
                    return String.Format(zeroString, number);
                }
                else
                {
                    if (number == 1)
                    {
                        return String.Format(singularString, number);
                    }
                    else
                    {
                        return String.Format(pluralString, number);
                    }
                }
            }
            catch (Exception ex)
            {
                // A malformed format, such as an unmatched brace, yields an error text instead of
                // throwing.
                return String.Format("Error: {0}", ex);
            }

        }

        public static bool IsAnyStringNullOrEmpty(this string[] values)
        {
            return values.Any(string.IsNullOrEmpty);
        }
    }
}
