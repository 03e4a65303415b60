namespace QuaveRa.App.Member.Shared.Models.Events
{
    /// <summary>
    /// The gym the member chose for the gym attendance tiles.
    /// </summary>
    public class GymAttendanceConfigData
    {
        public int GymAttendanceCurrentGymId { get; set; }
    }
}
