// Stand-in for the back ends: customer API v2 (and its few v1 routes), answering from the request and the state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using NodaTime;

namespace QuaveRa.Stubs.ApiServer
{
    public static class CapiEndpoints
    {
        private const string V2 = "api/v2/";
        private const string V1 = "api/v1/";

        public static void Map(WebApplication app)
        {
            // Bookings
            app.On("GET", V2 + "bookings/scheduledActivity", true, c =>
                c.S.Activity(c.Q("scheduledActivityId")) is { } a ? Http.Json(ActivityJson(c, a, ActiveBooking(c, a))) : Http.Error(404, "ScheduledActivityNotFound"));
            app.On("GET", V2 + "bookings/scheduledActivities/gym", true, c =>
                c.S.GymByQuery(c.Q("gymId")) is { } gym
                    ? Http.Json(c.S.Timetable(gym, c.S.Seed.Settings.TimetableDays).Select(a => ActivityJson(c, a, ActiveBooking(c, a))).ToList())
                    : Http.Error(404, "GymNotFound"));
            app.On("GET", V2 + "bookings/scheduledActivities/instructor", true, c =>
            {
                var id = c.Q("instructorExternalId");
                if (string.IsNullOrEmpty(id)) return Http.Error(400, "InstructorIdRequired");
                return Http.Json(c.S.Seed.Gyms.SelectMany(g => c.S.Timetable(g, 28)).Where(a => a.Entry.InstructorId == id)
                    .OrderBy(a => a.Start.ToInstant()).Select(a => ActivityJson(c, a, ActiveBooking(c, a))).ToList());
            });
            app.On("GET", V2 + "bookings/member", true, MemberBookings);
            app.On("POST", V2 + "bookings/member", true, Book);
            app.On("DELETE", V2 + "bookings/member", true, Cancel);
            app.On("DELETE", V2 + "bookings/member/cache", true, c => Http.Message("BookingsCacheCleared"));
            app.On("DELETE", V2 + "bookings/scheduledActivity/cache", true, c =>
                c.S.Activity(c.Q("scheduledActivityId")) != null ? Http.Message("ScheduledActivityCacheCleared") : Http.Error(404, "ScheduledActivityNotFound"));

            // Buddies
            app.On("GET", V2 + "buddies", true, c => Http.Json(c.Member.Buddies.Select(b => new
            {
                id = b.Id, firstName = b.FirstName, lastName = b.LastName, remainingVisits = RemainingVisits(c, b),
            }).ToList()));
            app.On("DELETE", V2 + "buddies/buddy", true, c =>
            {
                var id = c.Q("buddyId");
                if (string.IsNullOrWhiteSpace(id)) return Http.Error(400, "BuddyIdNotValid");
                var buddy = c.Member.Buddies.FirstOrDefault(b => b.Id == id);
                if (buddy == null) return Http.Error(404, "BuddyNotFound");
                c.Member.Buddies.Remove(buddy);
                return Http.Message("BuddyDeleted");
            });
            app.On("GET", V2 + "buddies/shareLink", true, c =>
            {
                var level = c.S.LevelOf(c.Member);
                if (level.MaxBuddies == 0) return Http.Error(403, "BuddiesNotIncluded");
                if (c.Member.Buddies.Count >= level.MaxBuddies) return Http.Error(400, "BuddyLimitReached");
                return Http.Json(new { translatedUrl = $"{Urls(c)["Join_join"]}?buddyInvite={c.Member.CompoundId}-{c.S.NextId("I")}" });
            });
            app.On("GET", V2 + "member/buddyAllowance", true, c =>
            {
                var level = c.S.LevelOf(c.Member);
                if (level.BuddyVisitsPerMonth == 0) return Http.Error(403, "BuddiesNotIncluded");
                return Http.Json(new
                {
                    frequencyRestriction = new { count = level.BuddyVisitsPerMonth, occurrence = 1, unit = "Month" },
                    buddyData = c.Member.Buddies.Select(b => new
                    {
                        id = int.TryParse(b.Id, out var n) ? n : 0, compoundMemberId = b.CompoundMemberId,
                        firstName = b.FirstName, lastName = b.LastName, remainingVisits = RemainingVisits(c, b),
                    }).ToList(),
                });
            });

            // Diagnostics, feedback, questionnaire
            app.On("GET", V2 + "diagnostics/version", false, c =>
                Http.Json(new { version = typeof(CapiEndpoints).Assembly.GetName().Version?.ToString(), apiNameId = "CAPI" }));
            app.On("POST", V2 + "feedback", true, c =>
            {
                var rating = c.B("rating");
                if (c.Body is not JObject || string.IsNullOrEmpty(c.B("category")) ||
                    !new[] { "OneStar", "TwoStar", "ThreeStar", "FourStar", "FiveStar", "0", "1", "2", "3", "4" }.Contains(rating))
                    return Http.Error(400, "FeedbackNotValid");
                var entry = (JObject)c.Body.DeepClone();
                entry["receivedAt"] = c.S.Now.ToString();
                c.Member.Feedback.Add(entry);
                return Http.Message("FeedbackReceived");
            });
            app.On("GET", V2 + "questionnaire/answers", true, c =>
                c.Member.Questionnaire != null ? Http.Json(c.Member.Questionnaire) : Http.Error(404, "QuestionnaireAnswersNotFound"));
            app.On("POST", V2 + "questionnaire/answers", true, c =>
            {
                if (c.Body is not JObject body || body["questionnaireId"]?.Type != JTokenType.Integer || body["answers"] is not JArray answers ||
                    answers.Any(a => a["questionId"]?.Type != JTokenType.Integer))
                    return Http.Error(400, "QuestionnaireAnswersNotValid");
                c.Member.Questionnaire = body.DeepClone();
                return Http.Message("QuestionnaireAnswersSaved");
            });

            // Guest join (before sign-in, so open), guest deletion
            app.On("POST", V2 + "guest/validate", false, c =>
            {
                if (c.Body is not JObject person) return Http.Error(400, "InvalidRequestBody");
                var errors = ValidatePerson(c, person);
                var exists = c.S.MemberByEmail((string)person["contactDetails"]?["emailAddress"]) != null;
                return Http.Json(new
                {
                    messageId = exists ? "GuestAlreadyExists" : errors.Count > 0 ? "GuestDetailsNotValid" : "GuestDetailsValid",
                    exists, validationErrors = errors,
                });
            });
            app.On("POST", V2 + "guest", false, CreateGuest);
            app.On("DELETE", V2 + "guest", true, c =>
            {
                if (c.Member.Status != "Guest") return Http.Error(400, "OnlyGuestsCanBeDeleted");
                c.S.Members.Remove(c.Member);
                c.S.Tokens.RevokeAll(c.Member.Id);
                c.S.Bookings.RemoveAll(b => b.MemberId == c.Member.Id);
                return Http.Message("GuestDeleted");
            });
            app.On("GET", V2 + "guest/gyms", false, c =>
            {
                var postcode = (c.Q("postcode") ?? "").Replace(" ", "").ToUpperInvariant();
                if (postcode.Length == 0) return Http.Error(400, "PostcodeRequired");
                var outward = postcode.Length > 4 ? postcode.Substring(0, postcode.Length - 3) : postcode;
                var area = c.S.Seed.PostcodeAreas.Keys.Where(k => outward.StartsWith(k, StringComparison.OrdinalIgnoreCase)).OrderByDescending(k => k.Length).FirstOrDefault();
                if (area == null) return Http.Error(404, "PostcodeNotFound");
                var at = c.S.Seed.PostcodeAreas[area];
                return Http.Json(c.S.Seed.Gyms.Select(g => new { gym = GymJson(g), distanceInKm = Math.Round(DistanceKm(at, g), 1) })
                    .OrderBy(d => d.distanceInKm).ToList());
            });

            // Gym sessions and gyms
            app.On("GET", V2 + "gymSessions/member", true, MemberGymSessions);
            app.On("GET", V2 + "gymSessions/peopleInGym", true, c =>
                c.S.GymByQuery(c.Q("gymId")) is { } gym ? Http.Json(PeopleInGym(c.S, gym)) : Http.Error(404, "GymNotFound"));
            app.On("GET", V2 + "gymSessions/weekly", true, c =>
                c.S.GymByQuery(c.Q("gymId")) is { } gym ? Http.Json(WeeklySessions(c.S, gym)) : Http.Error(404, "GymNotFound"));
            app.On("GET", V2 + "gyms", true, c => Http.Json(c.S.Seed.Gyms.Select(GymJson).ToList()));

            // Member
            app.On("GET", V2 + "member", true, c => Http.Json(MemberJson(c.S, c.Member)));
            app.On("GET", V2 + "member/privileges", true, c => Http.Json(c.Member.Privileges));
            app.On("GET", V2 + "member/qrCode", true, QrCode);
            app.On("DELETE", V2 + "member/cache", true, c => Http.Message("MemberCacheCleared"));
            app.On("POST", V2 + "member/appVersion", true, c =>
            {
                if (string.IsNullOrWhiteSpace(c.B("appVersion"))) return Http.Error(400, "AppVersionMissing");
                c.Member.AppVersion = c.B("appVersion");
                return Http.Message("AppVersionReported");
            });

            // Membership
            app.On("GET", V2 + "membership", true, c => Http.Json(MembershipJson(c.S, c.Member)));
            app.On("GET", V2 + "membership/options", true, c => Http.Json(MembershipOptions(c.S, c.Member)
                .Select(o => new { option = o, targetUrl = c.S.Seed.OptionUrls.GetValueOrDefault(o)?.Replace("%culture%", Culture(c).ToLowerInvariant()) }).ToList()));
            app.On("POST", V2 + "membership/unfreeze", true, c =>
            {
                var ms = c.Member.Membership;
                if (ms.FreezeStatus != "Frozen") return Http.Error(400, "MembershipNotFrozen");
                ms.FreezeStatus = "NotFrozen";
                ms.FrozenFrom = ms.FrozenTo = null;
                if (c.Member.Status == "Frozen") c.Member.Status = "Active";
                return Http.Message("UnfreezeRequested");
            });

            // Messages
            app.On("GET", V2 + "messages/global", true, c => c.S.Seed.GlobalMessage != null ? Http.Json(c.S.Seed.GlobalMessage) : Http.NoContent());
            app.On("GET", V2 + "messages/gym", true, c =>
                c.S.GymByQuery(c.Q("gymId")) is not { } gym ? Http.Error(404, "GymNotFound") : gym.Message != null ? Http.Json(gym.Message) : Http.NoContent());
            app.On("GET", V2 + "messages/appUpgrade", false, c =>
            {
                var version = c.Q("appVersion");
                var settings = c.S.Seed.Settings;
                var belowMinimum = CompareVersions(version, settings.MinimumAppVersion);
                if (belowMinimum == null) return Http.Error(400, "AppVersionNotValid");
                if (belowMinimum < 0) return Http.Json(new { isSupported = false, messageId = "AppVersionNotSupported", level = "NegativeHigh" });
                if (CompareVersions(version, settings.LatestAppVersion) < 0)
                    return Http.Json(new { isSupported = true, messageId = "AppVersionSlightlyBehind", level = "NegativeLow" });
                return Http.NoContent();
            });

            // Urls (loaded before sign-in, so open)
            app.On("GET", V2 + "urls", false, c => Http.Json(new { translatedUrls = Urls(c) }));

            // Customer API v1
            app.On("GET", V1 + "help/livechat", true, c => c.S.Seed.LiveChat != null ? Http.Json(c.S.Seed.LiveChat) : Http.Error(404, "LiveChatNotFound"));
            app.On("GET", V1 + "diagnostic/headers", false, c =>
                Http.Json(new { acceptLanguages = c.Header("Accept-Language"), brandNames = c.Header("X-PureBrand") }));
            app.On("GET", V1 + "diagnostic/culture", false, c => Http.Json(Culture(c)));
        }

