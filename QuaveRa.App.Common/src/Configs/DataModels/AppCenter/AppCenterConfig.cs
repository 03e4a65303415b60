/*
 * Groups the App Center settings into one Android and one iOS object.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppCenter
{
    public class AppCenterConfig : IAppCenterConfig
    {
        public AndroidSubConfig Android { get; set; }

        public IosSubConfig Ios { get; set; }
    }
}
