/*
 * Clicking the button gives RadChart1 a fixed ten-value series, lays it out at its set Width and
 * Height, and then writes it to chart.png in the current directory. The write is queued on the
 * window's dispatcher at ApplicationIdle priority, so it runs after the click handler returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;

namespace WpfApplication1
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ExportChart();
        }

        private void InitializeChart()
        {
            // Sample data
            var data = new int[] { 12, 56, 23, 89, 12, 56, 34, 78, 32, 56 };

            // Configure chart
            RadChart1.DefaultView.ChartArea.EnableAnimations = false; // Disable animations for export
            RadChart1.ItemsSource = data;
            // Measure and Arrange run layout right away, so this relies on Width and Height being
            // set explicitly.
            RadChart1.Measure(new Size(RadChart1.Width, RadChart1.Height));
            RadChart1.Arrange(new Rect(RadChart1.DesiredSize));
        }

        private void ExportChart()
        {
            InitializeChart(); // Ensure chart is configured before export

            // Use the Dispatcher to ensure operations are processed in the correct order
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // File.Create overwrites any existing chart.png, and the using block closes the
                // stream even if the export throws.
                using (FileStream fileStream = File.Create("chart.png"))
                {
                    RadChart1.ExportToImage(fileStream, new PngBitmapEncoder());
                }
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
    }
}
