/*
 * Contract for the iOS Braze setting: one app key string.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Braze
{
    public interface IIosSubConfig
    {
        string AppKey { get; set; }
    }
}
