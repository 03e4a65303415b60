/*
 * Looks up the Restart entry in the cached membership options and returns its target URL, or null
 * when no such option is listed.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Services.Membership
{
    public class RestartMembershipService : IRestartMembershipService
    {
        private readonly ICachedMembershipClient _membershipClient;

        public RestartMembershipService(ICachedMembershipClient membershipClient)
        {
            _membershipClient = membershipClient;
        }

        public async Task<string> GetRestartMembershipUrlAsync()
        {
            var membershipOptions = await _membershipClient.GetMembershipOptionsAsync();
            // If several Restart options are listed, the first one is used.
            return membershipOptions.FirstOrDefault(x => x.Option == MembershipOptionType.Restart)?.TargetUrl;
        }
    }
}