        public static object GymJson(Gym g) => new
        {
            id = g.Id, name = g.Name, status = g.Status, timeZone = g.TimeZone,
            location = new { address = g.Address, geoLocation = g.GeoLocation },
            contactInfo = g.ContactInfo,
            gymAccess = new
            {
                accessOptions = new { pinAccess = g.PinAccess, qrCodeAccess = g.QrCodeAccess },
                openingHours = new { isAlwaysOpen = g.IsAlwaysOpen, openingHours = g.OpeningHours },
                standardOpeningTimes = g.StandardOpeningTimes,
            },
        };

        private static object MemberJson(ServerState s, Member m) => new
        {
            id = new { externalId = m.Id, compoundId = m.CompoundId },
            personalDetails = new
            {
                firstName = m.FirstName, lastName = m.LastName, dateOfBirth = m.DateOfBirth,
                contactDetails = new { phoneNumber = m.Phone, emailAddress = m.Email }, address = m.Address,
            },
            homeGym = GymJson(s.GymById(m.HomeGymId)), gymAccessPin = m.GymAccessPin,
            suspendedReason = m.SuspendedReason, memberStatus = m.Status,
        };

        private static object MembershipJson(ServerState s, Member m)
        {
            var ms = m.Membership;
            return new
            {
                name = ms.Name, level = ms.Level, startDate = ms.StartDate.AtStartOfDayInZone(s.ZoneOf(m)), endDate = (ZonedDateTime?)null,
                paymentDayOfMonth = ms.PaymentDayOfMonth, hoursOfAccess = s.LevelOf(m).HoursOfAccess,
                includedGyms = ms.IncludedGymIds.Select(s.GymById).Where(g => g != null).Select(GymJson).ToList(),
                freezeDetails = new { status = ms.FreezeStatus, frozenFrom = ms.FrozenFrom, frozenTo = ms.FrozenTo },
            };
        }

