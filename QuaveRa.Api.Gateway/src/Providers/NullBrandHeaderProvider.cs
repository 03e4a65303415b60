/*
 * Brand header provider whose task always completes with null, so the preprocessor sends no brand
 * header.
 */
namespace QuaveRa.Api.Gateway.Providers
{
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;

    public class NullBrandHeaderProvider : IBrandHeaderProvider
    {
        public Task<string> GetBrandHeaderAsync()
        {
            return Task.FromResult(null as string);
        }
    }
}
