/*
 * Supplies an authentication token as a string, obtained asynchronously.
 */
namespace QuaveRa.Common.Contracts.Clients
{
    using System.Threading.Tasks;

    public interface IAuthTokenProvider
    {
        Task<string> GetAuthTokenAsync();
    }
}
