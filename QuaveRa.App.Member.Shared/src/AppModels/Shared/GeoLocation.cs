/*
 * A point given as longitude and latitude in double precision.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Shared
{
    public class GeoLocation
    {
        public double Longitude { get; set; }

        public double Latitude { get; set; }
    }
}
