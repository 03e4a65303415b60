/*
 * Configures the global image loading service with an HttpClient built on the supplied handler,
 * fade animations for both cached and freshly loaded images, and fixed header and read timeouts.
 */
using System.Net.Http;
using FFImageLoading;
using FFImageLoading.Config;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
  public class ImageLoadingInitializationHelper : IImageLoadingInitializationHelper
  {
    public void Initialize(HttpMessageHandler clientHandler)
    {
      ImageService.Instance.Initialize(new FFImageLoading.Config.Configuration
      {
        HttpClient = new HttpClient(clientHandler),
        FadeAnimationEnabled = true,
        FadeAnimationForCachedImages = true,
        HttpHeadersTimeout = 30,
        HttpReadTimeout = 60
      });
    }
  }
}