        /// <summary>The options follow the member's state: status, freeze, level and buddies.</summary>
        private static List<string> MembershipOptions(ServerState s, Member m)
        {
            var options = new List<string>();
            var level = s.LevelOf(m);
            switch (m.Status)
            {
                case "Guest": options.Add("GuestCheckin"); break;
                case "Cancelled": case "Expired": options.Add("MemberRejoin"); options.Add("RestartMember"); options.Add("Restart"); break;
                case "Active": case "Frozen":
                    options.Add(m.Membership.FreezeStatus == "Frozen" ? "Unfreeze" : "Freeze");
                    options.Add("ChangePrimaryGym");
                    options.Add("TerminateMembership");
                    if (m.Status == "Active" && level.UpgradeOption != null) options.Add(level.UpgradeOption);
                    if (level.MaxBuddies > 0 && m.Buddies.Count > 0) options.Add("BuddyCan");
                    if (level.MaxBuddies > 0 && m.Buddies.Count == 0) options.Add("BuddyCanCreate");
                    break;
            }
            options.AddRange(m.Membership.Options);
            return options;
        }

        private static int RemainingVisits(Call c, Buddy b) => Math.Max(0, c.S.LevelOf(c.Member).BuddyVisitsPerMonth - b.VisitsThisMonth);

