/*
 * Initializes image loading with an HttpMessageHandler that the caller supplies.
 */
using System.Net.Http;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
    public interface IImageLoadingInitializationHelper
    {
        void Initialize(HttpMessageHandler clientHandler);
    }
}
