// Stand-in for the back ends (customer API, training API, identity server): seed data and in-memory state.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;
using NodaTime.Text;

namespace QuaveRa.Stubs.ApiServer
{
    public sealed class SeedData
    {
        public SeedSettings Settings { get; set; } = new SeedSettings();
        public List<Gym> Gyms { get; set; } = new List<Gym>();
        public Dictionary<string, Level> Levels { get; set; } = new Dictionary<string, Level>();
        public List<Member> Members { get; set; } = new List<Member>();
        public Dictionary<string, string> OptionUrls { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, Dictionary<string, string>> Urls { get; set; } = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, double[]> PostcodeAreas { get; set; } = new Dictionary<string, double[]>();
        public JObject GlobalMessage { get; set; }
        public JObject LiveChat { get; set; }
        public List<ContentCard> ContentCards { get; set; } = new List<ContentCard>();
        public JObject Training { get; set; } = new JObject();

        public static SeedData Parse(string json) => JsonConvert.DeserializeObject<SeedData>(json, Http.Settings);
    }

    public sealed class SeedSettings
    {
        public string MinimumAppVersion { get; set; } = "1";
        public string LatestAppVersion { get; set; } = "1";
        public string DefaultBrand { get; set; } = "pguk";
        public string DefaultCulture { get; set; } = "en-GB";
        public int AccessTokenLifetimeSeconds { get; set; } = 3600;
        public int RefreshTokenLifetimeDays { get; set; } = 14;
        public int QrRefreshSeconds { get; set; } = 30;
        public int QrLifetimeSeconds { get; set; } = 60;
        public int TimetableDays { get; set; } = 7;
        public int HistoryDays { get; set; } = 28;
        public int NewVideoDays { get; set; } = 14;
        public int PopularVideoCount { get; set; } = 5;
    }

