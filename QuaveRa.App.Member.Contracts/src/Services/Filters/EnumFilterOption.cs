/*
 * Matches a value through Enum.Equals against one enum criterion. Null fails, and so does a plain
 * int with the same number, because the types differ.
 */
using System;

namespace QuaveRa.App.Member.Contracts.Services.Filters
{
    public class EnumFilterOption<T> : IFilterOption where T : Enum
    {
        public object Id { get; set; }

        public T Critera { get; set; }

        public bool Match(object value)
        {
            return Critera.Equals(value);
        }
    }
}
