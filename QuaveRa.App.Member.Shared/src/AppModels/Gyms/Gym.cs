/*
 * App model of a gym: id, name, status, location, access details, contact info and a time zone
 * string. GymMappingConfig fills it from GymData.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Gyms
{
    public class Gym
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public GymStatus Status { get; set; }

        public Location Location { get; set; }

        public GymAccess GymAccess { get; set; }

        public Contact ContactInfo { get; set; }

        public string TimeZone { get; set; }
    }
}
