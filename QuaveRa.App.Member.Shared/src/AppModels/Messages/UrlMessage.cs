/*
 * A Message that also carries a URL.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Messages
{
    public sealed class UrlMessage : Message
    {
        public string Url { get; set; }
    }
}
