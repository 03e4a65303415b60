/*
 * Resets cached member account details and returns a bool; the optional flag, true by default,
 * controls publishing of a member-account-details reset event.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using QuaveRa.Api.Gateway;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using Prism.Events;
using QuaveRa.App.Member.Shared.Events;

namespace QuaveRa.App.Member.Shared.Services.Cache
{
    public interface ICachesResetService
    {
        Task<bool> ResetMemberAccountDetailsCachesAsync(bool shouldPublishMemberAccountDetailsResetEvent = true);
    }
}
