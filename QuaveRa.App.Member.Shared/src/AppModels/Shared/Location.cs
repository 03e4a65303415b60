/*
 * Pairs a postal address with its geographic coordinates.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Shared
{
    public class Location
    {
        public Address Address { get; set; }

        public GeoLocation GeoLocation { get; set; }
    }

}
