/*
 * Holds the Braze app key for Android; it is a different class from the AppCenter class of the
 * same name.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Braze
{
    public class AndroidSubConfig : IAndroidSubConfig
    {
        public string AppKey { get; set; }
    }
}
