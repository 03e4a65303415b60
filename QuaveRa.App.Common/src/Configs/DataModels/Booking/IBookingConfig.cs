/*
 * Contract exposing the booking sanction window as an integer count of hours.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Booking
{
    public interface IBookingConfig
    {
        int SanctionWindowHours { get; set; }
    }
}
