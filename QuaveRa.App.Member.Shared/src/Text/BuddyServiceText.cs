/*
 * Buddy invitation strings marked as resources, with English defaults that stay in place unless
 * something assigns the properties.
 */
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Text
{
    public sealed class BuddyServiceText
    {
        [ResourceString] public string InviteBuddyShareTitle { get; set; } = "Invite a buddy";
        /// <summary>
        /// {0} appears twice, so one format argument fills both places, and {1} takes the second
        /// argument.
        /// </summary>
        [ResourceString] public string InviteBuddyShareBodyFormat { get; set; } = "{0} has invited you to be their gym buddy on the QuaveRa app. Download QuaveRa and connect with {0} today: {1}";
        [ResourceString] public string UnknownBuddyName { get; set; } = "Your buddy";
        /// <summary>
        /// Joins two arguments with a space, e.g. "first" and "last" give "first last".
        /// </summary>
        [ResourceString] public string BuddyNameFormat { get; set; } = "{0} {1}";

    }
}
