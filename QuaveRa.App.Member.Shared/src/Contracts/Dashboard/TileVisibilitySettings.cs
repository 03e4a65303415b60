using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Member;

namespace QuaveRa.App.Member.Shared.Contracts.Dashboard
{
    /// <summary>
    /// What the tile visibility rules decide on: the member and their membership level.
    /// </summary>
    public class TileVisibilitySettings
    {
        public MemberDetails Member { get; set; }

        public MembershipLevel MembershipLevel { get; set; }
    }
}
