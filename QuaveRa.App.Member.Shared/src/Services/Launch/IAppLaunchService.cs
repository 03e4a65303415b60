namespace QuaveRa.App.Member.Shared.Services.Launch
{
    /// <summary>
    /// Launches a third party's app (the platform supplies it); the web counterpart is
    /// IWebLaunchService.
    /// </summary>
    public interface IAppLaunchService : ILaunchService
    {
    }
}
