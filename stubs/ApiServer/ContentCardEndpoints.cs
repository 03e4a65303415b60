// Stand-in for the content-card server (the app's Braze.Endpoint): the seeded cards of a user, with the user's reads and dismissals.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using NodaTime;

namespace QuaveRa.Stubs.ApiServer
{
    /// <summary>A seeded content card: for every user, or for the one user (the member's compoundId) named.</summary>
    public sealed class ContentCard
    {
        public string Id { get; set; }
        public string UserId { get; set; }
        /// <summary>Banner, CaptionedImage, ShortNews or TextAnnouncement.</summary>
        public string Type { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public float AspectRatio { get; set; } = 1;
        public string Url { get; set; }
        public string Domain { get; set; }
        public bool Pinned { get; set; }
        public bool Viewed { get; set; }
        public int CreatedDaysAgo { get; set; }
        public int ExpiresInDays { get; set; } = 30;
        public Dictionary<string, string> Extras { get; set; } = new Dictionary<string, string>();
        [JsonIgnore] public HashSet<string> ViewedBy { get; } = new HashSet<string>();
        [JsonIgnore] public HashSet<string> DismissedBy { get; } = new HashSet<string>();
    }

    public static class ContentCardEndpoints
    {
        /// <summary>GET: the user's cards; POST {id, viewed?, dismissed?}: records the user's read or dismissal, then the cards.</summary>
        public static void Map(WebApplication app)
        {
            app.On("GET,POST", "content-cards/{userId}", false, c =>
            {
                var user = c.R("userId");
                var cards = c.S.Seed.ContentCards.Where(k => k.UserId == null || k.UserId == user).ToList();
                if (c.Body != null)
                {
                    var card = cards.FirstOrDefault(k => k.Id == c.B("id"));
                    if (card == null) return Http.Error(404, "ContentCardNotFound");
                    if (c.B("viewed") == "True") card.ViewedBy.Add(user);
                    if (c.B("dismissed") == "True") card.DismissedBy.Add(user);
                }
                return Http.Json(cards.Select(k => new
                {
                    k.Id, k.Type, k.Title, k.Description, k.ImageUrl, k.AspectRatio, k.Url, k.Domain, k.Pinned,
                    viewed = k.Viewed || k.ViewedBy.Contains(user), dismissed = k.DismissedBy.Contains(user),
                    created = (c.S.Now - Duration.FromDays(k.CreatedDaysAgo)).ToUnixTimeSeconds(),
                    expiresAt = (c.S.Now + Duration.FromDays(k.ExpiresInDays)).ToUnixTimeSeconds(),
                    k.Extras,
                }).ToList());
            });
        }
    }
}
