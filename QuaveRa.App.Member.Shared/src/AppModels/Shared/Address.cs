/*
 * A postal address of up to three lines plus town, county and postcode.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Shared
{
    public class Address
    {
        public string Line1 { get; set; }

        public string Line2 { get; set; }

        public string Line3 { get; set; }

        public string Town { get; set; }

        public string County { get; set; }

        public string Postcode { get; set; }
    }
}
