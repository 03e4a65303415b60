/*
 * Asynchronously produces a URL string for restarting a membership.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IRestartMembershipService
    {
        Task<string> GetRestartMembershipUrlAsync();
    }
}
