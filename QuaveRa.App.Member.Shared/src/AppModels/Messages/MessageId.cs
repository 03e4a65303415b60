/*
 * Refers to a message by id and level, with a support flag.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Messages
{
    public sealed class MessageId
    {
        public string Id { get; set; }

        public MessageLevel Level { get; set; }

        public bool IsSupported { get; set; }
    }
}
