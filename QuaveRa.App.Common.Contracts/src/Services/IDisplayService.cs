/*
 * Sets or resets screen brightness and exposes a settable sleep flag.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IDisplayService
	{
		void SetBrightness(float brightness);

		void ResetBrightness();

		bool SleepEnabled { get; set; }
	}
}
