/*
 * Answers asynchronously whether an app upgrade is required.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.AppUpgrade.Services
{
    public interface IMandatoryUpgradeService
    {
        Task<bool> IsUpgradeRequiredAsync();
    }
}
