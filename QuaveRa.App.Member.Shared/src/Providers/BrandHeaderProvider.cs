using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Corporate.Providers;

namespace QuaveRa.App.Member.Shared.Providers
{
    /// <summary>
    /// Gives the customer and training API clients the identifier of the brand the member uses
    /// (e.g. "pguk"), sent with every request.
    /// </summary>
    public class BrandHeaderProvider : QuaveRa.Api.Contracts.Interfaces.IBrandHeaderProvider, QuaveRa.Training.Api.Contracts.Contracts.IBrandHeaderProvider
    {
        private readonly IGroupBrandProvider _groupBrandProvider;

        public BrandHeaderProvider(IGroupBrandProvider groupBrandProvider)
        {
            _groupBrandProvider = groupBrandProvider;
        }

        public Task<string> GetBrandHeaderAsync() => Task.FromResult(_groupBrandProvider.GetActiveGroupBrand()?.Brand?.Identifier);
    }
}