        private static IResult QrCode(Call c)
        {
            var m = c.Member;
            if (m.SuspendedReason != "NotSuspended" || m.Status is "Suspended" or "Blocked" or "Blacklisted" or "Cancelled")
                return Http.Error(403, "GymAccessDenied");
            var now = c.S.Now;
            if (m.QrCode == null || now >= m.QrRefreshAt)
            {
                m.QrCode = $"{m.CompoundId}:{TokenService.B64(RandomNumberGenerator.GetBytes(12))}";
                m.QrRefreshAt = now + Duration.FromSeconds(c.S.Seed.Settings.QrRefreshSeconds);
                m.QrExpiresAt = now + Duration.FromSeconds(c.S.Seed.Settings.QrLifetimeSeconds);
            }
            return Http.Json(new { qrCode = m.QrCode, refreshAt = m.QrRefreshAt, expiresAt = m.QrExpiresAt, refreshIn = m.QrRefreshAt - now, expiresIn = m.QrExpiresAt - now });
        }

        // ---- bookings ----

        private static Booking ActiveBooking(Call c, ActivityInstance a) =>
            c.S.Bookings.FirstOrDefault(b => b.MemberId == c.Member.Id && b.ActivityId == a.Id && b.Status != "Cancelled");

        private static (bool CanBeBooked, string Status, string Action) Availability(Call c, ActivityInstance a, Booking b)
        {
            var s = c.S;
            var m = c.Member;
            if (b?.Status == "Booked") return (false, "Booked", "Cancel");
            if (b?.Status == "WaitingList") return (false, "WaitingList", "LeaveWaitingList");
            if (a.Start.ToInstant() <= s.Now) return (false, "NonBookable", "ClassNotAvailable");
            if (m.Status == "Guest") return (false, "JoinToBook", "Join");
            if (m.Status != "Active" || m.SuspendedReason != "NotSuspended") return (false, "Unavailable", "ClassNotAvailable");
            if (a.Entry.PremiumOnly && !s.LevelOf(m).PremiumClasses) return (false, "UpgradeToBook", "UpgradeMembership");
            var gymSlot = a.Entry.Type == "GymSlot";
            if (s.AvailableSpaces(a) > 0)
                return s.UsedAllowance(m, gymSlot) >= s.MaxAllowance(m, gymSlot) ? (false, "BookingLimitReached", "ClassNotAvailable") : (true, "Available", "Book");
            return s.AvailableWaitingSpaces(a) > 0 ? (true, "FullyBooked", "JoinWaitingList") : (false, "FullyBooked", "ClassNotAvailable");
        }

