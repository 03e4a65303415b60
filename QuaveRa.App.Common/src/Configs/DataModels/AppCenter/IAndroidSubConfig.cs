/*
 * Contract for the Android App Center setting: one app secret string.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppCenter
{
    public interface IAndroidSubConfig
    {
        string AppSecret { get; set; }
    }
}
