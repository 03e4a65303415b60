namespace QuaveRa.App.Member.Shared.Services.Launch
{
    /// <summary>
    /// Opens a third party's web site in the browser, as the fallback to its app.
    /// </summary>
    public interface IWebLaunchService : ILaunchService
    {
    }
}
