namespace QuaveRa.App.Member.Shared.Views.Bookings.Tab
{
    /// <summary>
    /// Tab ids of the bookings page; navigation parameters ("Tab") and the page's tab items use
    /// the same strings.
    /// </summary>
    public static class BookingsTabIdProvider
    {
        public const string Classes = "CLASSES";
        public const string GymSlots = "GYMSLOTS";
        public const string Booked = "BOOKED";
    }
}
