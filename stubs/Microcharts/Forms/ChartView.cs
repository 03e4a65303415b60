// Stand-in for Microcharts.Forms.ChartView: a SkiaSharp canvas view that draws its Chart.
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace Microcharts.Forms
{
    public class ChartView : SKCanvasView
    {
        /// <summary>
        /// Redraws only when Chart is replaced; Microcharts also redraws when that chart changes.
        /// </summary>
        public static readonly BindableProperty ChartProperty =
            BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView), null,
                propertyChanged: (b, o, n) => ((ChartView)b).InvalidateSurface());

        public ChartView()
        {
            PaintSurface += OnPaintCanvas;
        }

        public Chart Chart
        {
            get => (Chart)GetValue(ChartProperty);
            set => SetValue(ChartProperty, value);
        }

        private void OnPaintCanvas(object sender, SKPaintSurfaceEventArgs e)
        {
            if (Chart == null)
            {
                e.Surface.Canvas.Clear();
                return;
            }

            Chart.Draw(e.Surface.Canvas, e.Info.Width, e.Info.Height);
        }
    }
}
