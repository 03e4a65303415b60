/*
 * Holds the Braze app key for iOS, separate from the AppCenter class.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Braze
{
    public class IosSubConfig : IIosSubConfig
    {
        public string AppKey { get; set; }
    }
}
