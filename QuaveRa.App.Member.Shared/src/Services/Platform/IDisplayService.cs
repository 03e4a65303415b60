/*
 * Sets screen brightness as a float, restores it with ResetBrightness, and gets or sets whether
 * the device may sleep.
 */
namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IDisplayService
    {
        void SetBrightness(float brightness);

        void ResetBrightness();

        bool SleepEnabled { get; set; }
    }
}
