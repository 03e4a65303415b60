/*
 * Contract for app store settings: one string for Android and one for iOS.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Store
{
    public interface IStoreConfig
    {
        string Android { get; set; }

        string Ios { get; set; }
    }
}
