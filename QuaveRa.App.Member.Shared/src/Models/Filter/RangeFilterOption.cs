/*
 * Matches a value that is boxed as exactly T and lies inside Critera, bounds included. For T int,
 * a boxed long 15 fails even when 15 is in range.
 */
using System;
using QuaveRa.App.Member.Contracts.Services.Filters;
namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public class RangeFilterOption<T> : IFilterOption where T : struct, IComparable
    {
        public object Id { get; set; }

        public FilterRange<T> Critera { get; set; }

        public bool Match(object value)
        {
            if (value is T typed == false)
            {
                return false;
            }

            return Critera.Contains(typed);
        }
    }
}
