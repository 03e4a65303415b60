/*
 * Declares launching an email or phone Uri, resolving to a bool.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Helpers.System
{
    public interface IEmailAndPhoneLauncher
    {
        Task<bool> LaunchAsync(Uri emailOrPhoneUri);
    }
}
