/*
 * Resolves tokens within text, with a separate method for voice text.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface ITokenReplacement
	{
		string Resolve(string text);
		string ResolveVoice(string text);
	}
}
