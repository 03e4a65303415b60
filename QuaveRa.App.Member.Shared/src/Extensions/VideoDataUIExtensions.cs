/*
 * Pulls tag values for the Instructor, Category and Equipment keys from a video's tags, matching
 * keys exactly.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Models.Video;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class VideoDataUIExtensions
    {
        /// <summary>
        /// Returns null, not an empty sequence, when the item or its Tags is null; otherwise the
        /// filtering runs lazily on enumeration.
        /// </summary>
        private static IEnumerable<string> SelectTag(this VideoDataUI item, string tagKey) =>
            item?.Tags?.Where(x => x.Key == tagKey)
                      .Select(x => x.Value);

        public static IEnumerable<string> Instructors(this VideoDataUI video) => video.SelectTag("Instructor");

        public static IEnumerable<string> Categories(this VideoDataUI video) => video.SelectTag("Category");

        public static IEnumerable<string> Equipment(this VideoDataUI video) => video.SelectTag("Equipment");
    }
}
