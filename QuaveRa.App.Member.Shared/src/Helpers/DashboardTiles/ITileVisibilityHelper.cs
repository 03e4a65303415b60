/*
 * Declares tile visibility support: validating settings against member details and membership,
 * ordering visibility rules, and changing the rules container for given tile details.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;

namespace QuaveRa.App.Member.Shared.Helpers.DashboardTiles
{
    public interface ITileVisibilityHelper
    {
        bool IsValidVisibilitySettings(MemberDetails member, Membership membership);

        /// <summary>
        /// Returning IOrderedEnumerable lets callers chain ThenBy to add secondary sort keys.
        /// </summary>
        IOrderedEnumerable<ITileVisibilityRule> OrderVisibilityRules(IEnumerable<ITileVisibilityRule> rules);

        /// <summary>
        /// The container is an ObservableCollection, so any change made to it raises
        /// CollectionChanged for bound views.
        /// </summary>
        void ChangeVisibilityRulesContainerForDetails(ObservableCollection<TileDetails> container, TileDetails details);
    }
}
