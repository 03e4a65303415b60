/*
 * Wraps a single URL string produced from translated URL data.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Shared
{
    public sealed class TranslatedUrl
    {
        public string Url { get; set; }
    }
}
