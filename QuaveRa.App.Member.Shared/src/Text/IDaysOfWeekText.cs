/*
 * Seven settable day names, Monday first; nothing here maps System.DayOfWeek, whose Sunday is
 * zero, onto them.
 */
namespace QuaveRa.App.Member.Shared.Text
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
