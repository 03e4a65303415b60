/*
 * Declares a filter option with a settable object Id and a match test against any value.
 */
namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public interface IFilterOption
    {
        object Id { get; set; }

        bool Match(object value);
    }
}
