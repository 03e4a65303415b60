/*
 * Holds a replaceable set of activity filter options and performs no logic itself.
 */
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Providers
{
    public class ActivityFilterDataProvider : IActivityFilterDataProvider
    {
        public ActivityFilterEditableOptionsModel FilterOptions { get; set; }
    }
}
