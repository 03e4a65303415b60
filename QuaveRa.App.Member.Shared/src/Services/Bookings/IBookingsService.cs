/*
 * Returns member bookings; the flushBookingsCache flag has no default, so every call chooses
 * explicitly.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Services.Bookings
{
    public interface IBookingsService
    {
        Task<MemberBookings> GetBookings(bool flushBookingsCache);
    }
}