    public sealed class Gym
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; } = "Open";
        public string TimeZone { get; set; } = "Europe/London";
        public int Capacity { get; set; }
        public JObject Address { get; set; }
        public JObject GeoLocation { get; set; }
        public JObject ContactInfo { get; set; }
        public bool PinAccess { get; set; } = true;
        public bool QrCodeAccess { get; set; } = true;
        public bool IsAlwaysOpen { get; set; }
        public List<string> OpeningHours { get; set; } = new List<string>();
        public JArray StandardOpeningTimes { get; set; } = new JArray();
        public JObject Message { get; set; }
        public int InGymAtStart { get; set; }
        public List<VisitPattern> VisitPattern { get; set; } = new List<VisitPattern>();
        public List<TimetableEntry> Timetable { get; set; } = new List<TimetableEntry>();
        [JsonIgnore] public DateTimeZone Zone => DateTimeZoneProviders.Tzdb[TimeZone];
    }

    public sealed class VisitPattern
    {
        public string Time { get; set; }
        public int Count { get; set; }
        public int DurationMinutes { get; set; }
    }

    public sealed class TimetableEntry
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; } = "Class";
        public string CategoryName { get; set; }
        public int Calories { get; set; }
        public List<string> Days { get; set; } = new List<string>();
        public string StartTime { get; set; }
        public int DurationMinutes { get; set; }
        public string InstructorName { get; set; }
        public string InstructorId { get; set; }
        public string Studio { get; set; }
        public int Capacity { get; set; }
        public int WaitingListCapacity { get; set; }
        public int BookedByOthers { get; set; }
        public int WaitingByOthers { get; set; }
        public bool PremiumOnly { get; set; }

        public bool RunsOn(LocalDate date) =>
            Days.Count == 0 || Days.Any(d => string.Equals(d, date.DayOfWeek.ToString(), StringComparison.OrdinalIgnoreCase));
    }

    public sealed class Level
    {
        public int MaxBookings { get; set; }
        public int AllowedGymSlots { get; set; }
        public bool PremiumClasses { get; set; }
        public int BuddyVisitsPerMonth { get; set; }
        public int MaxBuddies { get; set; }
        public string UpgradeOption { get; set; }
        public JArray HoursOfAccess { get; set; } = new JArray();
    }

    public sealed class Member
    {
        public string Id { get; set; }
        public string CompoundId { get; set; }
        public string Email { get; set; }
        public string Pin { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DateOfBirth { get; set; }
        public string Phone { get; set; }
        public JObject Address { get; set; }
        public int HomeGymId { get; set; }
        public string GymAccessPin { get; set; }
        public string Status { get; set; } = "Active";
        public string SuspendedReason { get; set; } = "NotSuspended";
        public JArray Privileges { get; set; } = new JArray();
        public MembershipSeed Membership { get; set; } = new MembershipSeed();
        public List<Buddy> Buddies { get; set; } = new List<Buddy>();
        public List<VisitSeed> Visits { get; set; } = new List<VisitSeed>();
        public List<BookingSeed> Bookings { get; set; } = new List<BookingSeed>();

        // Per-member stores written by the app and read back.
        [JsonIgnore] public JToken Questionnaire { get; set; }
        [JsonIgnore] public List<JToken> Feedback { get; } = new List<JToken>();
        [JsonIgnore] public JObject PlanSettings { get; set; }
        [JsonIgnore] public List<JObject> MemberPlans { get; } = new List<JObject>();
        [JsonIgnore] public List<JObject> PlanWorkouts { get; } = new List<JObject>();
        [JsonIgnore] public List<JObject> CompletedWorkouts { get; } = new List<JObject>();
        [JsonIgnore] public Dictionary<string, JObject> Videos { get; } = new Dictionary<string, JObject>();
        [JsonIgnore] public List<JObject> VideosViewed { get; } = new List<JObject>();
        [JsonIgnore] public string AppVersion { get; set; }
        [JsonIgnore] public string QrCode { get; set; }
        [JsonIgnore] public Instant QrRefreshAt { get; set; }
        [JsonIgnore] public Instant QrExpiresAt { get; set; }
    }

    public sealed class MembershipSeed
    {
        public string Name { get; set; } = "NotSet";
        public string Level { get; set; } = "NotSet";
        public int StartedDaysAgo { get; set; }
        public int? PaymentDayOfMonth { get; set; }
        public List<int> IncludedGymIds { get; set; } = new List<int>();
        public string FreezeStatus { get; set; } = "NotFrozen";
        public int? FrozenFromDaysAgo { get; set; }
        public int? FrozenToDaysAhead { get; set; }
        /// <summary>Options the back end offers this member besides those its status gives (e.g. PayAsYouGoMember to a new member).</summary>
        public List<string> Options { get; set; } = new List<string>();
        [JsonIgnore] public LocalDate StartDate { get; set; }
        [JsonIgnore] public LocalDate? FrozenFrom { get; set; }
        [JsonIgnore] public LocalDate? FrozenTo { get; set; }
    }

    public sealed class Buddy
    {
        public string Id { get; set; }
        public string CompoundMemberId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int VisitsThisMonth { get; set; }
    }

    public sealed class VisitSeed
    {
        public int GymId { get; set; }
        public int DaysAgo { get; set; }
        public string Time { get; set; }
        public int DurationMinutes { get; set; }
    }

    public sealed class BookingSeed
    {
        public int GymId { get; set; }
        public string EntryId { get; set; }
        public int DaysAhead { get; set; }
        public string Status { get; set; } = "Booked";
    }

    public sealed class GymSession
    {
        public int GymId { get; set; }
        public string MemberId { get; set; }
        public Instant Start { get; set; }
        public int DurationMinutes { get; set; }
        public Instant End => Start + Duration.FromMinutes(DurationMinutes);
    }

    public sealed class Booking
    {
        public string Id { get; set; }
        public string MemberId { get; set; }
        public string ActivityId { get; set; }
        public string Status { get; set; }   // Booked, WaitingList, Cancelled
        public long Order { get; set; }
    }

    /// <summary>One dated occurrence of a timetable entry; spaces taken by other (anonymous) members are counted here.</summary>
    public sealed class ActivityInstance
    {
        public string Id { get; set; }
        public Gym Gym { get; set; }
        public TimetableEntry Entry { get; set; }
        public ZonedDateTime Start { get; set; }
        public ZonedDateTime End => Start.Plus(Duration.FromMinutes(Entry.DurationMinutes));
        public int OthersBooked { get; set; }
        public int OthersWaiting { get; set; }
    }

    public sealed class ServerState
    {
        private static readonly LocalTimePattern TimePattern = LocalTimePattern.CreateWithInvariantCulture("HH:mm");
        private long _sequence;

        public ServerState(SeedData seed, IClock clock)
        {
            Seed = seed;
            Clock = clock;
            Tokens = new TokenService();
            Members = seed.Members;
            var now = Now;
            foreach (var gym in seed.Gyms)
            {
                var today = now.InZone(gym.Zone).Date;
                for (var day = seed.Settings.HistoryDays; day >= 0; day--)
                    foreach (var pattern in gym.VisitPattern)
                        for (var i = 0; i < pattern.Count; i++)
                            AddSession(gym, null, today.PlusDays(-day), pattern.Time, pattern.DurationMinutes + 5 * (i % 4), now);
                for (var i = 0; i < gym.InGymAtStart; i++)
                    Sessions.Add(new GymSession { GymId = gym.Id, Start = now - Duration.FromMinutes(5 + 7 * i % 50), DurationMinutes = 60 + 10 * (i % 3) });
            }
            foreach (var member in Members)
            {
                var home = GymById(member.HomeGymId);
                var today = now.InZone(home.Zone).Date;
                var ms = member.Membership;
                ms.StartDate = today.PlusDays(-ms.StartedDaysAgo);
                ms.FrozenFrom = ms.FrozenFromDaysAgo.HasValue ? today.PlusDays(-ms.FrozenFromDaysAgo.Value) : null;
                ms.FrozenTo = ms.FrozenToDaysAhead.HasValue ? today.PlusDays(ms.FrozenToDaysAhead.Value) : null;
                foreach (var visit in member.Visits)
                    AddSession(GymById(visit.GymId), member.Id, today.PlusDays(-visit.DaysAgo), visit.Time, visit.DurationMinutes, now);
                foreach (var seeded in member.Bookings)
                {
                    var gym = GymById(seeded.GymId);
                    var activity = Activity($"{gym.Id}-{seeded.EntryId}-{now.InZone(gym.Zone).Date.PlusDays(seeded.DaysAhead):yyyyMMdd}");
                    if (activity != null)
                        Bookings.Add(new Booking { Id = NextId("B"), MemberId = member.Id, ActivityId = activity.Id, Status = seeded.Status, Order = _sequence });
                }
            }
        }

        public SeedData Seed { get; }
        public IClock Clock { get; }
        public TokenService Tokens { get; }
        public List<Member> Members { get; }
        public List<GymSession> Sessions { get; } = new List<GymSession>();
        public List<Booking> Bookings { get; } = new List<Booking>();
        public Dictionary<string, ActivityInstance> Activities { get; } = new Dictionary<string, ActivityInstance>();
        public Instant Now => Clock.GetCurrentInstant();
        public JObject Training => Seed.Training;

        public string NextId(string prefix) => prefix + (++_sequence);

        public Gym GymById(int id) => Seed.Gyms.FirstOrDefault(g => g.Id == id);

        public Gym GymByQuery(string value) => int.TryParse(value, out var id) ? GymById(id) : null;

        public Level LevelOf(Member m) => Seed.Levels.TryGetValue(m.Membership.Level, out var level) ? level : new Level();

        public Member MemberByEmail(string email) =>
            Members.FirstOrDefault(m => string.Equals(m.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

        public Member MemberFromBearer(string header)
        {
            const string prefix = "Bearer ";
            if (header == null || !header.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                return null;
            var sub = Tokens.ValidateAccessToken(header.Substring(prefix.Length).Trim(), Now);
            return sub == null ? null : Members.FirstOrDefault(m => m.Id == sub);
        }

        public DateTimeZone ZoneOf(Member m) => (GymById(m.HomeGymId) ?? Seed.Gyms[0]).Zone;

        public LocalDate Today(Member m) => Now.InZone(ZoneOf(m)).Date;

        private void AddSession(Gym gym, string memberId, LocalDate date, string time, int minutes, Instant now)
        {
            var start = (date + TimePattern.Parse(time).Value).InZoneLeniently(gym.Zone).ToInstant();
            if (start <= now)
                Sessions.Add(new GymSession { GymId = gym.Id, MemberId = memberId, Start = start, DurationMinutes = minutes });
        }

        /// <summary>Finds or creates the dated occurrence named by an id "{gymId}-{entryId}-{yyyyMMdd}".</summary>
        public ActivityInstance Activity(string id)
        {
            if (id == null) return null;
            if (Activities.TryGetValue(id, out var known)) return known;
            var parts = id.Split('-');
            if (parts.Length != 3) return null;
            var gym = GymByQuery(parts[0]);
            var entry = gym?.Timetable.FirstOrDefault(e => e.Id == parts[1]);
            var date = LocalDatePattern.CreateWithInvariantCulture("yyyyMMdd").Parse(parts[2]);
            if (entry == null || !date.Success || !entry.RunsOn(date.Value)) return null;
            var activity = new ActivityInstance
            {
                Id = id, Gym = gym, Entry = entry,
                Start = (date.Value + TimePattern.Parse(entry.StartTime).Value).InZoneLeniently(gym.Zone),
                OthersBooked = entry.BookedByOthers, OthersWaiting = entry.WaitingByOthers,
            };
            Activities[id] = activity;
            return activity;
        }

        /// <summary>The occurrences of a gym's timetable from the start of today for the configured number of days.</summary>
        public IEnumerable<ActivityInstance> Timetable(Gym gym, int days)
        {
            var today = Now.InZone(gym.Zone).Date;
            for (var d = 0; d < days; d++)
            {
                var date = today.PlusDays(d);
                foreach (var entry in gym.Timetable.Where(e => e.RunsOn(date)).OrderBy(e => e.StartTime))
                    yield return Activity($"{gym.Id}-{entry.Id}-{date:yyyyMMdd}");
            }
        }

        public List<Booking> BookingsOn(ActivityInstance a, string status) =>
            Bookings.Where(b => b.ActivityId == a.Id && b.Status == status).OrderBy(b => b.Order).ToList();

        public int AvailableSpaces(ActivityInstance a) =>
            Math.Max(0, a.Entry.Capacity - a.OthersBooked - BookingsOn(a, "Booked").Count);

        public int WaitingCount(ActivityInstance a) => a.OthersWaiting + BookingsOn(a, "WaitingList").Count;

        public int AvailableWaitingSpaces(ActivityInstance a) => Math.Max(0, a.Entry.WaitingListCapacity - WaitingCount(a));

        /// <summary>The member's future bookings (Booked) of gym slots or of other activities.</summary>
        public int UsedAllowance(Member m, bool gymSlots) => Bookings.Count(b =>
            b.MemberId == m.Id && b.Status == "Booked" && Activity(b.ActivityId) is { } a &&
            a.Start.ToInstant() > Now && (a.Entry.Type == "GymSlot") == gymSlots);

        public int MaxAllowance(Member m, bool gymSlots) => gymSlots ? LevelOf(m).AllowedGymSlots : LevelOf(m).MaxBookings;

        /// <summary>Hands a freed space to the first on the waiting list: other members first, then app members in order.</summary>
        public void PromoteWaitingList(ActivityInstance a)
        {
            if (AvailableSpaces(a) == 0) return;
            if (a.OthersWaiting > 0) { a.OthersWaiting--; a.OthersBooked++; return; }
            var next = BookingsOn(a, "WaitingList").FirstOrDefault();
            if (next != null) next.Status = "Booked";
        }

        public static LocalDate? ParseDate(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Length < 10) return null;
            var result = LocalDatePattern.Iso.Parse(value.Substring(0, 10));
            return result.Success ? result.Value : null;
        }
    }
}
