/*
 * Opens a Uri asynchronously; the returned Task carries no result value.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IExternalBrowserLaunchService
	{
		Task OpenUriAsync(Uri uri);
	}
}
