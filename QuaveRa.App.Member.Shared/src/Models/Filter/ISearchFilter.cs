/*
 * Declares a search filter that can be cloned, reset and applied to a sequence of objects.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public interface ISearchFilter
    {
        ISearchFilter Clone();

        void Reset();

        IEnumerable<object> Apply(IEnumerable<object> input);
    }
}
