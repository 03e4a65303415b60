/*
 * FilterRange over int with no members of its own.
 */
using QuaveRa.App.Member.Contracts.Services.Filters;
namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public class VideoDurationRange : FilterRange<int>
    {
    }
}
