/*
 * Asynchronously takes an HttpRequestMessage and returns an HttpRequestMessage, which need not be
 * the same instance.
 */
using System.Net.Http;
using System.Threading.Tasks;

using IdentityModel.Client;

namespace QuaveRa.App.Member.Shared.Services.Authentication
{
    public interface IAuthHttpClientHelper
    {
        Task<HttpRequestMessage> UpdateRequestAsync(HttpRequestMessage request);
    }
}
