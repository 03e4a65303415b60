/*
 * Asynchronously fetches the restart-membership URL as a string.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Membership
{
    public interface IRestartMembershipService
    {
        Task<string> GetRestartMembershipUrlAsync();
    }
}
