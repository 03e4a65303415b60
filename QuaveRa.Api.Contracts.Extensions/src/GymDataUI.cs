/*
 * Extends the V2 gym data with a settable closed flag.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Contracts.Extensions
{
    public class GymDataUI : GymData
    {
        public bool IsClosed { get; set; }
    }
}
