// Stand-in for the back ends: training API v1 (routes of WellKnownRoutes under api/v1), catalogue from the seed, member stores in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;

namespace QuaveRa.Stubs.ApiServer
{
    public static class TapiEndpoints
    {
        private const string V1 = "api/v1/";
        private const string Plans = V1 + "training-plans/";
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(Http.Settings);

        private static JToken Tok(object value) => JToken.FromObject(value, Serializer);

        private static JArray Catalogue(Call c, string name) => c.S.Training[name] as JArray ?? new JArray();

        private static JToken ById(Call c, string catalogue, string id, string key = "id") =>
            Catalogue(c, catalogue).FirstOrDefault(t => (string)t[key] == id);

        private static IResult Found(JToken token, string notFound) => token != null ? Http.Json(token) : Http.Error(404, notFound);

        public static void Map(WebApplication app)
        {
            // Body parts and individual workouts
            app.On("GET", V1 + "body-parts/categories", true, c => Http.Json(Catalogue(c, "bodyPartCategories")));
            app.On("GET", V1 + "body-parts/workouts", true, c =>
            {
                var category = ById(c, "bodyPartCategories", c.Q("bodyPartId"));
                if (category == null) return Http.Error(404, "BodyPartNotFound");
                return Http.Json(new
                {
                    workouts = Catalogue(c, "bodyPartWorkouts").Where(w => w["bodyParts"].Values<string>().Contains((string)category["name"])).ToList(),
                });
            });
            app.On("GET", V1 + "individualworkouts/member/completed", true, c =>
                Http.Json(InDateRange(c, c.Member.CompletedWorkouts, "completedOn")));
            app.On("POST", V1 + "individualworkouts/member/completed", true, c =>
            {
                if (c.Body is not JObject body) return Http.Error(400, "InvalidRequestBody");
                if (ById(c, "bodyPartWorkouts", (string)body["workoutId"], "schemaId") == null) return Http.Error(404, "WorkoutNotFound");
                var entry = (JObject)body.DeepClone();
                if (entry["completedOn"]?.Type != JTokenType.String) entry["completedOn"] = Tok(c.S.Now.InZone(c.S.ZoneOf(c.Member)).LocalDateTime);
                c.Member.CompletedWorkouts.Add(entry);
                return Http.Json(entry);
            });

            // Personal training, equipment guides, resources
            app.On("GET", V1 + "personal-training/offering", true, c => Found(c.S.Training["personalTrainingOffering"], "OfferingNotFound"));
            app.On("GET", V1 + "personal-trainers/profiles", true, c =>
            {
                var gym = c.S.GymByQuery(c.Q("gymId"));
                if (gym == null) return Http.Error(404, "GymNotFound");
                return Http.Json(Catalogue(c, "personalTrainers").Where(t => t["gymIds"].Values<int>().Contains(gym.Id)).Select(t =>
                {
                    var profile = (JObject)t.DeepClone();
                    profile.Remove("gymIds");
                    profile["associatedGyms"] = new JArray(t["gymIds"].Values<int>().Select(c.S.GymById).Where(g => g != null).Select(g => Tok(CapiEndpoints.GymJson(g))));
                    return profile;
                }).ToList());
            });
            app.On("GET", V1 + "equipment-guides", true, c => Http.Json(Catalogue(c, "equipmentGuides")));
            app.On("GET", V1 + "resources/metadata", true, c => Found(c.S.Training["resourceMetadata"], "MetadataNotFound"));

            // Training plans: catalogue
            app.On("GET", Plans + "status", true, c => Http.Json(new { isEnabled = Catalogue(c, "plans").Count > 0 }));
            app.On("GET", Plans + "goals", true, c => Http.Json(Catalogue(c, "goals")));
            app.On("GET", Plans + "goals/{id}", true, c => Found(ById(c, "goals", c.R("id")), "GoalNotFound"));
            app.On("GET", Plans + "levels", true, c => Http.Json(Catalogue(c, "levels")));
            app.On("GET", Plans + "frequencies", true, c => Http.Json(Catalogue(c, "frequencies")));
            app.On("GET", Plans + "plans", true, c => Http.Json(Catalogue(c, "plans")
                .Where(p => (c.Q("goalId") ?? (string)p["goalId"]) == (string)p["goalId"] && (c.Q("levelId") ?? (string)p["levelId"]) == (string)p["levelId"])
                .Select(p => new { id = (string)p["id"], name = (string)p["name"], goalId = (string)p["goalId"], levelId = (string)p["levelId"] }).ToList()));
            app.On("GET", Plans + "plans/{id}", true, c => ById(c, "plans", c.R("id")) is JObject p
                ? Http.Json(new { id = p["id"], name = p["name"], weeks = p["weeks"] }) : Http.Error(404, "PlanNotFound"));
            app.On("GET", Plans + "workouts/{id}", true, c => Found(ById(c, "workouts", c.R("id")), "WorkoutNotFound"));
            app.On("GET", Plans + "exercise/{id}", true, c => Found(Catalogue(c, "workouts").SelectMany(w => w["phases"]).SelectMany(p => p["exercises"])
                .FirstOrDefault(e => (string)e["id"] == c.R("id")), "ExerciseNotFound"));

            // Training plans: the member's settings, plans and workouts
            app.On("GET", Plans + "member/settings", true, c => c.Member.PlanSettings != null ? Http.Json(c.Member.PlanSettings) : Http.NoContent());
            app.On("PUT,POST,PATCH", Plans + "member/settings", true, c =>
            {
                if (c.Body is not JObject body) return Http.Error(400, "InvalidRequestBody");
                foreach (var (field, catalogue) in new[] { ("goalId", "goals"), ("levelId", "levels"), ("frequencyId", "frequencies") })
                    if (body[field] is { Type: JTokenType.String } value && ById(c, catalogue, (string)value) == null)
                        return Http.Error(400, char.ToUpperInvariant(field[0]) + field.Substring(1) + "NotValid");
                c.Member.PlanSettings = new JObject { ["goalId"] = body["goalId"], ["levelId"] = body["levelId"], ["frequencyId"] = body["frequencyId"] };
                return Http.Json(c.Member.PlanSettings);
            });
            app.On("GET", Plans + "member/plans", true, c => Http.Json(c.Member.MemberPlans));
            app.On("POST", Plans + "member/plans", true, c =>
            {
                var plan = ById(c, "plans", c.B("planId"));
                if (plan == null) return Http.Error(404, "PlanNotFound");
                var startedOn = ServerState.ParseDate(c.B("startedOn")) ?? c.S.Today(c.Member);
                foreach (var active in c.Member.MemberPlans) active["active"] = false;
                var memberPlan = new JObject
                {
                    ["memberPlanId"] = c.S.NextId("MP"), ["active"] = true, ["planId"] = plan["id"], ["name"] = plan["name"], ["startedOn"] = Tok(startedOn),
                };
                c.Member.MemberPlans.Add(memberPlan);
                return Http.Json(memberPlan);
            });
            app.On("GET", Plans + "member/plans/{memberPlanId}", true, c => Found(MemberPlan(c), "MemberPlanNotFound"));
            app.On("PATCH,PUT,POST", Plans + "member/plans/{memberPlanId}", true, c =>
            {
                var memberPlan = MemberPlan(c);
                if (memberPlan == null) return Http.Error(404, "MemberPlanNotFound");
                if (c.Body?["active"] is { Type: JTokenType.Boolean } active) memberPlan["active"] = active;
                return Http.Json(memberPlan);
            });
            app.On("GET", Plans + "member/workouts", true, c =>
            {
                var id = c.Q("memberPlanId");
                if (id != null && c.Member.MemberPlans.All(p => (string)p["memberPlanId"] != id)) return Http.Error(404, "MemberPlanNotFound");
                return Http.Json(c.Member.PlanWorkouts.Where(w => id == null || (string)w["memberPlanId"] == id).ToList());
            });
            app.On("POST", Plans + "member/workouts", true, c =>
            {
                if (c.Body is not JObject body || string.IsNullOrEmpty(c.B("weekId")) || string.IsNullOrEmpty(c.B("dayId")))
                    return Http.Error(400, "InvalidRequestBody");
                if (c.Member.MemberPlans.All(p => (string)p["memberPlanId"] != c.B("memberPlanId"))) return Http.Error(404, "MemberPlanNotFound");
                var workout = (JObject)body.DeepClone();
                c.Member.PlanWorkouts.Add(workout);
                return Http.Json(workout);
            });

            // Videos
            app.On("GET", V1 + "videos/info", true, c => Http.Json(Catalogue(c, "videos")));
            app.On("GET", V1 + "videos/info/popular", true, c =>
            {
                var views = c.S.Members.SelectMany(m => m.VideosViewed).GroupBy(v => (string)v["videoId"]).ToDictionary(g => g.Key, g => g.Count());
                return Http.Json(Catalogue(c, "videos").Select((v, i) => (Video: v, Order: i))
                    .OrderByDescending(x => views.GetValueOrDefault((string)x.Video["id"])).ThenBy(x => x.Order)
                    .Take(c.S.Seed.Settings.PopularVideoCount).Select(x => x.Video).ToList());
            });
            app.On("GET", V1 + "videos/metadata", true, c => Found(c.S.Training["videoMetadata"], "MetadataNotFound"));
            app.On("GET", V1 + "videos/member", true, c => Http.Json(c.Member.Videos.Values.ToList()));
            app.On("POST", V1 + "videos/member", true, c =>
            {
                if (c.Body is not JArray shown) return Http.Error(400, "InvalidRequestBody");
                var ids = shown.Select(v => (string)v["videoId"]).ToList();
                if (ids.Any(id => ById(c, "videos", id) == null)) return Http.Error(404, "VideoNotFound");
                foreach (var id in ids) MemberVideo(c, id);
                return Http.Json(c.Member.Videos.Values.ToList());
            });
            app.On("GET", V1 + "videos/member/viewed", true, c =>
            {
                var targets = c.Q("targets")?.Split(',', StringSplitOptions.RemoveEmptyEntries);
                return Http.Json(c.Member.VideosViewed.Where(v => targets == null || (ById(c, "videos", (string)v["videoId"])?["tags"] ?? new JArray())
                    .Any(t => (string)t["key"] == "Target" && targets.Contains((string)t["value"]))).ToList());
            });
            app.On("POST", V1 + "videos/member/viewed", true, c =>
            {
                var video = ById(c, "videos", c.B("videoId"));
                if (video == null) return Http.Error(404, "VideoNotFound");
                var viewed = new JObject
                {
                    ["videoId"] = video["id"], ["viewedOn"] = Tok(c.S.Now.InZone(c.S.ZoneOf(c.Member))),
                    ["secondsSpentViewing"] = c.Body["secondsSpentViewing"], ["durationSeconds"] = c.Body["durationSeconds"],
                    ["name"] = c.B("name") ?? (string)video["title"],
                };
                c.Member.VideosViewed.Add(viewed);
                MemberVideo(c, (string)video["id"])["isViewed"] = true;
                return Http.Json(viewed);
            });
        }

        private static JObject MemberPlan(Call c) => c.Member.MemberPlans.FirstOrDefault(p => (string)p["memberPlanId"] == c.R("memberPlanId"));

        /// <summary>The member's record of a video shown to them, created on first showing as new for the configured days.</summary>
        private static JObject MemberVideo(Call c, string videoId)
        {
            if (!c.Member.Videos.TryGetValue(videoId, out var record))
                c.Member.Videos[videoId] = record = new JObject
                {
                    ["videoId"] = videoId, ["isViewed"] = false,
                    ["showNewUntil"] = Tok(c.S.Now.InZone(c.S.ZoneOf(c.Member)).Plus(Duration.FromDays(c.S.Seed.Settings.NewVideoDays))),
                };
            return record;
        }

        private static List<JObject> InDateRange(Call c, IEnumerable<JObject> items, string field)
        {
            var from = ServerState.ParseDate(c.Q("fromDate"));
            var to = ServerState.ParseDate(c.Q("toDate"));
            return items.Where(i => ServerState.ParseDate((string)i[field]) is { } d && (from == null || d >= from) && (to == null || d <= to)).ToList();
        }
    }
}
