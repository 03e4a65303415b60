/*
 * A no-op background audio service: closing does nothing, and initialization always reports
 * success.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
  public class NullBackgroundAudioService : IBackgroundAudioService
  {
    public Task CloseAsync() => Task.CompletedTask;

    public Task<bool> InitializeAsync() => Task.FromResult(true);
  }
}
