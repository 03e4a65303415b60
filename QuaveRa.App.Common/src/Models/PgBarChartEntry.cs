/*
 * Plain data for one bar chart entry: a numeric Y value and its X-axis label.
 */
namespace QuaveRa.App.Common.Models
{
    public class PgBarChartEntry
    {
        public double YValue { get; set; }
        public string XLabel { get; set; }
    }
}
