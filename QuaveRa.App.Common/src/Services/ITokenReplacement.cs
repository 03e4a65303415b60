/*
 * Contract resolving tokens in text, with a separate variant for voice output.
 */
namespace QuaveRa.App.Common.Services
{
    public interface ITokenReplacement
    {
        string Resolve(string text);

        string ResolveVoice(string text);
    }
}
