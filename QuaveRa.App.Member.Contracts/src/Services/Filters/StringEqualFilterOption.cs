/*
 * Compares a string to the criterion, ignoring case under the current culture, so "Yoga" matches
 * "yoga". A non-string or null value gives false, while a null criterion throws as soon as a
 * string value arrives.
 */
using System;

namespace QuaveRa.App.Member.Contracts.Services.Filters
{
    public class StringEqualFilterOption : IFilterOption
    {
        public object Id { get; set; }
        public string Critera { get; set; }

        public bool Match(object value)
        {
            if (value is string text)
            {
                return Critera.Equals(text, StringComparison.CurrentCultureIgnoreCase);
            }

            return false;
        }
    }
}
