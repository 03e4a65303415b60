/*
 * Filter option whose Match is true only for a boxed T equal to Critera; null or plain integers
 * never match.
 */
using System;
using QuaveRa.App.Member.Shared.Models;

namespace QuaveRa.App.Member.Shared.Models.Filter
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
