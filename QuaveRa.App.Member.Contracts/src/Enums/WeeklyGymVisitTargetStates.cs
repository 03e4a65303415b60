namespace QuaveRa.App.Member.Contracts.Enums
{
    /// <summary>
    /// Describes the current progress state for the member towards their weekly gym visit target
    /// </summary>
    public enum WeeklyGymVisitTargetStates
    {
        /// <summary>
        /// To indicate that not state has been calculated
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicates that the current week is still in progress
        /// </summary>
        InProgress = 1,

        /// <summary>
        /// Indicates that the member has reached their target for the week
        /// </summary>
        Reached = 2,

        /// <summary>
        /// Indicates that the member has exceeded their target for the week
        /// </summary>
        Exceeded = 3

    }
}
