// Stand-in for the vendor's RadChart chart control, which no registry here serves: it draws the values
// of ItemsSource as bars and exports the chart as an image, with only the members the program calls.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Charting")]

namespace Charting
{
    public class ChartArea
    {
        public bool EnableAnimations { get; set; }
    }

    public class ChartView
    {
        public ChartArea ChartArea { get; } = new ChartArea();
    }

    public class RadChart : Control
    {
        private IEnumerable itemsSource;

        public ChartView DefaultView { get; } = new ChartView();

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; InvalidateVisual(); }
        }

        protected override void OnRender(DrawingContext dc)
        {
            dc.DrawRectangle(Brushes.White, null, new Rect(RenderSize));
            var values = ItemsSource?.Cast<object>().Select(v => Convert.ToDouble(v)).ToList();
            if (values == null || values.Count == 0)
                return;
            double max = values.Max(), width = RenderSize.Width / values.Count;
            for (int i = 0; i < values.Count; i++)
            {
                double height = RenderSize.Height * values[i] / max;
                dc.DrawRectangle(Brushes.SteelBlue, null, new Rect(i * width, RenderSize.Height - height, width * 0.8, height));
            }
        }

        public void ExportToImage(Stream stream, BitmapEncoder encoder)
        {
            // Drawn through a VisualBrush, so that the chart's offset in its parent stays out of the image.
            var visual = new DrawingVisual();
            using (var dc = visual.RenderOpen())
                dc.DrawRectangle(new VisualBrush(this), null, new Rect(RenderSize));
            var bitmap = new RenderTargetBitmap((int)RenderSize.Width, (int)RenderSize.Height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
