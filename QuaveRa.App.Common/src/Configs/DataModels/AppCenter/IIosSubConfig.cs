/*
 * Contract for the iOS App Center setting: one app secret string.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppCenter
{
    public interface IIosSubConfig
    {
        string AppSecret { get; set; }
    }
}
