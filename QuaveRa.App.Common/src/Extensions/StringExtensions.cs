/*
 * Picks a singular, plural or zero form from a comma-separated pattern according to a count, then
 * formats the count into that form.
 */
using System;

namespace QuaveRa.App.Common.Extensions
{
    public static class StringExtensions
    {
        public static string GrammaticalNumberFormat(this string value, int number)
        {
            try
            {
                if (string.IsNullOrEmpty(value)) return value;

                var split = value.Split(',');
                if (split.Length == 0) return value;

                var single = split.Length > 0 ? split[0].Trim() : "";
                var plural = split.Length > 1 ? split[1].Trim() : single;
                var ifZero = split.Length > 2 ? split[2].Trim() : plural;

                // With "{0} item,{0} items,no items", 0 gives "no items", 1 gives "1 item" and 5
                // gives "5 items". Negative counts use the zero form. A pattern with one form uses
                // it for every count.
                if (number <= 0) return string.Format(ifZero, number);
                if (number == 1) return string.Format(single, number);
                return string.Format(plural, number);
            }
            catch (Exception ex)
            {
                // A bad format string is returned as error text instead of being thrown.
                return $"Error: {ex}";
            }
        }
    }
}
