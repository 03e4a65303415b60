/*
 * A text message with a severity level; UrlMessage extends it.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Messages
{
    public class Message
    {
        public string Text { get; set; }
        public MessageLevel Level { get; set; }
    }
}
