/*
 * A gym visit Session, flagged when its duration is an estimate.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class GymVisitSession : Session
    {
        public bool IsDurationEstimated { get; set; }
    }
}
