namespace QuaveRa.App.Member.Shared.Enums.Bookings
{
    /// <summary>
    /// Booking UI state; None = 0 is the default until a state is assigned.
    /// </summary>
    public enum ActivityUIState
    {
        /// <summary>
        /// State Not Defined
        /// </summary>
        None,
        
        /// <summary>
        /// Can cancel and view details of the activity once booked
        /// </summary>
        Booked,
        
        /// <summary>
        /// Can book the activity if it's the right time to do so, otherwise 'Coming Soon'
        /// </summary>
        Available,

        /// <summary>
        /// Can only remove the member from the waiting list OR view details
        /// </summary>
        WaitingList,

        /// <summary>
        /// Option to Join the waiting list or view details
        /// </summary>
        Unavailable,

        /// <summary>
        /// Allows the member to upgrade to premium and then they can book
        /// </summary>
        Upgrade,

        /// <summary>
        /// Option to Join the waiting list or view details
        /// </summary>
        FullyBooked,

        /// <summary>
        /// The Activity does not support any of the usual booking options
        /// </summary>
        NonBookable
    }
}
