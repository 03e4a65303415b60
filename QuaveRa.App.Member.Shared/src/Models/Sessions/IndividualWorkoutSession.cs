/*
 * Session subtype for individual workouts; it adds no members of its own.
 */
using QuaveRa.App.Member.Shared.AppModels.GymSessions;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class IndividualWorkoutSession : Session
    {
    }
}
