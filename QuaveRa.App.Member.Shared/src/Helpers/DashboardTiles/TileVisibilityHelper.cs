/*
 * Supports the dashboard tile list. It checks that member and membership data exist, orders
 * visibility rules, and adds, replaces or removes a tile's details in an observable list kept
 * sorted by Order. Null inputs are not thrown; each one is recorded as a NullReferenceException
 * through the tracking service, and the method carries on with a fallback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms.Internals;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;

namespace QuaveRa.App.Member.Shared.Helpers.DashboardTiles
{
    public class TileVisibilityHelper : ITileVisibilityHelper
    {
        private readonly ITrackingAppCenterService _trackingAppCenterService;

        public TileVisibilityHelper(ITrackingAppCenterService trackingAppCenterService)
        {
            _trackingAppCenterService = trackingAppCenterService;
        }

        /// <summary>
        /// The exception is created only to be recorded with a fixed tag property, and it is never
        /// thrown.
        /// </summary>
        private void SendTrackingForNullValue(string nullvalue)
        {
            var exception = new NullReferenceException(nullvalue);
            const string NoTrackingTicket = "PG-24203";

            _trackingAppCenterService.TrackError(exception, new Dictionary<string, string>
            {
                {"Ticket", NoTrackingTicket }
            });
        }

        public bool IsValidVisibilitySettings(MemberDetails member, Membership membership)
        {
            if (member != null && membership != null)
            {
                return true;
            }

            // When both are null, two separate errors are recorded.
            if (member == null)
                SendTrackingForNullValue("The member is null");

            if (membership == null)
                SendTrackingForNullValue("The membership is null");

            return false;
        }

        public IOrderedEnumerable<ITileVisibilityRule> OrderVisibilityRules(IEnumerable<ITileVisibilityRule> rules)
        {
            if (rules != null)
            {
                // One error is recorded however many rules lack Details, and those rules are still
                // sorted.
                IEnumerable<ITileVisibilityRule> tilesWithNullDetails = rules.Where(a => a.Details == null);
                if (tilesWithNullDetails.Any())
                    SendTrackingForNullValue("Detail object within a rule is null");

                // Sorts by Priority and then by Details.Order, ascending. A null key from missing
                // Details sorts before any value under the default comparer. The sort is deferred
                // until the result is enumerated.
                return rules.OrderBy(r => r?.Priority).ThenBy(r => r.Details?.Order);
            }

            SendTrackingForNullValue("Rules is null");
            // An empty ordered sequence lets callers chain ThenBy without a null check, and the
            // constant key costs nothing.
            return Enumerable.Empty<ITileVisibilityRule>().OrderBy(x => 1);
        }

        /// <summary>
        /// Tiles are matched by View. For example, with orders [1, 3, 5], a visible, absent tile of
        /// order 4 finds 5 at index 2 and is inserted there, giving [1, 3, 4, 5]. A hidden tile
        /// that is absent is left alone.
        /// </summary>
        public void ChangeVisibilityRulesContainerForDetails(ObservableCollection<TileDetails> container, TileDetails details)
        {
            if (details?.View != null)
            {
                int index = container.IndexOf(tile => tile.View == details.View);

                if (details.IsVisible && index == -1)
                {
                    TileDetails following = container.FirstOrDefault(tile => tile.Order > details.Order);

                    // When no tile has a higher Order, following is null, its index is -1, and the
                    // tile is appended.
                    int followingIndex = container.IndexOf(following);

                    if (followingIndex == -1)
                    {
                        container.Add(details);
                    }
                    else
                    {
                        container.Insert(followingIndex, details);
                    }
                }
                else if (!details.IsVisible && index > -1)
                {
                    container.RemoveAt(index);
                }
                else if(details.IsVisible && index > -1)
                {
                    // Replaces the entry in place, so its position is kept even if its Order
                    // changed.
                    container[index] = details;
                }
            }
            else
            {
                SendTrackingForNullValue("Details View is null");
            }
        }
    }
}
