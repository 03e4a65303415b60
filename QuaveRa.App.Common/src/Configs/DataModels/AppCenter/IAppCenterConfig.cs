/*
 * Contract grouping per-platform App Center settings as concrete sub-config classes.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppCenter
{
    public interface IAppCenterConfig
    {
        AndroidSubConfig Android { get; set; }

        IosSubConfig Ios { get; set; }
    }
}
