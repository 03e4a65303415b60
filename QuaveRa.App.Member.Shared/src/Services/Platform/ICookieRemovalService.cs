/*
 * Asynchronously removes cookies as one operation, with no per-cookie selection.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface ICookieRemovalService
    {
        Task RemoveAllAsync();
    }
}
