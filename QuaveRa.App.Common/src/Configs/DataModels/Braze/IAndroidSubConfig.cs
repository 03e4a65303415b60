/*
 * Contract for the Android Braze setting: one app key string.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Braze
{
    public interface IAndroidSubConfig
    {
        string AppKey { get; set; }
    }
}
