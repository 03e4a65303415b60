/*
 * Holds the App Center app secret for the iOS platform.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppCenter
{
    public class IosSubConfig : IIosSubConfig
    {
        public string AppSecret { get; set; }
    }
}
