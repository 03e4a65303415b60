/*
 * Live chat settings holding the channel id and server URL as strings.
 */
namespace QuaveRa.App.Common.Configs.DataModels.LiveChat
{
    public class LiveChatConfig : ILiveChatConfig
    {
        public string ChannelId { get; set; }

        public string ServerUrl { get; set; }
    }
}
