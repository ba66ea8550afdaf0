/*
 * Lets the user type, load or save concrete stress-strain data as text, parses it into
 * stressStrainDataConcreteManuallyDefined with stringToArrayOfDoubles.loadAndProduce, and draws it
 * as a polyline. Both Close And Use and the title-bar close hide the window rather than close it.
 * The same instance and its parsed array therefore outlive each showing. When the window loads, it
 * extends the DWM frame into the client area through DwmApi.dll.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Interop;

namespace MineRel
{
    /// <summary>
    /// Interaction logic for manualConcretePropertiesInputWindow.xaml
    /// </summary>
    public partial class manualConcretePropertiesInputWindow : Window
    {
        /// <summary>
        /// Parsed rows. Column 0 is drawn on the vertical axis and column 1 on the horizontal axis.
        /// The field stays null until Refresh Curve or Close And Use parses the text box.
        /// </summary>
        public double[,] stressStrainDataConcreteManuallyDefined;

        public manualConcretePropertiesInputWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sequential layout keeps the four ints in the left, right, top, bottom order of the
        /// native MARGINS structure that DwmExtendFrameIntoClientArea reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            /// <summary>
            /// Each side of the WPF Thickness is truncated toward zero, so 2.9 becomes 2.
            /// </summary>
            public MARGINS(Thickness t)
            {
                cxLeftWidth = (int)t.Left;
                cxRightWidth = (int)t.Right;
                cyTopHeight = (int)t.Top;
                cyBottomHeight = (int)t.Bottom;
            }
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;
        }

        /// <summary>
        /// Returns an HRESULT, which is zero or above on success. A missing DwmApi.dll shows up at
        /// the first call as DllNotFoundException, which Window_Loaded catches.
        /// </summary>
        [DllImport("DwmApi.dll", EntryPoint = "DwmExtendFrameIntoClientArea")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS pMarInset);

        /// <summary>
        /// Parses the text box and redraws polyLineConcrete with one point per row: X = column 1 ×
        /// xStress + 250 and Y = column 0 × yStrain + 125. For a row 20000000,0.001 that gives X =
        /// 0.001 × 34285.714 + 250 ≈ 284.3 and Y = 20000000 × 1.5e-06 + 125 = 155. WPF's Y axis
        /// grows downward, so larger column-0 values are drawn lower.
        /// </summary>
        private void refreshCurveButton_Click(object sender, RoutedEventArgs e)
        {
            int dataRowColumnCounter = 0, dataRowRowCounter = 0;

            for (int i = 0; i < concreteStressStrainDataTextBox.Text.Length; i++)
            {
                if (concreteStressStrainDataTextBox.Text[i] == ',')
                {
                    dataRowColumnCounter += 1;
                }
                if (concreteStressStrainDataTextBox.Text[i] == '\n')
                {
                    dataRowRowCounter += 1;
                }
            }
            stressStrainDataConcreteManuallyDefined = stringToArrayOfDoubles.loadAndProduce(concreteStressStrainDataTextBox.Text);

            double xStress = 34285.71428571428;
            double yStrain = 1.5e-06;

            PointCollection myPointCollection = new PointCollection();

            // Length / 2 is the row count only when the parsed array has exactly two columns,
            // which the [i,0] and [i,1] reads also need.
            for (int i = 0; i < (stressStrainDataConcreteManuallyDefined.Length / 2); i++)
            {                
                myPointCollection.Add(new System.Windows.Point(stressStrainDataConcreteManuallyDefined[i,1] * xStress + 250, stressStrainDataConcreteManuallyDefined[i,0] * yStrain + 125));
            }

            // Assigning a new collection replaces the old points, so the line shows only the
            // current rows.
            polyLineConcrete.Points = myPointCollection;            

            stressStrainDataConcreteManuallyDefined = stringToArrayOfDoubles.loadAndProduce(concreteStressStrainDataTextBox.Text);
        }

        /// <summary>
        /// Loading only fills the text box. Nothing is parsed or drawn until Refresh Curve or Close
        /// And Use runs.
        /// </summary>
        private void loadFromFileButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "text files (*.txt)|*.txt|all files (*.*)|*.*";

            if (openFileDialog.ShowDialog() == true)
            {
                concreteStressStrainDataTextBox.Text = System.IO.File.ReadAllText(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the text box exactly as shown, so Load From File brings the same text back.
        /// </summary>
        private void saveToFileButton_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "text files (*.txt)|*.txt|all files (*.*)|*.*";

            if (saveFileDialog.ShowDialog() == true)
            {
                System.IO.File.WriteAllText(saveFileDialog.FileName, concreteStressStrainDataTextBox.Text);
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            
            
        }

        /// <summary>
        /// The array is refreshed from the current text even if Refresh Curve was never pressed, so
        /// whoever opened the window can read it after the window is hidden; Input Data shows it again.
        /// </summary>
        private void closeAndUseButton_Click(object sender, RoutedEventArgs e)
        {
            stressStrainDataConcreteManuallyDefined = stringToArrayOfDoubles.loadAndProduce(concreteStressStrainDataTextBox.Text);

            this.Hide();
        }

        /// <summary>
        /// The title-bar close only hides the window, so Input Data can show the same instance again.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// On success, no window background is changed here. Only when DwmApi.dll is missing does
        /// this window turn blue.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window has a handle by the Loaded event. A fully transparent
                // CompositionTarget background lets the extended frame show through wherever WPF
                // paints nothing opaque.
                IntPtr mainWindowPtr = new WindowInteropHelper(this).Handle;
                HwndSource mainWindowSrc = HwndSource.FromHwnd(mainWindowPtr);
                mainWindowSrc.CompositionTarget.BackgroundColor = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);

                using System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(mainWindowPtr);
                float dpiX = g.DpiX;
                float dpiY = g.DpiY;

                MARGINS margins = new MARGINS();
                // WPF sizes are in units of 1/96 inch, so each is scaled by dpi/96 to device
                // pixels. For example, a 600-unit-wide window at 144 dpi gets a right margin of
                // 900. Left and top stay 0 at any DPI.
                margins.cxLeftWidth = Convert.ToInt32(0 * (dpiX / 96));
                margins.cxRightWidth = Convert.ToInt32(this.Width * (dpiX / 96));
                margins.cyTopHeight = Convert.ToInt32(0 * (dpiX / 96));
                margins.cyBottomHeight = Convert.ToInt32(this.Height * (dpiY / 96));
                int hr = DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);
            }
            catch (System.DllNotFoundException)
            {
                this.Background = System.Windows.Media.Brushes.Blue;
            }
        }
    }
}
