/*
 * Closes the application through a synchronous call with no result.
 */
namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface ICloseAppService
    {
        void CloseApplication();
    }
}
