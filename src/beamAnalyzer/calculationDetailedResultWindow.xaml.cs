using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace beamAnalyzer
{
    /// <summary>
    /// Being a list type, it lets the grid and ExportToExcel take the whole result set as one
    /// object.
    /// </summary>
    public class calculationDetailedResultData : List<calculationDetailedResultDataElement>
    { 
        
    }

    /// <summary>
    /// Each instance is one row of the result table, filled from one row of the seven-column input
    /// array.
    /// </summary>
    public class calculationDetailedResultDataElement
    {
        double upperStrainP;
        public double upperStrain
        { 
            get
            {
                return upperStrainP;
            }
            set
            {
                upperStrainP = value;
            }
        }

        double momentP;
        public double moment
        {
            get
            {
                return momentP;
            }
            set
            {
                momentP = value;
            }
        }


        double curvatureP;
        public double curvature
        {
            get
            {
                return curvatureP;
            }
            set
            {
                curvatureP = value;
            }
        }

        double bottomStrainP;
        public double bottomStrain
        {
            get
            {
                return bottomStrainP;
            }
            set
            {
                bottomStrainP = value;
            }
        }

        double depthOfCompressiveZoneP;
        public double depthOfCompressiveZone
        {
            get
            {
                return depthOfCompressiveZoneP;
            }
            set
            {
                depthOfCompressiveZoneP = value;
            }
        }

        bool concreteCrushedP;
        public bool concreteCrushed
        {
            get
            {
                return concreteCrushedP;
            }
            set
            {
                concreteCrushedP = value;
            }
        }


        bool steelYieldP;
        public bool steelYield
        {
            get
            {
                return steelYieldP;
            }
            set
            {
                steelYieldP = value;
            }
        }
    }

    /// <summary>
    /// Interaction logic for calculationDetailedResultWindow.xaml
    /// </summary>
    public partial class calculationDetailedResultWindow : Window
    {
        [DllImport("DwmApi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS pMarInset);

        /// <summary>
        /// Structure representing Margins to be used as part of Glass Frame.
        /// </summary>
        public struct MARGINS
        {
            /// <summary>
            /// Specifies the width of the left border that retains its size.
            /// The leftWidth parameter is in device-independent pixels (DIPs).
            /// </summary>
            public int cxLeftWidth;
            /// <summary>
            /// Specifies the width of the right border that retains its size.
            /// The rightWidth parameter is in device-independent pixels (DIPs).
            /// </summary>
            public int cxRightWidth;
            /// <summary>
            /// Specifies the height of the top border that retains its size.
            /// The topHeight parameter is in device-independent pixels (DIPs).
            /// </summary>
            public int cyTopHeight;
            /// <summary>
            /// Specifies the height of the bottom border that retains its size.
            /// The bottomHeight parameter is in device-independent pixels (DIPs).
            /// </summary>
            public int cyBottomHeight;
            /// <summary>
            /// Initializes a new Instance of the MARGINS structure.
            /// </summary>
            /// <param name="t">The Thickness specifying the size of the left, top, right,
            /// and bottom borders, respectively, in device-independent pixels (DIPs).
            /// For instance, a Thickness structure with 0.5, 0, 0.5, 0 sizes cxLeftWidth to 0.5,
            /// cxRightWidth to 0.5 for the right border, cyTopHeight to 0, and cyBottomHeight to 0.</param>
            public MARGINS(Thickness t)
            {
                cxLeftWidth = (int)t.Left;
                cxRightWidth = (int)t.Right;
                cyTopHeight = (int)t.Top;
                cyBottomHeight = (int)t.Bottom;
            }
        }


        public calculationDetailedResultData calculationDetailedResultDataInstance = new calculationDetailedResultData();

        public double[,] pointMomentCurvatureDataCopy;

        /// <summary>
        /// Column order is moment, curvature, bottom strain, upper strain, compressive zone depth,
        /// crushed flag and yield flag. The row count is Length / 7, so the input must have exactly
        /// 7 columns.
        /// </summary>
        public calculationDetailedResultWindow(double[,] pointMomentCurvatureDataInput)
        {
            InitializeComponent();

            // The array is kept by reference, so later changes by the caller show up in the CSV
            // output.
            pointMomentCurvatureDataCopy = pointMomentCurvatureDataInput;


            calculationDetailedResultDataElement[] cd = new calculationDetailedResultDataElement[pointMomentCurvatureDataInput.Length / 7];

            for(int i=0;i<pointMomentCurvatureDataInput.Length/7;i++)
            {
                cd[i] = new calculationDetailedResultDataElement();

                cd[i].moment = pointMomentCurvatureDataInput[i, 0];
                cd[i].curvature = pointMomentCurvatureDataInput[i, 1];
                cd[i].bottomStrain = pointMomentCurvatureDataInput[i, 2];
                cd[i].upperStrain = pointMomentCurvatureDataInput[i, 3];
                cd[i].depthOfCompressiveZone = pointMomentCurvatureDataInput[i, 4];

                // Only exactly 1 counts as true, and any other value, 0.999 included, is false.
                if(pointMomentCurvatureDataInput[i,5]==1)
                    cd[i].concreteCrushed = true;
                else
                    cd[i].concreteCrushed = false;

                if (pointMomentCurvatureDataInput[i, 6] == 1)
                    cd[i].steelYield = true;
                else
                    cd[i].steelYield = false;

                //add type into list
                calculationDetailedResultDataInstance.Add(cd[i]);
                
            }

            // exportToExcelButton_Click casts ItemsSource back to calculationDetailedResultData,
            // so the grid must stay bound to this list.
            calculationResultDataGrid.ItemsSource = calculationDetailedResultDataInstance;
        }

        private void exportToExcelButton_Click(object sender, RoutedEventArgs e)
        {            
            ExportToExcel<calculationDetailedResultDataElement, calculationDetailedResultData> excelReport = new ExportToExcel<calculationDetailedResultDataElement, calculationDetailedResultData>();

            // This cast throws if ItemsSource has been set to a different type.
            excelReport.dataToPrint = (calculationDetailedResultData)calculationResultDataGrid.ItemsSource;

            excelReport.GenerateReport();
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This is the same glass setup as the main window, but the fallback colour goes on this
        /// window's own background.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //Extend the frame into client area
                IntPtr mainWindowPtr = new System.Windows.Interop.WindowInteropHelper(this).Handle;

                //Getting the handle of the window
                HwndSource mainWindowSrc = HwndSource.FromHwnd(mainWindowPtr);

                //Preparing for transparency : making the background transparent
                mainWindowSrc.CompositionTarget.BackgroundColor = Color.FromArgb(0, 0, 0, 0);

                //Getting system resolution variables
                using System.Drawing.Graphics desktop = System.Drawing.Graphics.FromHwnd(mainWindowPtr);
                float DesktopDpiX = desktop.DpiX;
                float DesktopDpiY = desktop.DpiY;

                //Initializing margins
                MARGINS margins = new MARGINS();

                //setting margins : extending the glass over the whole window
                margins.cxLeftWidth = Convert.ToInt32(0 * (DesktopDpiX / 96));
                // For example, a width of 800 at 120 DPI gives 1000 device pixels.
                margins.cxRightWidth = Convert.ToInt32(this.Width * (DesktopDpiX / 96));
                margins.cyTopHeight = Convert.ToInt32(0 * (DesktopDpiX / 96));
                margins.cyBottomHeight = Convert.ToInt32(this.Height * (DesktopDpiY / 96));

                //Apply the margins
                int hr = DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);

                // A failed call, as when composition is off, gets the blue of a missing DwmApi.dll.
                this.Background = hr >= 0 ? System.Windows.Media.Brushes.Transparent : System.Windows.Media.Brushes.Blue;
            }
            catch (DllNotFoundException)
            {
                this.Background = System.Windows.Media.Brushes.Blue;
            }
        }

        private void generateCSVButton_Click(object sender, RoutedEventArgs e)
        {
            string outputInCSV = "";

            // With no data, a message is written to the file instead of rows.
            if (this.pointMomentCurvatureDataCopy == null)
            {
                outputInCSV = "data has not been available.. perhaps you should run the calculation...";
            }
            else
            {
                // Invariant culture keeps '.' as the decimal point, so it never clashes with the
                // comma separator.
                for (int i = 0; i < this.pointMomentCurvatureDataCopy.Length / 7; i++)
                {
                    outputInCSV += this.pointMomentCurvatureDataCopy[i, 0].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    outputInCSV += ",";

                    outputInCSV += this.pointMomentCurvatureDataCopy[i, 1].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    outputInCSV += ",";

                    outputInCSV += this.pointMomentCurvatureDataCopy[i, 2].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    outputInCSV += ",";

                    outputInCSV += this.pointMomentCurvatureDataCopy[i, 3].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    outputInCSV += ",";

                    outputInCSV += this.pointMomentCurvatureDataCopy[i, 4].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    outputInCSV += ",";

                    outputInCSV += this.pointMomentCurvatureDataCopy[i, 5].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    outputInCSV += ",";

                    outputInCSV += this.pointMomentCurvatureDataCopy[i, 6].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // Rows end with "\n", which is one of the row separators
                    // stringToArrayOfDoubles splits on.
                    outputInCSV += "\n";
                }
            }

            // The file name is relative, so the file goes to the current working directory and is
            // overwritten on every click.
            using (System.IO.StreamWriter w = new System.IO.StreamWriter("beamAnalyzerOutputData.txt"))
            {
                w.Write(outputInCSV);
            }
        }
    }
}
