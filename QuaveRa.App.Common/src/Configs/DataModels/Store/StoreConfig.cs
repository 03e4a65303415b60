/*
 * App store settings holding one string per platform, Android and iOS.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Store
{
    public class StoreConfig : IStoreConfig
    {
        public string Android { get; set; }

        public string Ios { get; set; }
    }
}
