/*
 * Contract for live chat connection settings: a channel id and a server URL.
 */
namespace QuaveRa.App.Common.Configs.DataModels.LiveChat
{
    public interface ILiveChatConfig
    {
        string ChannelId { get; set; }

        string ServerUrl { get; set; }
    }
}
