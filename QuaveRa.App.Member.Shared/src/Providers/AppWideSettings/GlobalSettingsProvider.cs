/*
 * Detects the first launch since install: the constructor checks Application.Current.Properties
 * for a marker key, then writes the marker and starts saving it, so later launches report false.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Providers.AppWideSettings
{
    public class GlobalSettingsProvider : IGlobalSettingsProvider
    {
        private const string HasBeenRunKey = "HasBeenRun";

        public bool IsFirstSessionSinceInstall { get; private set; }

        public GlobalSettingsProvider() => LoadSettings();

        /// <summary>
        /// Clears only the in-memory flag; the stored marker is untouched.
        /// </summary>
        public Task ClearFirstSession() => Task.Run(() => IsFirstSessionSinceInstall = false);

        private void LoadSettings()
        {
            IsFirstSessionSinceInstall = !Application.Current.Properties.ContainsKey(HasBeenRunKey);

            Application.Current.Properties[HasBeenRunKey] = true;
            Application.Current.SavePropertiesAsync();
        }
    }
}
