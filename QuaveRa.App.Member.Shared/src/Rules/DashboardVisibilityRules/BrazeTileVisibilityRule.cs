/*
 * Provides the shared check for the Braze tile rules. Each subclass says which content card is its
 * own through IsValidContentCard. The first such card in the messaging service's dashboard content
 * makes the tile visible and may rewrite its order and size.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using QuaveRa.App.Member.Shared.Services.Messaging;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public abstract class BrazeTileVisibilityRule : BaseTileVisibilityRule
    {
        private const string ExtrasOrderKey = "Order";
        private const string ExtrasFullWidthKey = "FullWidth";
        private const string ExtrasFullHeightKey = "FullHeight";

        private readonly IMessagingService _messagingService;

        protected abstract bool IsValidContentCard(IContentCard card);

        protected BrazeTileVisibilityRule(IMessagingService messagingService)
        {
            _messagingService = messagingService;
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // Only the first match counts; later cards of the same kind never affect visibility or
            // layout.
            IContentCard contentCard = _messagingService.DashboardContent.FirstOrDefault(IsValidContentCard);

            // Runs before the result is returned, so Details already holds the card's overrides
            // when the tile is shown.
            UpdateTileDetails(contentCard);

            return Task.FromResult(contentCard != null);
        }

        private void UpdateTileDetails(IContentCard contentCard)
        {
            if (contentCard != null)
            {
                // Each extra replaces the constructor value only when it comes back as the
                // expected type. For example, an Order extra of 5 replaces the configured order,
                // and any other result keeps the current value. This method never resets values
                // set by earlier calls.
                if (contentCard.GetExtraInt(ExtrasOrderKey) is int order)
                {
                    Details.Order = order;
                }

                if (contentCard.GetExtraBool(ExtrasFullHeightKey) is bool isFullHeight)
                {
                    Details.IsFullHeight = isFullHeight;
                }

                if (contentCard.GetExtraBool(ExtrasFullWidthKey) is bool isFullWidth)
                {
                    Details.IsFullWidth = isFullWidth;
                }
            }
        }
    }
}
