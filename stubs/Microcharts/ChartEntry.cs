// Stand-in for Microcharts.ChartEntry: one value of a chart with its colour and labels.
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value)
        {
            Value = value;
        }

        public float Value { get; }

        public SKColor Color { get; set; } = SKColors.Black;

        /// <summary>Text under the entry; null draws none.</summary>
        public string Label { get; set; }

        /// <summary>Text over the entry; null draws none.</summary>
        public string ValueLabel { get; set; }
    }
}
