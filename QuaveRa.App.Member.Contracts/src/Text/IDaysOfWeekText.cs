/*
 * Holds a settable display string for each of the seven weekdays, Monday through Sunday.
 */
namespace QuaveRa.App.Member.Contracts.Text
{
    public interface IDaysOfWeekText
    {
        string Monday { get; set; }

        string Tuesday { get; set; }

        string Wednesday { get; set; }

        string Thursday { get; set; }

        string Friday { get; set; }

        string Saturday { get; set; }

        string Sunday { get; set; }
    }
}
