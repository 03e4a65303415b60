/*
 * Builds PgBarChart's grid from a sequence of PgBarChartEntry: row and column definitions, a
 * header label, two AbsoluteLayouts for y-axis labels and lines, then a bar and an x label per
 * entry. Each call clears and rebuilds every child, so nothing carries over between redraws.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Models;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    public partial class PgBarChart
    {
        /// <summary>
        /// Rebuilds the chart: a header row with XAxisTitle, then one column per entry with its bar
        /// drawn over HorizontalLines evenly spaced lines (the y-axis labels beside them run from
        /// the largest value down to 0), the x-axis labels and a footer row. A zero value is drawn
        /// as ZeroValueReplacement and the last bar in LastBarColor. Null leaves the chart as it is.
        /// </summary>
        private void RedrawChart(IEnumerable<PgBarChartEntry> entries)
        {
            if (entries == null)
                return;

            var items = entries.ToList();
            // Zeros are swapped for ZeroValueReplacement before the maximum is taken, so the scale
            // accounts for the replacement height.
            var values = items.Select(item => item.YValue == 0 ? ZeroValueReplacement : item.YValue).ToList();
            var maxValue = values.Count > 0 ? values.Max() : 0;
            // An empty list, or values all at or below zero, would leave a zero divisor for bar
            // heights, so 1 is used instead.
            if (maxValue <= 0)
                maxValue = 1;

            Children.Clear();
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
            RowSpacing = 0;
            // A negative HeightRequest means none was set, so DefaultHeightRequest applies.
            if (HeightRequest < 0)
                HeightRequest = DefaultHeightRequest;

            RowDefinitions.Add(new RowDefinition { Height = HeaderRowHeight });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = XAxisLabelsRowHeight });
            RowDefinitions.Add(new RowDefinition { Height = FooterRowHeight });
            // Column 0 sizes itself to the y-axis labels, and each entry gets an equal star
            // column.
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            items.ForEach(item => ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star }));

            // The header spans from column 1 to at least one column past it, so it still has a
            // span with no entries.
            Children.Add(new Label { Text = XAxisTitle, FontSize = XAxisLabelFontSize, TextColor = XAxisLabelColor }, 1, 1 + System.Math.Max(1, items.Count), 0, 1);

            var yAxisLabels = new AbsoluteLayout();
            var horizontalLines = new AbsoluteLayout();
            for (var line = 0; line < HorizontalLines; line++)
            {
                // Example: with HorizontalLines 5 and maxValue 8, positions 0, 0.25, 0.5, 0.75 and
                // 1 give labels 8, 6, 4, 2 and 0 from top to bottom. The format "0.#" keeps at
                // most one decimal, so 5.625 shows as 5.6.
                var position = (double)line / (HorizontalLines - 1);
                var value = maxValue * (1 - position);

                var label = new Label { Text = value.ToString("0.#"), FontSize = YAxisLabelFontSize, TextColor = YAxisLabelColor };
                AbsoluteLayout.SetLayoutBounds(label, new Rectangle(0, position, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(label, AbsoluteLayoutFlags.PositionProportional);
                yAxisLabels.Children.Add(label);

                var divider = new BoxView { Color = HorizontalLineColor };
                AbsoluteLayout.SetLayoutBounds(divider, new Rectangle(0, position, 1, 1));
                AbsoluteLayout.SetLayoutFlags(divider, AbsoluteLayoutFlags.WidthProportional | AbsoluteLayoutFlags.YProportional);
                horizontalLines.Children.Add(divider);
            }

            Children.Add(yAxisLabels, 0, 1);
            // The lines share row 1 with the bars and are added first, so the bars draw over them.
            Children.Add(horizontalLines, 1, 1 + System.Math.Max(1, items.Count), 1, 2);

            for (var index = 0; index < items.Count; index++)
            {
                var barArea = new AbsoluteLayout();
                var bar = new BoxView { Color = index == items.Count - 1 ? LastBarColor : BarColor };
                // An x of 0.5 centres the bar, a y of 1 pins it to the bottom, and its width is
                // 60% of the column. Its height is the value over maxValue, so with maxValue 8 a
                // value of 4 fills half the plot row.
                AbsoluteLayout.SetLayoutBounds(bar, new Rectangle(0.5, 1, 0.6, values[index] / maxValue));
                AbsoluteLayout.SetLayoutFlags(bar, AbsoluteLayoutFlags.All);
                barArea.Children.Add(bar);
                Children.Add(barArea, index + 1, 1);

                Children.Add(new Label
                {
                    Text = items[index].XLabel,
                    FontSize = XAxisLabelFontSize,
                    TextColor = XAxisLabelColor,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center
                }, index + 1, 2);
            }
        }
    }
}
