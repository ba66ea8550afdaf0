/*
 * Shows moment-curvature plot data, passed in as a string, in a read-out text box, and extends the
 * DWM frame into the client area once the window loads. The close button really closes the window,
 * so each showing needs a new instance built with its data.
 */
using System;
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
    /// Interaction logic for momentCurvatureDataShowWindow.xaml
    /// </summary>
    public partial class momentCurvatureDataShowWindow : Window
    {        
        /// <summary>
        /// The text is assigned after InitializeComponent, because the text box exists only from
        /// that point.
        /// </summary>
        public momentCurvatureDataShowWindow(string momentCurvaturePlotDataString)
        {
            InitializeComponent();
            
            momentCurvaturePlotDataTextBox.Text = momentCurvaturePlotDataString;
        }

        /// <summary>
        /// Sequential layout keeps the four ints in the native MARGINS order: left, right, top,
        /// bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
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

        [DllImport("DwmApi.dll", EntryPoint = "DwmExtendFrameIntoClientArea")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS pMarInset);

        /// <summary>
        /// The margins are the window's Width and Height scaled by dpi/96 to device pixels, with
        /// left and top at 0. For example, an 800-unit height at 120 dpi gives 1000. Only
        /// DllNotFoundException is caught, so any other exception leaves the handler.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                IntPtr mainWindowPtr = new WindowInteropHelper(this).Handle;
                HwndSource mainWindowSrc = HwndSource.FromHwnd(mainWindowPtr);
                mainWindowSrc.CompositionTarget.BackgroundColor = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);

                using System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(mainWindowPtr);
                float dpiX = g.DpiX;
                float dpiY = g.DpiY;

                MARGINS margins = new MARGINS();
                margins.cxLeftWidth = Convert.ToInt32(0 * (dpiX / 96));
                margins.cxRightWidth = Convert.ToInt32(this.Width * (dpiX / 96));
                margins.cyTopHeight = Convert.ToInt32(0 * (dpiX / 96));
                margins.cyBottomHeight = Convert.ToInt32(this.Height * (dpiY / 96));
                int hr = DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);
                // A failed call, as when composition is off, gets the blue of a missing DwmApi.dll.
                this.Background = hr >= 0 ? System.Windows.Media.Brushes.Transparent : System.Windows.Media.Brushes.Blue;
            }
            catch (System.DllNotFoundException)
            {
                this.Background = System.Windows.Media.Brushes.Blue;
            }
        }

        /// <summary>
        /// No Closing handler here cancels the close, unlike the concrete input window, so the
        /// window is really closed and cannot be shown again.
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
