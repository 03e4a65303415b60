/*
 * Opens an email or phone URI through the injected Xamarin.Essentials launcher.
 */
using System;
using Xamarin.Essentials.Interfaces;
using QuaveRa.App.Member.Shared.Helpers.System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Droid.Helpers.System
{
    public class EmailAndPhoneLauncher : IEmailAndPhoneLauncher
    {
        private readonly ILauncher _launcher;

        public EmailAndPhoneLauncher(ILauncher launcher)
        {
            _launcher = launcher;
        }

        public async Task<bool> LaunchAsync(Uri emailOrPhoneUri)
        {
            await _launcher.OpenAsync(emailOrPhoneUri);

            // Returns true once OpenAsync completes. A failure surfaces as an exception from the
            // await rather than as false.
            return true;
        }
    }
}
