/*
 * Pairs a gym with a distance to it in kilometres.
 */
using QuaveRa.App.Member.Shared.AppModels.Gyms;

namespace QuaveRa.App.Member.Shared.AppModels.Guest
{
    public class GymDistance
    {
        public Gym Gym { get; set; } 
        public double DistanceInKm { get; set; }
    }
}
