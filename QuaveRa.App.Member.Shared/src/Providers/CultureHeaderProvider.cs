/*
 * Supplies the current culture name, taken from the culture service, to two culture-provider
 * interfaces through one method.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.Training.Api.Contracts.Contracts;

namespace QuaveRa.App.Member.Shared.Providers
{
    public class CultureHeaderProvider : ICultureProvider, QuaveRa.Api.Contracts.Interfaces.ICultureProvider
    {
        private readonly ICultureService _cultureService;

        public CultureHeaderProvider(ICultureService cultureService)
        {
            _cultureService = cultureService;
        }

        public Task<string> GetCurrentCultureNameAsync()
        {
            // The name is read synchronously on each call and wrapped in an already completed
            // task.
            return Task.FromResult(_cultureService.CurrentCulture.Name);
        }
    }
}
