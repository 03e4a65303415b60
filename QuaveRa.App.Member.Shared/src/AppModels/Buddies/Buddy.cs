/*
 * App model of a buddy: an id, a first and last name, and a count of remaining visits.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Buddies
{
    public sealed class Buddy
    {
        public string Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public int RemainingVisits { get; set; }
    }
}