        private static object ActivityJson(Call c, ActivityInstance a, Booking b)
        {
            var s = c.S;
            var e = a.Entry;
            var (canBeBooked, bookingStatus, bookingAction) = Availability(c, a, b?.Status == "Cancelled" ? null : b);
            return new
            {
                bookingId = b?.Id, isCancelled = b?.Status == "Cancelled",
                cancelReason = b?.Status == "Cancelled" ? "CancelledByMember" : null,
                waitingListPosition = b?.Status == "WaitingList" ? a.OthersWaiting + s.BookingsOn(a, "WaitingList").IndexOf(b) + 1 : (int?)null,
                bookedActivityIds = new string[0],
                availability = new { canBeBooked, bookingStatus, bookingAction },
                scheduledActivity = new
                {
                    id = a.Id, name = e.Name, description = e.Description, type = e.Type, categoryName = e.CategoryName, calories = e.Calories,
                    gym = GymJson(a.Gym), startDateTime = a.Start, endDateTime = a.End, durationMinutes = e.DurationMinutes,
                    instructorName = e.InstructorName, studio = e.Studio, availableSpaces = s.AvailableSpaces(a),
                    waitingListCount = s.WaitingCount(a), availableWaitingListSpaces = s.AvailableWaitingSpaces(a), isGymSlotRequired = false,
                },
            };
        }

        /// <summary>The member's bookings of activities yet to start (cancelled ones only while not re-booked), with the allowance.</summary>
        private static IResult MemberBookings(Call c)
        {
            var s = c.S;
            var m = c.Member;
            var upcoming = s.Bookings.Where(b => b.MemberId == m.Id).Select(b => (Booking: b, Activity: s.Activity(b.ActivityId)))
                .Where(x => x.Activity.Start.ToInstant() > s.Now)
                .Where(x => x.Booking.Status != "Cancelled" || !s.Bookings.Any(o => o.MemberId == m.Id && o.ActivityId == x.Booking.ActivityId && o.Status != "Cancelled"))
                .OrderBy(x => x.Activity.Start.ToInstant()).ToList();
            var used = s.UsedAllowance(m, false);
            var max = s.MaxAllowance(m, false);
            return Http.Json(new
            {
                allBookings = upcoming.Select(x => ActivityJson(c, x.Activity, x.Booking)).ToList(),
                maxBookingsAllowance = max, remainingBookingAllowance = Math.Max(0, max - used), usedBookingAllowance = used,
                allowedGymSlots = s.MaxAllowance(m, true),
            });
        }

