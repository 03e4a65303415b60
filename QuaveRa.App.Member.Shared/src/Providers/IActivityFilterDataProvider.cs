using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Providers
{
    public interface IActivityFilterDataProvider
    {
        /// <summary>
        /// The property is settable, so callers can share filter options through one instance.
        /// </summary>
        ActivityFilterEditableOptionsModel FilterOptions { get; set; }
    }
}
