/*
 * Holds the App Center app secret for the Android platform.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppCenter
{
    public class AndroidSubConfig : IAndroidSubConfig
    {
        public string AppSecret { get; set; }
    }
}