        private static IResult Book(Call c)
        {
            var a = c.S.Activity(c.Q("scheduledActivityId"));
            if (a == null) return Http.Error(404, "ScheduledActivityNotFound");
            if (ActiveBooking(c, a) != null) return Http.Error(409, "AlreadyBooked");
            var (canBeBooked, status, action) = Availability(c, a, null);
            if (!canBeBooked)
                return Http.Error(400, status switch
                {
                    "NonBookable" => "ActivityAlreadyStarted", "FullyBooked" => "WaitingListFull", "Unavailable" => "MembershipNotActive", _ => status,
                });
            var booking = new Booking { Id = c.S.NextId("B"), MemberId = c.Member.Id, ActivityId = a.Id, Status = action == "Book" ? "Booked" : "WaitingList" };
            booking.Order = long.Parse(booking.Id.Substring(1));
            c.S.Bookings.Add(booking);
            return Http.Message(booking.Status == "Booked" ? "BookingConfirmed" : "AddedToWaitingList");
        }

        private static IResult Cancel(Call c)
        {
            var booking = c.S.Bookings.FirstOrDefault(b => b.Id == c.Q("bookingId") && b.MemberId == c.Member.Id);
            if (booking == null) return Http.Error(404, "BookingNotFound");
            if (booking.Status == "Cancelled") return Http.Error(400, "BookingAlreadyCancelled");
            var a = c.S.Activity(booking.ActivityId);
            if (a.Start.ToInstant() <= c.S.Now) return Http.Error(400, "ActivityAlreadyStarted");
            var was = booking.Status;
            booking.Status = "Cancelled";
            if (was == "Booked") c.S.PromoteWaitingList(a);
            return Http.Message(was == "Booked" ? "BookingCancelled" : "RemovedFromWaitingList");
        }

        // ---- gym sessions ----

        private static IResult MemberGymSessions(Call c)
        {
            var s = c.S;
            var m = c.Member;
            var now = s.Now;
            var from = ServerState.ParseDate(c.Q("fromDate"));
            var to = ServerState.ParseDate(c.Q("toDate"));
            var visits = s.Sessions.Where(x => x.MemberId == m.Id).Select(x =>
            {
                var gym = s.GymById(x.GymId);
                var ongoing = x.End > now;
                var minutes = ongoing ? (int)(now - x.Start).TotalMinutes : x.DurationMinutes;
                return (Start: x.Start.InZone(gym.Zone).LocalDateTime, Minutes: minutes, Json: (object)new
                {
                    gym = GymJson(gym), startTime = x.Start.InZone(gym.Zone).LocalDateTime, duration = minutes, name = gym.Name, isDurationEstimated = ongoing,
                });
            }).ToList();
            var activities = s.Bookings.Where(b => b.MemberId == m.Id && b.Status == "Booked").Select(b => (Booking: b, Activity: s.Activity(b.ActivityId)))
                .Where(x => x.Activity.End.ToInstant() <= now).Select(x => (Start: x.Activity.Start.LocalDateTime, Minutes: x.Activity.Entry.DurationMinutes, Json: (object)new
                {
                    gym = GymJson(x.Activity.Gym), startTime = x.Activity.Start.LocalDateTime, duration = x.Activity.Entry.DurationMinutes,
                    name = x.Activity.Entry.Name, bookingId = x.Booking.Id, type = x.Activity.Entry.Type, attendedStatus = "Attended",
                })).ToList();
            bool InRange(LocalDateTime t) => (from == null || t.Date >= from) && (to == null || t.Date <= to);
            var today = s.Today(m);
            var weekStart = today.PlusDays(1 - (int)today.DayOfWeek);
            object Summary(Func<LocalDateTime, bool> include) => new
            {
                activities = activities.Count(x => include(x.Start)), visits = visits.Count(x => include(x.Start)),
                duration = visits.Where(x => include(x.Start)).Sum(x => x.Minutes),
            };
            return Http.Json(new
            {
                visits = visits.Where(x => InRange(x.Start)).OrderByDescending(x => x.Start).Select(x => x.Json).ToList(),
                activities = activities.Where(x => InRange(x.Start)).OrderByDescending(x => x.Start).Select(x => x.Json).ToList(),
                summary = new { total = Summary(_ => true), thisWeek = Summary(t => t.Date >= weekStart) },
            });
        }

