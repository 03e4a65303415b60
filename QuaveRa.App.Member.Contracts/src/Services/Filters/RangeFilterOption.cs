/*
 * Matches a value only when it is exactly of type T and the FilterRange criterion contains it. A
 * value of any other type, including null or a boxed int when T is long, never matches.
 */
using System;

namespace QuaveRa.App.Member.Contracts.Services.Filters
{
    public class RangeFilterOption<T> : IFilterOption where T : struct, IComparable
    {
        public object Id { get; set; }
        public FilterRange<T> Critera { get; set; }

        public bool Match(object value)
        {
            if (value is T number)
            {
                return Critera.Contains(number);
            }

            return false;
        }
    }
}
