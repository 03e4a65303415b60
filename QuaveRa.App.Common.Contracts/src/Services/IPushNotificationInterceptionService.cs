/*
 * Handles a push message whose custom parameters come from a provider; isForegroundInterception
 * defaults to false.
 */
using System.Threading.Tasks;

using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPushNotificationInterceptionService
	{
		Task HandleMessageAsync(IPushNotificationCustomParamsProvider paramsProvider, bool isForegroundInterception = false);
	}
}
