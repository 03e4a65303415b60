/*
 * Short codes naming the customer and training APIs.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownApiNames
    {
        public const string CustomerApi = "CAPI";
        public const string TrainingApi = "TAPI";
    }
}
