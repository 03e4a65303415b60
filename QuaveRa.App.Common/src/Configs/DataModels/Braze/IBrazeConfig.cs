/*
 * Contract for Braze settings, typed with the concrete Android and iOS sub-config classes from
 * this namespace.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Braze
{
    public interface IBrazeConfig
    {
        AndroidSubConfig Android { get; set; }

        string Endpoint { get; set; }

        IosSubConfig Ios { get; set; }

        int MinimumTriggerTimeSeconds { get; set; }
    }
}
