/*
 * Finds a gym's NodaTime time zone by id asynchronously; the cancellation token defaults to none.
 */
namespace QuaveRa.Common.DateAndTime
{
    using System.Threading;
    using System.Threading.Tasks;
    using NodaTime;

    public interface ITimeZoneFactory
    {
        Task<DateTimeZone> GetTimeZoneByGymIdAsync(int gymId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
