/*
 * Prompts for a review asynchronously, reporting the result as a bool, and exposes a review URL
 * string.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IRateAndReviewService
	{
		Task<bool> PromptReviewAsync();
		string ReviewUrl { get; }
	}
}