        private static int PeopleInClasses(ServerState s, Gym gym, Func<ActivityInstance, bool> include) =>
            s.Timetable(gym, 1).Concat(s.Activities.Values.Where(a => a.Gym == gym)).Distinct().Where(include)
                .Sum(a => a.OthersBooked + s.BookingsOn(a, "Booked").Count);

        private static object PeopleInGym(ServerState s, Gym gym)
        {
            var now = s.Now;
            return new
            {
                totalPeopleInGym = s.Sessions.Count(x => x.GymId == gym.Id && x.Start <= now && x.End > now),
                totalPeopleInClasses = PeopleInClasses(s, gym, a => a.Start.ToInstant() <= now && a.End.ToInstant() > now),
                attendanceTime = now.InZone(gym.Zone), lastRefreshed = now, maximumCapacity = gym.Capacity,
            };
        }

        /// <summary>Average people per weekday and hour over the held history of the gym's sessions, laid on this week's dates.</summary>
        private static object WeeklySessions(ServerState s, Gym gym)
        {
            var now = s.Now;
            var zone = gym.Zone;
            var today = now.InZone(zone).Date;
            var todayStart = today.AtStartOfDayInZone(zone).ToInstant();
            var counts = new int[8, 24];
            foreach (var x in s.Sessions.Where(x => x.GymId == gym.Id && x.Start < todayStart))
            {
                var start = x.Start.InZone(zone).LocalDateTime;
                var end = x.End.InZone(zone).LocalDateTime;
                for (var t = start.Date + new LocalTime(start.Hour, 0); t < end && t.Date == start.Date; t = t.PlusHours(1))
                    counts[(int)t.DayOfWeek, t.Hour]++;
            }
            var daysHeld = new int[8];
            for (var d = 1; d <= s.Seed.Settings.HistoryDays; d++) daysHeld[(int)today.PlusDays(-d).DayOfWeek]++;
            var weekStart = today.PlusDays(1 - (int)today.DayOfWeek);
            return new
            {
                weeklyGymBusyness = Enumerable.Range(0, 7).Select(d => weekStart.PlusDays(d)).Select(date => new
                {
                    dayOfWeek = date.DayOfWeek.ToString(),
                    hourlyGymBusyness = Enumerable.Range(0, 24).Select(h => new
                    {
                        totalPeopleInGym = (int)Math.Round(counts[(int)date.DayOfWeek, h] / (double)Math.Max(1, daysHeld[(int)date.DayOfWeek])),
                        totalPeopleInClasses = gym.Timetable.Where(e => e.RunsOn(date) && e.StartTime.StartsWith($"{h:00}:")).Sum(e => e.BookedByOthers),
                        attendanceTime = (date + new LocalTime(h, 0)).InZoneLeniently(zone), lastRefreshed = now, maximumCapacity = gym.Capacity,
                    }).ToList(),
                }).ToList(),
            };
        }

        // ---- guests ----

