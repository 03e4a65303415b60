// Stand-in for Microcharts.Chart: the settings every chart shares and its drawing on a SkiaSharp canvas.
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;

namespace Microcharts
{
    public abstract class Chart
    {
        private IEnumerable<ChartEntry> _entries = Enumerable.Empty<ChartEntry>();

        /// <summary>Held for an animated drawing; this stand-in draws the final frame at once.</summary>
        public bool IsAnimated { get; set; }

        public TimeSpan AnimationDuration { get; set; }

        public SKColor BackgroundColor { get; set; } = SKColors.White;

        public Orientation LabelOrientation { get; set; } = Orientation.Horizontal;

        public float LabelTextSize { get; set; } = 16;

        /// <summary>Space left free on each side of the drawing.</summary>
        public float Margin { get; set; } = 20;

        public IEnumerable<ChartEntry> Entries
        {
            get => _entries;
            set => _entries = value ?? Enumerable.Empty<ChartEntry>();
        }

        /// <summary>The value drawn at full height; when not set above the entries' largest value, that value is used.</summary>
        public float MaxValue { get; set; }

        public void Draw(SKCanvas canvas, int width, int height)
        {
            canvas.Clear(BackgroundColor);
            DrawContent(canvas, width, height);
        }

        public abstract void DrawContent(SKCanvas canvas, int width, int height);

        protected float ScaleMax()
        {
            var largest = Entries.Select(e => e.Value).DefaultIfEmpty(0).Max();
            return Math.Max(MaxValue, largest);
        }
    }
}
