/*
 * Filter option that matches only a boxed bool equal to Critera; null or non-bool values never
 * match.
 */
using QuaveRa.App.Member.Shared.Models;

namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public class BoolFilterOption : IFilterOption
    {
        public object Id { get; set; }
        public bool Critera { get; set; }

        public bool Match(object value)
        {
            return Critera.Equals(value);
        }
    }
}
