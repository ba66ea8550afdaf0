/*
 * Code-behind for a guide dialog. The constructor fills its text box with instructions for
 * entering section coordinates as ordered "x, y" points that close a polygon, and the button
 * closes the window. On load, the desktop window manager frame is extended over the whole client
 * area so the window shows through a transparent background. If that call fails or DwmApi.dll is
 * missing, the window falls back to solid blue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace MineRel
{
    /// <summary>
    /// Interaction logic for sectionManualDefinitionGuideWindow.xaml
    /// </summary>
    public partial class sectionManualDefinitionGuideWindow : Window
    {
        /// <summary>
        /// Mirrors the native MARGINS layout passed to DwmExtendFrameIntoClientArea; because the
        /// struct is laid out sequentially, the field order must stay left, right, top, bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int cxLeftWidth;      // width of left border that retains its size
            public int cxRightWidth;     // width of right border that retains its size
            public int cyTopHeight;      // height of top border that retains its size
            public int cyBottomHeight;   // height of bottom border that retains its size
            /// <summary>
            /// Casting each Thickness side to int truncates, so 2.9 becomes 2.
            /// </summary>
            public MARGINS(Thickness t)
            {
                cxLeftWidth = (int)t.Left;
                cxRightWidth = (int)t.Right;
                cyTopHeight = (int)t.Top;
                cyBottomHeight = (int)t.Bottom;
            }
        };

        /// <summary>
        /// Returns an HRESULT, where zero or a positive value means success.
        /// </summary>
        [DllImport("DwmApi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS pMarInset);
        public sectionManualDefinitionGuideWindow()
        {
            InitializeComponent();

            string token1 = "guide in inputting coordinate value for section";
            string token2 = "coordinate reference is the most top bottom end of general section";
            string token3 = "you should input the coordinate in the following format :";
            string token7 = "coordinateX, coordinateY";
            string token8 = "the input should be in order";
            string token9 = "although there are no limit on how many number of point you are allowed to input please make sure all of them create well-defined section and also make sure they make closed polygon";
            // Blank-line gaps separate the sentences: two newlines within a topic, four between
            // topics.
            this.sectionManualDefinitionGuideTextBox.Text = token1 + "\n\n" + token2 + "\n\n\n\n" + token3 + "\n\n" + token7 + "\n\n\n\n" + token8 + "\n\n" + token9;
        }

        private void closeSectionManualDefinitionGuideWindowButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The native handle exists only once the window has an HwndSource, so this work
                // runs in Loaded rather than in the constructor.
                IntPtr mainWindowPtr = new WindowInteropHelper(this).Handle;
                HwndSource mainWindowSrc = HwndSource.FromHwnd(mainWindowPtr);
                // A fully transparent composition background lets the extended frame show wherever
                // the WPF content is transparent.
                mainWindowSrc.CompositionTarget.BackgroundColor = Color.FromArgb(0, 0, 0, 0);

                //adjust dpi to fit screen resolution (screenDpi_Ratio)
                using System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(mainWindowPtr);
                // Margins are in device pixels while Width and Height are in 1/96-inch units, so
                // each is scaled by dpi/96; at 144 dpi a window 400 wide gets a right margin of
                // 600.
                float dpiX, dpiY;
                dpiX = g.DpiX;
                dpiY = g.DpiY;

                MARGINS margins = new MARGINS();
                margins.cxLeftWidth = System.Convert.ToInt32(0.00 * (dpiX / 96));
                margins.cxRightWidth = System.Convert.ToInt32(this.Width * (dpiX / 96));
                margins.cyTopHeight = System.Convert.ToInt32(0.00 * (dpiX / 96));
                margins.cyBottomHeight = System.Convert.ToInt32(this.Height * (dpiY / 96));

                int hr = DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);
                // A failed call, as when composition is off, gets the blue of a missing DwmApi.dll.
                this.Background = hr >= 0 ? System.Windows.Media.Brushes.Transparent : System.Windows.Media.Brushes.Blue;
            }
            catch (System.DllNotFoundException)
            {
                // Only a missing DwmApi.dll is caught here; any other exception from this handler
                // propagates.
                this.Background = System.Windows.Media.Brushes.Blue;
            }
        }
    }
}
