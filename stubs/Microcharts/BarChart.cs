// Stand-in for Microcharts.BarChart: one vertical bar per entry, value labels over and labels under the bars.
using System;
using System.Linq;
using SkiaSharp;

namespace Microcharts
{
    public class BarChart : Chart
    {
        /// <summary>Alpha of the full-height area drawn behind each bar in the bar's colour (0 hides it).</summary>
        public byte BarAreaAlpha { get; set; } = 32;

        public override void DrawContent(SKCanvas canvas, int width, int height)
        {
            var entries = Entries.ToArray();
            if (entries.Length == 0)
                return;

            using (var textPaint = new SKPaint { IsAntialias = true, TextSize = LabelTextSize, Color = SKColors.Black })
            {
                // Room for the labels: their widest text when written vertically, one line when horizontal.
                var labelHeight = LabelSpace(textPaint, entries.Select(e => e.Label));
                var valueLabelHeight = LabelSpace(textPaint, entries.Select(e => e.ValueLabel));

                var top = Margin + valueLabelHeight;
                var bottom = height - Margin - labelHeight;
                var areaHeight = Math.Max(0, bottom - top);
                var slot = (width - Margin * 2) / entries.Length;
                var barWidth = Math.Max(1, slot - Margin);
                var max = ScaleMax();

                for (var i = 0; i < entries.Length; i++)
                {
                    var entry = entries[i];
                    var left = Margin + i * slot + (slot - barWidth) / 2;
                    // The ratio is held to 0..1, so an entry with a negative value gets no bar,
                    // and there is no MinValue baseline. Microcharts works out a zero line from
                    // its minimum and draws negative bars below it.
                    var ratio = max > 0 ? Math.Max(0, Math.Min(1, entry.Value / max)) : 0;
                    var barTop = bottom - areaHeight * ratio;

                    using (var paint = new SKPaint { Style = SKPaintStyle.Fill })
                    {
                        if (BarAreaAlpha > 0)
                        {
                            paint.Color = entry.Color.WithAlpha((byte)(entry.Color.Alpha * BarAreaAlpha / 255));
                            canvas.DrawRect(SKRect.Create(left, top, barWidth, areaHeight), paint);
                        }

                        paint.Color = entry.Color;
                        canvas.DrawRect(SKRect.Create(left, barTop, barWidth, bottom - barTop), paint);
                    }

                    var centre = left + barWidth / 2;
                    DrawLabel(canvas, textPaint, entry.ValueLabel, centre, barTop - Margin / 2, false);
                    DrawLabel(canvas, textPaint, entry.Label, centre, bottom + Margin / 2, true);
                }
            }
        }

        private float LabelSpace(SKPaint paint, System.Collections.Generic.IEnumerable<string> texts)
        {
            var present = texts.Where(t => !string.IsNullOrWhiteSpace(t)).ToArray();
            if (present.Length == 0)
                return 0;
            return LabelOrientation == Orientation.Vertical
                ? present.Max(t => paint.MeasureText(t)) + Margin / 2
                : paint.TextSize + Margin / 2;
        }

        /// <summary>Below the bar (under) the text starts at y and runs down; above it the text ends at y.</summary>
        private void DrawLabel(SKCanvas canvas, SKPaint paint, string text, float x, float y, bool under)
        {
            if (string.IsNullOrWhiteSpace(text))
                return;

            if (LabelOrientation == Orientation.Vertical)
            {
                canvas.Save();
                canvas.RotateDegrees(90, x, y);
                paint.TextAlign = under ? SKTextAlign.Left : SKTextAlign.Right;
                canvas.DrawText(text, x, y + paint.TextSize / 3, paint);
                canvas.Restore();
            }
            else
            {
                paint.TextAlign = SKTextAlign.Center;
                canvas.DrawText(text, x, under ? y + paint.TextSize : y, paint);
            }
        }
    }
}
