/*
 * Booking settings with one sanction window measured in whole hours.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Booking
{
    public class BookingConfig : IBookingConfig
    {
        public int SanctionWindowHours { get; set; }
    }
}
