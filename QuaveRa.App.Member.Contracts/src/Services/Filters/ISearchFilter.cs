/*
 * Declares a search filter that can be copied, reset and applied to narrow an untyped sequence of
 * results.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Contracts.Services.Filters
{
    public interface ISearchFilter
    {
        ISearchFilter Clone();

        void Reset();

        IEnumerable<object> Apply(IEnumerable<object> input);
    }
}
