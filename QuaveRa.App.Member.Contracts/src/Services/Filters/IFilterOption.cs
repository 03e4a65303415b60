/*
 * Defines a filter option that pairs an identifier with a test of whether a given value matches
 * it.
 */
namespace QuaveRa.App.Member.Contracts.Services.Filters
{
    public interface IFilterOption
    {
        object Id { get; set; }

        bool Match(object value);
    }
}
