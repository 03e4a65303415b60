/*
 * Matches only string values equal to Critera, ignoring case under the current culture, so "Yoga"
 * matches "yoga". Values that are not strings always fail.
 */
using System;
namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public class StringEqualFilterOption : IFilterOption
    {
        public object Id { get; set; }

        public string Critera { get; set; }

        public bool Match(object value)
        {
            if (value is string typed == false)
            {
                return false;
            }

            return Critera.Equals(typed, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