        private static List<object> ValidatePerson(Call c, JObject p)
        {
            var errors = new List<object>();
            void Check(bool ok, string field) { if (!ok) errors.Add(new { fieldName = field, message = $"{field} is not valid" }); }
            Check(!string.IsNullOrWhiteSpace((string)p["firstName"]), "FirstName");
            Check(!string.IsNullOrWhiteSpace((string)p["lastName"]), "LastName");
            Check(Regex.IsMatch((string)p["contactDetails"]?["emailAddress"] ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$"), "EmailAddress");
            Check(Regex.IsMatch((string)p["contactDetails"]?["phoneNumber"] ?? "", @"^\+?[0-9 ]{7,16}$"), "MobilePhoneNumber");
            Check(Regex.IsMatch((string)p["address"]?["postcode"] ?? "", @"^[A-Za-z0-9 ]{3,10}$"), "Postcode");
            var born = ServerState.ParseDate((string)p["dateOfBirth"]);
            var today = c.S.Now.InUtc().Date;
            Check(born != null && born > new LocalDate(1900, 12, 31) && born <= today.PlusYears(-16), "DateOfBirth");
            return errors;
        }

        private static IResult CreateGuest(Call c)
        {
            if (c.Body?["personalDetails"] is not JObject person) return Http.Error(400, "InvalidRequestBody");
            if (ValidatePerson(c, person).Count > 0) return Http.Error(400, "GuestDetailsNotValid");
            var email = (string)person["contactDetails"]["emailAddress"];
            var noErrors = new object[0];
            if (c.S.MemberByEmail(email) != null)
                return Http.Json(new { messageId = "GuestAlreadyExists", exists = true, guestPin = (string)null, validationErrors = noErrors });
            var gym = c.S.GymByQuery(c.B("primaryGymId"));
            if (gym == null)
                return Http.Json(new
                {
                    messageId = "GuestDetailsNotValid", exists = false, guestPin = (string)null,
                    validationErrors = new[] { new { fieldName = "PrimaryGym", message = "PrimaryGym is not valid" } },
                });
            var pin = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            // Member ids are numbers: the app reads the external id as an integer.
            var id = (c.S.Members.Max(m => long.TryParse(m.Id, out var n) ? n : 0) + 1).ToString();
            c.S.Members.Add(new Member
            {
                Id = id, CompoundId = "PG-" + id, Email = email.Trim(), Pin = pin, GymAccessPin = pin, Status = "Guest",
                FirstName = (string)person["firstName"], LastName = (string)person["lastName"], DateOfBirth = ((string)person["dateOfBirth"]).Substring(0, 10),
                Phone = (string)person["contactDetails"]["phoneNumber"], Address = person["address"] as JObject, HomeGymId = gym.Id,
                Membership = new MembershipSeed { StartDate = c.S.Now.InZone(gym.Zone).Date, IncludedGymIds = { gym.Id } },
            });
            return Http.Json(new { messageId = "GuestCreated", exists = false, guestPin = pin, validationErrors = noErrors });
        }

        private static double DistanceKm(double[] at, Gym g)
        {
            double Rad(double deg) => deg * Math.PI / 180;
            var lat = (double)g.GeoLocation["latitude"];
            var lon = (double)g.GeoLocation["longitude"];
            var h = Math.Pow(Math.Sin(Rad(lat - at[0]) / 2), 2) + Math.Cos(Rad(at[0])) * Math.Cos(Rad(lat)) * Math.Pow(Math.Sin(Rad(lon - at[1]) / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(h));
        }

        // ---- urls, culture, versions ----

        private static string Culture(Call c) =>
            (c.Header("Accept-Language") ?? "").Split(',', ';')[0].Trim() is { Length: > 0 } culture ? culture : c.S.Seed.Settings.DefaultCulture;

        /// <summary>The brand's URL map (X-PureBrand, else the default brand) with the request culture filled in.</summary>
        private static Dictionary<string, string> Urls(Call c)
        {
            var urls = c.S.Seed.Urls;
            var map = urls.GetValueOrDefault(c.Header("X-PureBrand") ?? "") ?? urls[c.S.Seed.Settings.DefaultBrand];
            var culture = Culture(c).ToLowerInvariant();
            return map.ToDictionary(kv => kv.Key, kv => kv.Value.Replace("%culture%", culture));
        }

        /// <summary>Compares dotted numeric versions ("37", "4.1.37"); null when either is not one.</summary>
        private static int? CompareVersions(string a, string b)
        {
            int[] Parse(string v) => v != null && Regex.IsMatch(v, @"^\d+(\.\d+)*$") ? v.Split('.').Select(int.Parse).ToArray() : null;
            var x = Parse(a);
            var y = Parse(b);
            if (x == null || y == null) return null;
            for (var i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                var diff = (i < x.Length ? x[i] : 0).CompareTo(i < y.Length ? y[i] : 0);
                if (diff != 0) return diff;
            }
            return 0;
        }
    }
}
