// Stand-in for ConfigCat's client options and polling modes.
namespace ConfigCat.Client
{
    public class ConfigCatClientOptions
    {
        /// <summary>Where the client reads the flags from.</summary>
        public IConfigCatCache ConfigCache { get; set; }

        public PollingMode PollingMode { get; set; } = PollingModes.ManualPoll;
    }

    public abstract class PollingMode
    {
    }

    public static class PollingModes
    {
        /// <summary>Nothing is fetched in the background; the flags are read only when asked for.</summary>
        public static PollingMode ManualPoll { get; } = new ManualPollMode();

        private sealed class ManualPollMode : PollingMode
        {
        }
    }
}
