/*
 * Names an integer FilterRange used for video durations, and adds no members of its own.
 */
namespace QuaveRa.App.Member.Contracts.Services.Filters
{
    public class VideoDurationRange : FilterRange<int>
    {
    }
}
