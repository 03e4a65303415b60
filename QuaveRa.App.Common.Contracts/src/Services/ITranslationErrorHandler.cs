/*
 * Turns a description string into an ErrorResult, in synchronous and asynchronous forms.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface ITranslationErrorHandler
	{
		Task<ErrorResult> HandleErrorAsync(string description);

		ErrorResult HandleError(string description);
	}
}
