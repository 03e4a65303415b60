/*
 * Exposes a single parameterless setup call for image loading.
 */
namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IFFImageLoadingInitializationService
    {
        void Initialize();
    }
}
