/*
 * Shows a dialog built from string key-value pairs and completes asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPushNotificationDebugDialogService
	{
		Task ShowDialogAsync(IDictionary<string, string> keyValuePairs);
	}
}
