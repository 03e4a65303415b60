/*
 * Launches a share action with a title and the text to share.
 */
namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IShareLauncherService
    {
        void LaunchShare(string shareTitle, string textToShare);
    }
}
