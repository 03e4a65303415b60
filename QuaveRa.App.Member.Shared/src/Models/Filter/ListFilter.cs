/*
 * A set of filter options in which a null list means no restriction. IsInListOrAll passes every
 * value until the first Add creates the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public class ListFilter<T> where T : IFilterOption
    {
        private IList<T> Values { get; set; }
        public ListFilterType Type { get; set; } = ListFilterType.Default;

        /// <summary>
        /// The list is copied, but the options inside it are shared with the source.
        /// </summary>
        public ListFilter<T> Clone()
        {
            return new ListFilter<T>
            {
                Values = Values?.ToList(),
                Type = Type,
            };
        }

        public bool Contains(object item)
        {
            return Values?.Any(c => c.Id.Equals(item)) ?? false;
        }

        public void Add(T item)
        {
            if (Values == null)
            {
                Values = new List<T>();
            }
            
            if (Contains(item) == false)
            {
                Values.Add(item);
            }
        }


        public bool IsInListOrAll(object value)
        {
            return Values == null || Values.Any(d => d.Match(value));
        }

        /// <summary>
        /// Returns true when any option matches any of the values. Once options are present, an
        /// empty values sequence gives false.
        /// </summary>
        public bool IsInListOrAll(IEnumerable<object> values)
        {
            return Values == null || Values.Any(d => values.Any(d.Match));
        }
    }
}
