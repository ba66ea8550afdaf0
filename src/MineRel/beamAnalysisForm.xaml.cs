/*
 * Collects a reinforced concrete beam section, its reinforcement and its material properties,
 * draws the section, computes moment–curvature points on a BackgroundWorker, and plots them.
 * getMomentCurvature_Click reads the controls and builds a fresh sectionElementalAnalysis through
 * processSectionLayoutAndReinforcement. It copies the material choices and solver settings into
 * fields, disables the inputs and starts the worker. DoWork passes those fields to
 * sectionProcessorTPL.getMomentCurvature; RunWorkerCompleted re-enables the form, sorts the rows
 * by bottom strain and builds the scaled polyline. pointMomentCurvatureData is the shared result,
 * null until the first run finishes, and the detail, print, data-list and point-marker handlers
 * all read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Diagnostics;
using System.Printing;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Threading;

namespace MineRel
{
    /// <summary>
    /// Interaction logic for beamAnalysisForm.xaml
    /// </summary>
    public partial class beamAnalysisForm : Window
    {
        /// <summary>
        /// Native DWM call that extends the window frame into the client area; it is used only in
        /// beamAnalysis_Loaded, which falls back to a plain background when the library cannot be
        /// loaded.
        /// </summary>
        [DllImport("DwmApi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS pMarInset);

        /// <summary>
        /// Sequential layout keeps the four ints in declared order (left, right, top, bottom),
        /// which is the order the native MARGINS structure passed to DwmExtendFrameIntoClientArea
        /// expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            /// <summary>
            /// Each side of the Thickness is truncated to an int by the cast, so 12.7 becomes 12.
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
        /// Taken from the window resources in the constructor; getMomentCurvature_Click starts it
        /// with RunWorkerAsync.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Set to this form only after a successful run and handed to the print window, so it stays
        /// null until a calculation has completed without error.
        /// </summary>
        private beamAnalysisForm beamAnalysisFormCopyForPrinting;

        public Rectangle rectangleInstance = new Rectangle();
        /// <summary>
        /// These three buffers are filled from combo boxes before the worker starts, so DoWork
        /// reads plain fields and never touches WPF controls, which may only be accessed from the
        /// UI thread.
        /// </summary>
        public float bottomStrainIncrementBuffer;
        public float bottomStrainEndTrialBuffer;
        public int precisionDistanceNeutralAxisBuffer;
        /// <summary>
        /// true means preset properties, false means a manually entered stress–strain table; DoWork
        /// picks its call from the pair of flags.
        /// </summary>
        private bool boolConcretePropertiesPresetOrManual;
        private bool boolSteelPropertiesPresetOrManual;

        private int steelPresetStrength;
        private int concretePresetStrength;
        /// <summary>
        /// Tables copied from the manual input windows at click time; each is passed to the solver
        /// only when its flag says manual, and null is passed otherwise.
        /// </summary>
        private double[,] concretePropertiesManualDefinitionStressStrainData;
        private double[,] steelPropertiesManualDefinitionStressStrainData;

        /// <summary>
        /// Result rows of 7 columns, so the row count is always Length / 7; RunWorkerCompleted
        /// replaces it with a copy sorted by bottom strain.
        /// </summary>
        public double[,] pointMomentCurvatureData;
      

        /// <summary>
        /// Plot mapping: a moment divided by scaleOfMoment gives the canvas Y, and a curvature
        /// multiplied by multiplicationOfCurvature gives the canvas X.
        /// </summary>
        private double scaleOfMoment ;
        private double multiplicationOfCurvature ;

        public Thread thread1;
        public Thread thread2;
        public Thread thread3;
        public Thread thread4;
        public Thread thread5;
        public Thread thread6;
        public Thread thread7;
        public Thread thread8;

        public Task task1;
        public Task taskContinuation;
        public Task taskUpdateProgressBar;

        CancellationTokenSource tokenSource2= new CancellationTokenSource();
        public List<double[]> positiveMomentCurvaturePointsCopy; 
        
        /// <summary>
        /// One brush shared by processingLabel: red while the worker runs and transparent once it
        /// completes.
        /// </summary>
        SolidColorBrush myBrush = new SolidColorBrush();

        Stopwatch measuringTimeElapsed = new Stopwatch();

        /// <summary>
        /// Both input windows are created once with the form and only shown by their buttons, so
        /// the table read at run time is whatever the user last entered in them.
        /// </summary>
        public manualSteelPropertiesInputWindow manualSteelPropertiesInputWindowInstance = new manualSteelPropertiesInputWindow();
        public manualConcretePropertiesInputWindow manualConcretePropertiesInputWindowInstance = new manualConcretePropertiesInputWindow(); 

        public int numberOfBottomStrainCompleted = 2;
        public int numberOfBottomStrainCompletedCopy;

        /// <summary>
        /// Millimetres per canvas unit for the manual section drawing, chosen in
        /// manualSectionDefinitionRefreshButton_Click so the whole outline fits.
        /// </summary>
        private double scale;

        /// <summary>
        /// Kept only to pass on to the print window.
        /// </summary>
        private string stringLicenseEmail;
        
        /// <summary>
        /// Replaced with a new instance on every calculation request, so geometry and strength
        /// settings never carry over from an earlier run.
        /// </summary>
        private sectionElementalAnalysis sectionElementalAnalysisInstance;
        public double[,] sectionPointDefiniton;
        private bool[,] boolElementConcreteOrSteel;
        public bool useMultiThreading;
        public int numberOfCores;

        public int precisionNeutralAxisIncrementMM;

        /// <summary>
        /// Red markers over the plotted points; null when no markers are shown.
        /// polyLine_MouseLeftButtonUp toggles them, and getMomentCurvature_Click removes them
        /// before a new run.
        /// </summary>
        Ellipse[] circlePoints;

        /// <summary>
        /// A licenseTypeInput of 0 appends the evaluation marker to the title; any other value
        /// leaves the title as set in XAML.
        /// </summary>
        public beamAnalysisForm(int licenseTypeInput, string stringLicenseEmailInput)
        {
            InitializeComponent();

            // Checked in code, once the controls that its handler enables and clears all exist.
            simplifiedRectangularSectionDefinitionCheckBox.IsChecked = true;

            if (licenseTypeInput == 0)
            {
                Title += " - EVALUATION LIMITED VERSION";
            }


            // FindResource throws if no resource with this key exists, so the XAML must define it.
            backgroundWorker = (BackgroundWorker)this.FindResource("backgroundWorker");

            stringLicenseEmail = stringLicenseEmailInput;
        }

        #region backgroundWorker event
        /// <summary>
        /// Runs on the worker thread. The two boolean flags give exactly four cases and exactly one
        /// branch runs; preset materials pass a strength type with a null table, manual materials
        /// pass a table with strength 0. The worker and e are passed on to getMomentCurvature, and
        /// any exception thrown here reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

           if (boolConcretePropertiesPresetOrManual == true && boolSteelPropertiesPresetOrManual == true)
            {
                pointMomentCurvatureData = sectionProcessorTPL.getMomentCurvature(sectionElementalAnalysisInstance.maximumXMM, sectionElementalAnalysisInstance.maximumYMM,sectionElementalAnalysisInstance.elementTrueOrFalse, sectionElementalAnalysisInstance.elementLocationMM, sectionElementalAnalysisInstance.boolElementMaterialConcreteSteel, true, true, sectionElementalAnalysisInstance.concretePresetStrengthType, sectionElementalAnalysisInstance.steelPresetStrengthType,null,null, bottomStrainIncrementBuffer, bottomStrainEndTrialBuffer, precisionDistanceNeutralAxisBuffer,backgroundWorker,e);
            }
            if (boolConcretePropertiesPresetOrManual == true && boolSteelPropertiesPresetOrManual == false)
            {
                pointMomentCurvatureData = sectionProcessorTPL.getMomentCurvature(sectionElementalAnalysisInstance.maximumXMM, sectionElementalAnalysisInstance.maximumYMM, sectionElementalAnalysisInstance.elementTrueOrFalse, sectionElementalAnalysisInstance.elementLocationMM, sectionElementalAnalysisInstance.boolElementMaterialConcreteSteel, true, false, sectionElementalAnalysisInstance.concretePresetStrengthType, 0,null,steelPropertiesManualDefinitionStressStrainData, bottomStrainIncrementBuffer, bottomStrainEndTrialBuffer, precisionDistanceNeutralAxisBuffer,backgroundWorker,e);
            }
            if (boolConcretePropertiesPresetOrManual == false && boolSteelPropertiesPresetOrManual == true)
            {
                pointMomentCurvatureData = sectionProcessorTPL.getMomentCurvature(sectionElementalAnalysisInstance.maximumXMM, sectionElementalAnalysisInstance.maximumYMM, sectionElementalAnalysisInstance.elementTrueOrFalse, sectionElementalAnalysisInstance.elementLocationMM, sectionElementalAnalysisInstance.boolElementMaterialConcreteSteel, false, true, 0, sectionElementalAnalysisInstance.steelPresetStrengthType,concretePropertiesManualDefinitionStressStrainData,null, bottomStrainIncrementBuffer, bottomStrainEndTrialBuffer, precisionDistanceNeutralAxisBuffer,backgroundWorker,e);
            }
            if (boolConcretePropertiesPresetOrManual == false && boolSteelPropertiesPresetOrManual == false)
            {
                pointMomentCurvatureData = sectionProcessorTPL.getMomentCurvature(sectionElementalAnalysisInstance.maximumXMM, sectionElementalAnalysisInstance.maximumYMM, sectionElementalAnalysisInstance.elementTrueOrFalse, sectionElementalAnalysisInstance.elementLocationMM, sectionElementalAnalysisInstance.boolElementMaterialConcreteSteel, false, false, 0, 0,concretePropertiesManualDefinitionStressStrainData,steelPropertiesManualDefinitionStressStrainData,bottomStrainIncrementBuffer, bottomStrainEndTrialBuffer, precisionDistanceNeutralAxisBuffer,backgroundWorker,e);
            }

            

        }

        /// <summary>
        /// Runs back on the UI thread. It turns the inputs and buttons back on that
        /// getMomentCurvature_Click turned off. If the worker failed, it shows the error and stops;
        /// otherwise it reorders and plots the result.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Re-enabling happens before the error check, so the form stays usable after a failed
            // run.
            getMomentCurvatureButton.IsEnabled = true;
            printResultButton.IsEnabled = true;

            parameterTabs.IsEnabled = true;
            myBrush.Color = Colors.Transparent;
            processingLabel.Foreground = myBrush;
            #region formatted out
            detailedCalculationResultButton.IsEnabled = true;

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            // Reached only on success, so the print button later gets a non-null form reference.
            beamAnalysisFormCopyForPrinting = this;

            // Same row count as the result; the sort loop below only changes the row order.
            double[,] buffer = new double[((pointMomentCurvatureData.Length) / 7), 7];
            int strainKey = 0;
            #region
            // Rows are reordered by column 2 scaled to an integer key, (int)(value * 10000), in
            // ascending key order. strainKey walks the keys 0, 1, 2 and so on, and each pass copies
            // every row with that key. For example, 0.0002 gives key 2 and 0.00029 also gives key
            // 2. Rows with equal keys keep their original relative order.
            for (int k = 0; k < ((pointMomentCurvatureData.Length) / 7); )
            {
                for (int i = 0; i < ((pointMomentCurvatureData.Length) / 7); i++)
                {
                    if ((int)(pointMomentCurvatureData[i, 2] * 10000) == strainKey)
                    {
                        buffer[k, 0] = pointMomentCurvatureData[i, 0];
                        buffer[k, 1] = pointMomentCurvatureData[i, 1];
                        buffer[k, 2] = pointMomentCurvatureData[i, 2];
                        buffer[k, 3] = pointMomentCurvatureData[i, 3];
                        buffer[k, 4] = pointMomentCurvatureData[i, 4];
                        buffer[k, 5] = pointMomentCurvatureData[i, 5];
                        buffer[k, 6] = pointMomentCurvatureData[i, 6];
                        k++;
                    }
                }
                strainKey++;
            }

            // Replacing the field means the detail, print and data-list windows and the marker
            // tooltips all see rows in sorted order.
            pointMomentCurvatureData = buffer;

            #endregion

            // Both maxima start at 0, so negative values never become the maximum.
            double maximumMoment = 0, maximumCurvature = 0;
            for (int i = 0; i < pointMomentCurvatureData.Length / 7; i++)
            {
                if (maximumMoment < pointMomentCurvatureData[i, 0])
                {
                    maximumMoment = pointMomentCurvatureData[i, 0];
                }
                if (maximumCurvature < pointMomentCurvatureData[i, 1])
                {
                    maximumCurvature = pointMomentCurvatureData[i, 1];
                }
            }

            // The largest moment maps to 175 canvas units and the largest curvature to 375. For
            // example, a maximum moment of 350 gives scaleOfMoment 2, so a moment of 100 plots at
            // y 50; a maximum curvature of 0.05 gives a multiplier of 7500, so a curvature of 0.01
            // plots at x 75.
            scaleOfMoment = maximumMoment / 175;
            multiplicationOfCurvature = 375 / maximumCurvature;
            PointCollection pc = new PointCollection();
            // The origin is added first so the curve starts at 0,0; the polyline therefore holds
            // one more point than there are data rows, which the marker tooltips account for.
            pc.Add(new Point(0, 0));
            for (int i = 0; i < pointMomentCurvatureData.Length / 7; i++)
            {
                pc.Add(new Point(pointMomentCurvatureData[i, 1] * multiplicationOfCurvature, pointMomentCurvatureData[i, 0] / scaleOfMoment));
            }
            polyLine.Points = pc;
            #endregion
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           
        }

        #endregion
        private void MPaSteelStrengthComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens a new, non-modal guide window on every click.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            sectionManualDefinitionGuideWindow sectionManualDefinitionGuideWindowInstance = new sectionManualDefinitionGuideWindow();
            sectionManualDefinitionGuideWindowInstance.Show();
        }

        /// <summary>
        /// Makes the whole client area glass. The left and top margins are 0, and the right and
        /// bottom margins are the window size converted from device-independent units to pixels by
        /// DPI / 96, so a Width of 800 at 144 DPI gives 1200. The composition background is set to
        /// fully transparent ARGB so the glass shows through.
        /// </summary>
        private void beamAnalysis_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {

                // The window handle exists by the Loaded event, so HwndSource.FromHwnd finds the
                // source for it.
                IntPtr mainWindowPtr = new System.Windows.Interop.WindowInteropHelper(this).Handle;
                System.Windows.Interop.HwndSource mainWindowSrc = System.Windows.Interop.HwndSource.FromHwnd(mainWindowPtr);
                mainWindowSrc.CompositionTarget.BackgroundColor = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);

                using System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(mainWindowPtr);
                float DpiX = g.DpiX;
                float DpiY = g.DpiY;

                MARGINS margins = new MARGINS();
                margins.cxLeftWidth = Convert.ToInt32(0 * (DpiX / 96));
                margins.cxRightWidth = Convert.ToInt32(Width * (DpiX / 96));
                margins.cyTopHeight = Convert.ToInt32(0 * (DpiX / 96));
                margins.cyBottomHeight = Convert.ToInt32(Height * (DpiY / 96));

                int result = DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);

                // Makes window background transparent    
                this.Background = System.Windows.Media.Brushes.Transparent;

            }
            catch (DllNotFoundException)
            {
                // doesn't support DWM     
                this.Background = System.Windows.Media.Brushes.Blue;
            }
        }

        private void saveMomentCurvatureDataButton_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Shows the result table in a separate window; without a result it shows a message and
        /// returns.
        /// </summary>
        private void detailedCalculationResultButton_Click(object sender, RoutedEventArgs e)
        {
            if (pointMomentCurvatureData == null)
            {
                MessageBox.Show("calculation has not been performed, please run the calculation for obtaining result...","calculation has not been performed");
                return;
            }
            beamAnalyzer.calculationDetailedResultWindow calculationDetailedResultWindowInstance = new beamAnalyzer.calculationDetailedResultWindow(this.pointMomentCurvatureData);
            calculationDetailedResultWindowInstance.Show();
        }

        /// <summary>
        /// Right-clicking the section shows the simplified height and width, read through
        /// Convert.ToInt32 from the combo box text.
        /// </summary>
        private void Rectangle_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (simplifiedRectangularSectionDefinitionCheckBox.IsChecked == true)
            {
                string stringMessage = "Here is the dimension of the beam" + "\nsectionHeight(mm) = " + Convert.ToInt32(sectionHeightComboBox.Text).ToString() + "\nsectionWidth(mm) = " + Convert.ToInt32(sectionWidthComboBox.Text).ToString();

                MessageBox.Show(stringMessage, "simplified input section dimension");
            }

        }

        private void numberOfCoresToUseComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// The steps run in a fixed order: a new analysis object, a redraw of the chosen section,
        /// removal of old markers, a cleared polyline, building the geometry, the check that one
        /// input mode is chosen, reading materials and solver settings, disabling the inputs and
        /// starting the worker. Markers must be removed before polyLine.Points is cleared, because
        /// their removal depends on matching the current point count.
        /// </summary>
        private void getMomentCurvature_Click(object sender, RoutedEventArgs e)
        {
            sectionElementalAnalysisInstance = new sectionElementalAnalysis();
            sectionElementalAnalysisInstance.concretePropertiesPresetOrManual = sectionElementalAnalysis.concretePropertiesPresetOrManualEnum.preset;
            sectionElementalAnalysisInstance.steelPropertiesPresetOrManual = sectionElementalAnalysis.steelPropertiesPresetOrManualEnum.preset;

            if (simplifiedRectangularSectionDefinitionCheckBox.IsChecked == true)
            {
                simplifiedInputRefreshButton_Click(sender, e);
            }
            if (manualSectionDefinitionCheckBox.IsChecked == true)
            {
                manualSectionDefinitionRefreshButton_Click(sender, e);
            }
            // Markers are removed only when their count equals the current polyline point count,
            // the same test polyLine_MouseLeftButtonUp uses.
            if (circlePoints != null)
            {
                if (circlePoints.Length == polyLine.Points.Count)
                {
                    for (int j = 0; j < momentCurvatureCanvas.Children.Count; j++)
                    {
                        for (int i = 0; i < polyLine.Points.Count; i++)
                        {
                            if (momentCurvatureCanvas.Children[j] == circlePoints[i])
                            {
                                momentCurvatureCanvas.Children.Remove(circlePoints[i]);
                            }
                        }
                    }
                    circlePoints = null;
                }
            }
            

            // Clearing the points hides the previous curve while the new calculation runs.
            polyLine.Points = null;

            if (simplifiedRectangularSectionDefinitionCheckBox.IsChecked == true)
            {
                // Corners of the rectangle in millimetres, in the order (0,0), (0,h), (w,h),
                // (w,0).
                int[,] sectionLayout = new int[4, 2];
                sectionLayout[0, 0] = 0;
                sectionLayout[0, 1] = 0;
                sectionLayout[1, 0] = 0;
                sectionLayout[1, 1] = Convert.ToInt32(sectionHeightComboBox.Text);
                sectionLayout[2, 0] = Convert.ToInt32(sectionWidthComboBox.Text);
                sectionLayout[2, 1] = Convert.ToInt32(sectionHeightComboBox.Text);
                sectionLayout[3, 0] = Convert.ToInt32(sectionWidthComboBox.Text);
                sectionLayout[3, 1] = 0;

                int numberOfBottomReinforcement = Convert.ToInt32(numberOfBottomReinforcementSlider.Value.ToString());

                // One row per bar holding x, y and diameter; bottom bars fill rows 0 to n-1 and
                // upper bars follow at offset numberOfBottomReinforcement.
                int[,] sectionReinforcement = new int[numberOfBottomReinforcement + Convert.ToInt32(numberOfUpperReinforcementSlider.Value.ToString()), 3];
                // The spacing is width / (count + 1) in integer division, which gives equal gaps
                // including at both edges: a width of 300 with 3 bars gives 75, placing the bars
                // at 75, 150 and 225.
                int bottomReinforcementHorizontalDistance = Convert.ToInt32(sectionWidthComboBox.Text) / (Convert.ToInt32(numberOfBottomReinforcementSlider.Value.ToString()) + 1);
                int upperReinforcementHorizontalDistance = Convert.ToInt32(sectionWidthComboBox.Text) / (Convert.ToInt32(numberOfUpperReinforcementSlider.Value.ToString()) + 1);
                for (int i = 0; i < Convert.ToInt32(numberOfBottomReinforcementSlider.Value.ToString()); i++)
                {
                    sectionReinforcement[i, 0] = bottomReinforcementHorizontalDistance * (i + 1);
                    sectionReinforcement[i, 1] = Convert.ToInt32(bottomReinforcementToBottomComboBox.Text);
                    sectionReinforcement[i, 2] = Convert.ToInt32(bottomReinforcementDiameterComboBox.Text);
                }
                for (int i = 0; i < Convert.ToInt32(numberOfUpperReinforcementSlider.Value.ToString()); i++)
                {
                    sectionReinforcement[i + numberOfBottomReinforcement, 0] = upperReinforcementHorizontalDistance * (i + 1);
                    // Upper bar height is measured from the bottom as section height minus the top
                    // cover, so a height of 500 with cover 50 gives 450.
                    sectionReinforcement[i + numberOfBottomReinforcement, 1] = Convert.ToInt32(sectionHeightComboBox.Text) - Convert.ToInt32(upperReinforcementToTopComboBox.Text);
                    sectionReinforcement[i + numberOfBottomReinforcement, 2] = Convert.ToInt32(upperReinforcementDiameterComboBox.Text);
                }
                // With rotation disabled the angle is 0; otherwise the integer from the rotation
                // combo box is used.
                if (enableSectionRotationCheckBox.IsChecked == false)
                {
                    sectionElementalAnalysisInstance.processSectionLayoutAndReinforcement(sectionLayout, sectionReinforcement, 0);
                }
                if (enableSectionRotationCheckBox.IsChecked == true)
                {
                    sectionElementalAnalysisInstance.processSectionLayoutAndReinforcement(sectionLayout, sectionReinforcement, Convert.ToInt32(sectionRotationAngleComboBox.Text));
                }
            }

            if (manualSectionDefinitionCheckBox.IsChecked == true)
            {

                if (enableSectionRotationCheckBox.IsChecked == false)
                {
                    // Both text boxes are parsed by stringToArrayOfDoubles.loadAndProduce_int into
                    // integer tables, with the layout as x,y rows and the reinforcement as
                    // x,y,diameter rows.
                    sectionElementalAnalysisInstance.processSectionLayoutAndReinforcement(stringToArrayOfDoubles.loadAndProduce_int(manualSectionDefinitionTextBox.Text), stringToArrayOfDoubles.loadAndProduce_int(manuallyDefinedReinforcementTextBox.Text), 0);
                }
                if (enableSectionRotationCheckBox.IsChecked == true)
                {
                    sectionElementalAnalysisInstance.processSectionLayoutAndReinforcement(stringToArrayOfDoubles.loadAndProduce_int(manualSectionDefinitionTextBox.Text), stringToArrayOfDoubles.loadAndProduce_int(manuallyDefinedReinforcementTextBox.Text), Convert.ToInt32(sectionRotationAngleComboBox.Text));
                }
            }
            // When neither box is checked, neither geometry branch above has run; this return then
            // leaves the inputs enabled and the worker not started.
            if (simplifiedRectangularSectionDefinitionCheckBox.IsChecked == false && manualSectionDefinitionCheckBox.IsChecked == false)
            {
                MessageBox.Show("please pick one of input, either manual definition of simplified preset method, and input the section and reinforcement details");
                return;
            }
            measuringTimeElapsed.Start();

            // MPa values are used directly. A psi value is converted as psi × 6894.75 Pa /
            // 1,000,000 to MPa and then truncated, so 4000 psi gives 27.579 and is stored as 27.
            if (presetConcretePropertiesRadioButton.IsChecked == true)
            {

                boolConcretePropertiesPresetOrManual = true;

                if (MPaConcretePresetRadioButton.IsChecked == true)
                {
                    sectionElementalAnalysisInstance.concretePresetStrengthType = Convert.ToInt32(MPaConcretePresetStrengthComboBox.Text);
                }
                if (psiConcretePresetRadioButton.IsChecked == true)
                {
                    sectionElementalAnalysisInstance.concretePresetStrengthType = (int)((Convert.ToDouble(psiConcretePresetStrengthComboBox.Text) * 6894.75) / 1000000);
                }

            }
            // Takes the table currently held by the concrete input window at this moment.
            if (manuallyDefinedConcretePropertiesRadioButton.IsChecked == true)
            {
                boolConcretePropertiesPresetOrManual = false;
                concretePropertiesManualDefinitionStressStrainData = manualConcretePropertiesInputWindowInstance.stressStrainDataConcreteManuallyDefined;
            }
            // MPa steel is matched by a substring ("420" or "520") and ksi steel by a prefix
            // ("40", "60" or "75"). Unlike concrete, steel uses else, so any state other than
            // preset counts as manual.
            if (presetSteelPropertiesRadioButton.IsChecked == true)
            {
                boolSteelPropertiesPresetOrManual = true;

                if (MpaSteelStrengthRadioButton.IsChecked == true)
                {
                    if (MPaSteelStrengthComboBox.Text.Contains("420"))
                    {
                        sectionElementalAnalysisInstance.steelPresetStrengthType = 420;
                    }
                    if (MPaSteelStrengthComboBox.Text.Contains("520"))
                    {
                        sectionElementalAnalysisInstance.steelPresetStrengthType = 520;
                    }
                }
                if (ksiSteelStrengthRadioButton.IsChecked == true)
                {
                    if (ksiSteelStrengthComboBox.Text.StartsWith("40"))
                    {
                        sectionElementalAnalysisInstance.steelPresetStrengthType = 40;
                    }
                    if (ksiSteelStrengthComboBox.Text.StartsWith("60"))
                    {
                        sectionElementalAnalysisInstance.steelPresetStrengthType = 60;
                    }
                    if (ksiSteelStrengthComboBox.Text.StartsWith("75"))
                    {
                        sectionElementalAnalysisInstance.steelPresetStrengthType = 75;
                    }
                }



            }
            else
            {
                boolSteelPropertiesPresetOrManual = false;
                steelPropertiesManualDefinitionStressStrainData = manualSteelPropertiesInputWindowInstance.stressStrainDataSteelManuallyDefined;
            }

            // The same precision is stored on the analysis object and in
            // precisionDistanceNeutralAxisBuffer, which DoWork passes to the solver.
            sectionElementalAnalysisInstance.precisionNeutralAxisIncrementMM = Convert.ToInt32(precisionDistanceNeutralAxisIncrementComboBox.Text);

            // The items use a comma as the decimal separator, for example "0,0002", so they are
            // read with a comma decimal separator on every system.
            System.Globalization.NumberFormatInfo commaDecimalFormat = new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," };
            bottomStrainIncrementBuffer = (float)(Convert.ToDouble(bottomStrainIncrementComboBox.Text, commaDecimalFormat));
            bottomStrainEndTrialBuffer = (float)(Convert.ToDouble(bottomStrainEndTrialComboBox.Text, commaDecimalFormat));
            precisionDistanceNeutralAxisBuffer = Convert.ToInt32(precisionDistanceNeutralAxisIncrementComboBox.Text);

            // The inputs and buttons are disabled before the worker starts, so the settings cannot
            // change mid-run and RunWorkerAsync cannot be called again while the worker is busy,
            // which would throw InvalidOperationException; RunWorkerCompleted turns them back on.
            parameterTabs.IsEnabled = false;
            getMomentCurvatureButton.IsEnabled = false;
            printResultButton.IsEnabled = false;

            myBrush.Color = Colors.Red;
            processingLabel.Foreground = myBrush;
            detailedCalculationResultButton.IsEnabled = false;
            backgroundWorker.RunWorkerAsync();

        }

        void ShowWindowsMessage(string message)
        {
            MessageBox.Show(message);
        }

        public void redrawIllustration()
        {

        }

        /// <summary>
        /// Draws the manual section scaled to fit 85% of the canvas. Scale is the larger of the
        /// maximum-x to drawing-width and maximum-y to drawing-height ratios, so both dimensions
        /// fit. For example, a 600 by 300 section on a 200 by 200 canvas (170 usable) gives ratios
        /// 3.53 and 1.76; the scale is 3.53 and the section is drawn 170 by 85, offset by 15 and
        /// 57.5 to centre it.
        /// </summary>
        private void manualSectionDefinitionRefreshButton_Click(object sender, RoutedEventArgs e)
        {
            if (manualSectionDefinitionCheckBox.IsChecked == true)
            {
                sectionCanvas.Children.Clear();

                int sectionCanvasWidth = (int)sectionCanvas.Width;
                int sectionCanvasHeight = (int)sectionCanvas.Height;
                int sectionWidth = (int)(0.85 * sectionCanvasWidth);
                int sectionHeight = (int)(0.85 * sectionCanvasHeight);
                int[,] sectionLayout = stringToArrayOfDoubles.loadAndProduce_int(manualSectionDefinitionTextBox.Text);

                // Both maxima start at 0, so only positive coordinates raise them; the extent and
                // centring come from these maxima alone.
                int maxWidth = 0, maxHeight = 0;
                for (int i = 0; i < sectionLayout.Length / 2; i++)
                {
                    if (sectionLayout[i, 0] > maxWidth)
                    {
                        maxWidth = sectionLayout[i, 0];
                    }
                    if (sectionLayout[i, 1] > maxHeight)
                    {
                        maxHeight = sectionLayout[i, 1];
                    }
                }
                if ((double)maxWidth / (double)sectionWidth > (double)maxHeight / (double)sectionHeight)
                {
                    scale = (double)maxWidth / (double)sectionWidth;
                }
                else
                {
                    scale = (double)maxHeight / (double)sectionHeight;
                }
                PointCollection pointCollectionSection = new PointCollection();
                for (int i = 0; i < sectionLayout.Length / 2; i++)
                {
                    pointCollectionSection.Add(new Point(sectionLayout[i, 0] / scale + ((sectionCanvasWidth - maxWidth / scale) / 2), sectionLayout[i, 1] / scale + ((sectionCanvasHeight - maxHeight / scale) / 2)));
                }
                Polygon sectionPolygon = new Polygon();
                sectionPolygon.Stroke = Brushes.Black;
                sectionPolygon.StrokeThickness = 2;
                sectionPolygon.Points = pointCollectionSection;
                sectionPolygon.Fill = Brushes.LightGray;
                sectionCanvas.Children.Add(sectionPolygon);

                // Each bar row is x, y and diameter in millimetres. The ellipse size is diameter /
                // scale, and its margin is the scaled centre minus the scaled radius plus the same
                // centring offsets as the polygon, so bars line up with the outline.
                int[,] steelReinforcementDefinition = stringToArrayOfDoubles.loadAndProduce_int(manuallyDefinedReinforcementTextBox.Text);
                Ellipse[] cirSteelReinforcement;
                cirSteelReinforcement = new Ellipse[steelReinforcementDefinition.Length / 3];
                for (int i = 0; i < steelReinforcementDefinition.Length / 3; i++)
                {

                    cirSteelReinforcement[i] = new Ellipse();
                    cirSteelReinforcement[i].Stroke = Brushes.Black;
                    cirSteelReinforcement[i].Fill = Brushes.DarkBlue;
                    cirSteelReinforcement[i].HorizontalAlignment = HorizontalAlignment.Center;
                    cirSteelReinforcement[i].VerticalAlignment = VerticalAlignment.Center;
                    cirSteelReinforcement[i].Width = steelReinforcementDefinition[i, 2] / scale;
                    cirSteelReinforcement[i].Height = steelReinforcementDefinition[i, 2] / scale;
                    cirSteelReinforcement[i].Margin = new Thickness(steelReinforcementDefinition[i, 0] / scale - steelReinforcementDefinition[i, 2] / scale / 2 + ((sectionCanvasWidth - maxWidth / scale) / 2), steelReinforcementDefinition[i, 1] / scale - steelReinforcementDefinition[i, 2] / scale / 2 + ((sectionCanvasHeight - maxHeight / scale) / 2), sectionRectangle.Margin.Right, sectionRectangle.Margin.Bottom);
                    sectionCanvas.Children.Add(cirSteelReinforcement[i]);
                }
            }

        }

        /// <summary>
        /// The manual steel option enables its data button and disables the preset strength group;
        /// Unchecked below reverses both.
        /// </summary>
        private void manuallyDefinedSteelPropertiesRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            inputDataSteelButton.IsEnabled = true;
            steelPresetStrengthGroupBox.IsEnabled = false;
        }

        private void manuallyDefinedSteelPropertiesRadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            inputDataSteelButton.IsEnabled = false;
            steelPresetStrengthGroupBox.IsEnabled = true;
        }

        /// <summary>
        /// The same pairing as for steel: manual concrete enables its data button and disables the
        /// preset group, and Unchecked restores them.
        /// </summary>
        private void manuallyDefinedConcretePropertiesRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            inputDataConcreteButton.IsEnabled = true;
            concretePresetGroupBox.IsEnabled = false;
        }

        private void presetConcretePropertiesRadioButton_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void inputDataSteelButton_Click(object sender, RoutedEventArgs e)
        {
            manualSteelPropertiesInputWindowInstance.Show();
        }

        /// <summary>
        /// The psi and MPa concrete strength combo boxes are kept mutually exclusive;
        /// getMomentCurvature_Click reads whichever radio button is checked.
        /// </summary>
        private void psiConcretePresetRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            psiConcretePresetStrengthComboBox.IsEnabled = true;
            MPaConcretePresetStrengthComboBox.IsEnabled = false;
        }

        private void psiConcretePresetRadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            psiConcretePresetStrengthComboBox.IsEnabled = false;
            MPaConcretePresetStrengthComboBox.IsEnabled = true;
        }

        /// <summary>
        /// The ksi and MPa steel strength combo boxes are kept mutually exclusive in the same way.
        /// </summary>
        private void ksiSteelStrengthRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            MPaSteelStrengthComboBox.IsEnabled = false;
            ksiSteelStrengthComboBox.IsEnabled = true;
        }

        private void ksiSteelStrengthRadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            MPaSteelStrengthComboBox.IsEnabled = true;
            ksiSteelStrengthComboBox.IsEnabled = false;
        }

        private void numberOfBottomReinforcementSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        private void inputDataConcreteButton_Click(object sender, RoutedEventArgs e)
        {
            manualConcretePropertiesInputWindowInstance.Show();
        }

        private void manuallyDefinedConcretePropertiesRadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            inputDataConcreteButton.IsEnabled = false;
            concretePresetGroupBox.IsEnabled = true;
        }

        /// <summary>
        /// The two section modes exclude each other: checking manual unchecks the simplified box
        /// and also calls its Unchecked handler directly, so the simplified inputs are disabled
        /// here.
        /// </summary>
        private void manualSectionDefinitionCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            simplifiedRectangularSectionDefinitionCheckBox.IsChecked = false;
            simplifiedRectangularSectionDefinitionCheckBox_Unchecked(sender, e);

            manualSectionDefinitionTextBox.IsEnabled = true;
            manuallyDefinedReinforcementTextBox.IsEnabled = true;
            refreshIllustrationManualSectionDefinitionButton.IsEnabled = true;

        }

        private void manualSectionDefinitionCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            manualSectionDefinitionTextBox.IsEnabled = false;
            manuallyDefinedReinforcementTextBox.IsEnabled = false;
            refreshIllustrationManualSectionDefinitionButton.IsEnabled = false;
        }

        /// <summary>
        /// Draws the simplified section at a fixed 1:5 scale with integer division, so a 500 mm
        /// height and 300 mm width give a 100 by 60 rectangle centred on the canvas. Bar sizes
        /// truncate as well: a 16 mm diameter gives a width of 3, and the radius offset 16 / 2 / 5
        /// gives 1.
        /// </summary>
        private void simplifiedInputRefreshButton_Click(object sender, RoutedEventArgs e)
        {
            if (simplifiedRectangularSectionDefinitionCheckBox.IsChecked == true)
            {
  
                sectionCanvas.Children.Clear();

                Rectangle rectangleSection = new Rectangle();
                rectangleSection.Fill = Brushes.LightGray;
                rectangleSection.HorizontalAlignment = HorizontalAlignment.Center;
                rectangleSection.VerticalAlignment = VerticalAlignment.Center;
                rectangleSection.StrokeThickness = 2;
                rectangleSection.Stroke = Brushes.Black;
                rectangleSection.Height = Convert.ToInt32(sectionHeightComboBox.Text) / 5;
                rectangleSection.Width = Convert.ToInt32(sectionWidthComboBox.Text) / 5;
                rectangleSection.Margin = new Thickness((sectionCanvas.Width / 2 - rectangleSection.Width / 2), sectionCanvas.Height / 2 - rectangleSection.Height / 2, rectangleSection.Margin.Right, rectangleSection.Margin.Bottom);

                sectionCanvas.Children.Add(rectangleSection);


                // The spacing matches the geometry built in getMomentCurvature_Click: width /
                // (count + 1), placed from the rectangle's left edge at (i + 1) × spacing / 5.
                int distBtm = Convert.ToInt32(sectionWidthComboBox.Text) / (Convert.ToInt32(numberOfBottomReinforcementSlider.Value.ToString()) + 1);
                Ellipse[] cirBottomReinforcement = new Ellipse[Convert.ToInt32(numberOfBottomReinforcementSlider.Value)];

                for (int i = 0; i < Convert.ToInt32(numberOfBottomReinforcementSlider.Value.ToString()); i++)
                {
                    cirBottomReinforcement[i] = new Ellipse();

                    cirBottomReinforcement[i].Stroke = Brushes.Black;
                    cirBottomReinforcement[i].Fill = Brushes.DarkBlue;
                    cirBottomReinforcement[i].HorizontalAlignment = HorizontalAlignment.Center;
                    cirBottomReinforcement[i].VerticalAlignment = VerticalAlignment.Center;
                    cirBottomReinforcement[i].Width = Convert.ToInt32(bottomReinforcementDiameterComboBox.Text) / 5;
                    cirBottomReinforcement[i].Height = Convert.ToInt32(bottomReinforcementDiameterComboBox.Text) / 5;
                    // Bottom bars sit cover / 5 below the drawn rectangle's upper edge; the
                    // vertical margin subtracts the scaled radius so the cover locates the bar
                    // centre.
                    cirBottomReinforcement[i].Margin = new Thickness(sectionCanvas.Width / 2 - rectangleSection.Width / 2 + (i + 1) * distBtm / 5 - Convert.ToInt32(bottomReinforcementDiameterComboBox.Text) / 2 / 5, (sectionCanvas.Height / 2 - rectangleSection.Height / 2 + Convert.ToInt32(bottomReinforcementToBottomComboBox.Text) / 5) - (Convert.ToInt32(bottomReinforcementDiameterComboBox.Text) / 2 / 5), rectangleSection.Margin.Right, rectangleSection.Margin.Bottom);

                    sectionCanvas.Children.Add(cirBottomReinforcement[i]);

                }
                int distTop = Convert.ToInt32(sectionWidthComboBox.Text) / (Convert.ToInt32(numberOfUpperReinforcementSlider.Value.ToString()) + 1);
                Ellipse[] cirUpperReinforcement = new Ellipse[Convert.ToInt32(numberOfUpperReinforcementSlider.Value)];

                for (int i = 0; i < Convert.ToInt32(numberOfUpperReinforcementSlider.Value.ToString()); i++)
                {

                    cirUpperReinforcement[i] = new Ellipse();
                    cirUpperReinforcement[i].Stroke = Brushes.Black;
                    cirUpperReinforcement[i].Fill = Brushes.DarkBlue;
                    cirUpperReinforcement[i].HorizontalAlignment = HorizontalAlignment.Center;
                    cirUpperReinforcement[i].VerticalAlignment = VerticalAlignment.Center;
                    cirUpperReinforcement[i].Width = Convert.ToInt32(upperReinforcementDiameterComboBox.Text) / 5;
                    cirUpperReinforcement[i].Height = Convert.ToInt32(upperReinforcementDiameterComboBox.Text) / 5;
                    // Upper bars sit cover / 5 above the drawn rectangle's lower edge, with the
                    // same radius offset as the bottom bars.
                    cirUpperReinforcement[i].Margin = new Thickness(sectionCanvas.Width / 2 - rectangleSection.Width / 2 + (i + 1) * distTop / 5 - Convert.ToInt32(upperReinforcementDiameterComboBox.Text) / 2 / 5, (sectionCanvas.Height / 2 + rectangleSection.Height / 2 - Convert.ToInt32(upperReinforcementToTopComboBox.Text) / 5) - (Convert.ToInt32(upperReinforcementDiameterComboBox.Text) / 2 / 5), rectangleSection.Margin.Right, rectangleSection.Margin.Bottom);
                    sectionCanvas.Children.Add(cirUpperReinforcement[i]);
                }

            }

        }

        /// <summary>
        /// Mirror of manualSectionDefinitionCheckBox_Checked: this unchecks the manual mode,
        /// disables its inputs through its handler, and enables every simplified input.
        /// </summary>
        private void simplifiedRectangularSectionDefinitionCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            manualSectionDefinitionCheckBox.IsChecked = false;
            manualSectionDefinitionCheckBox_Unchecked(sender, e);

            sectionHeightComboBox.IsEnabled = true;
            sectionWidthComboBox.IsEnabled = true;
            simplifiedInputRefreshButton.IsEnabled = true;
            numberOfUpperReinforcementSlider.IsEnabled = true;
            upperReinforcementDiameterComboBox.IsEnabled = true;
            upperReinforcementToTopComboBox.IsEnabled = true;
            numberOfBottomReinforcementSlider.IsEnabled = true;
            bottomReinforcementDiameterComboBox.IsEnabled = true;
            bottomReinforcementToBottomComboBox.IsEnabled = true;


        }

        private void simplifiedRectangularSectionDefinitionCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            sectionHeightComboBox.IsEnabled = false;
            sectionWidthComboBox.IsEnabled = false;
            simplifiedInputRefreshButton.IsEnabled = false;
            numberOfUpperReinforcementSlider.IsEnabled = false;
            upperReinforcementDiameterComboBox.IsEnabled = false;
            upperReinforcementToTopComboBox.IsEnabled = false;
            numberOfBottomReinforcementSlider.IsEnabled = false;
            bottomReinforcementDiameterComboBox.IsEnabled = false;
            bottomReinforcementToBottomComboBox.IsEnabled = false;

        }

        /// <summary>
        /// The rotation angle can be edited only while rotation is enabled;
        /// getMomentCurvature_Click uses 0 otherwise.
        /// </summary>
        private void enableSectionRotationCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            sectionRotationAngleComboBox.IsEnabled = true;
        }

        private void enableSectionRotationCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            sectionRotationAngleComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Columns used here: 0 is moment, 1 is curvature, 2 is bottom strain and 3 is upper
        /// strain.
        /// </summary>
        private void momentCurvatureCanvas_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Builds one text block listing the upper strain, moment, curvature and bottom strain
            // of every row, or a notice when there is no result yet, and shows it in a new window.
            string stringForMessage = "";
            if (pointMomentCurvatureData == null)
            {
                stringForMessage = "data has not been available.. perhaps you should run the calculation...";
            }
            else
            {
                stringForMessage += "please note : you may also get this data from generated comma separated value text file\n\n";
                for (int i = 0; i < pointMomentCurvatureData.Length / 7; i++)
                {

                    stringForMessage += "upper strain \t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 3].ToString();
                    stringForMessage += "\n";

                    stringForMessage += "moment \t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 0].ToString();
                    stringForMessage += "\n";

                    stringForMessage += "curvature\t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 1].ToString();
                    stringForMessage += "\n";

                    stringForMessage += "bottom strain\t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 2].ToString();
                    stringForMessage += "\n\n";
                }

            }


            momentCurvatureDataShowWindow momentCurvatureDataShowWindowInstance = new momentCurvatureDataShowWindow(stringForMessage);
            momentCurvatureDataShowWindowInstance.Show();

        }

        /// <summary>
        /// Builds the same text as momentCurvatureCanvas_MouseRightButtonUp, so a right-click on
        /// the plot background shows the data too.
        /// </summary>
        private void backgroundMomentCurvatureRectangle_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            string stringForMessage = "";
            if (pointMomentCurvatureData == null)
            {
                stringForMessage = "data has not been available.. perhaps you should run the calculation...";
            }
            else
            {
                stringForMessage += "please note : you may also get this data from generated comma separated value text file\n\n";
                for (int i = 0; i < pointMomentCurvatureData.Length / 7; i++)
                {

                    stringForMessage += "upper strain \t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 3].ToString();
                    stringForMessage += "\n";

                    stringForMessage += "moment \t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 0].ToString();
                    stringForMessage += "\n";

                    stringForMessage += "curvature\t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 1].ToString();
                    stringForMessage += "\n";

                    stringForMessage += "bottom strain\t(point " + i.ToString() + ") \t: " + pointMomentCurvatureData[i, 2].ToString();
                    stringForMessage += "\n\n";
                }

            }


            momentCurvatureDataShowWindow momentCurvatureDataShowWindowInstance = new momentCurvatureDataShowWindow(stringForMessage);
            momentCurvatureDataShowWindowInstance.Show();
        }

        /// <summary>
        /// Closing this window shuts down the whole application, including any other windows it
        /// opened.
        /// </summary>
        private void beamAnalysis_Closed(object sender, EventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Without a result it shows a message and returns; otherwise it passes the form saved
        /// after the last successful run, the data, both canvases and the licence email to a new
        /// print window.
        /// </summary>
        private void printResultButton_Click(object sender, RoutedEventArgs e)
        {
            if (pointMomentCurvatureData == null)
            {
                MessageBox.Show("calculation has not been performed, please run the calculation for obtaining result...","calculation has not been performed");
                return;
            }
            beamAnalyzer.printResultWindow printResultWindowInstance = new beamAnalyzer.printResultWindow(this.beamAnalysisFormCopyForPrinting, this.pointMomentCurvatureData, sectionCanvas, momentCurvatureCanvas,stringLicenseEmail);
            printResultWindowInstance.Show();
        }

        private void polyLine_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        private void polyLine_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void polyLine_IsMouseDirectlyOverChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Euclidean distance between two points: (0,0) and (3,4) give sqrt(9 + 16) = 5.
        /// </summary>
        public static double GetDistanceBetweenPoints(Point p, Point q)
        {
            double a = p.X - q.X;
            double b = p.Y - q.Y;
            double distance = Math.Sqrt(a * a + b * b);
            return distance;
        }

        private void polyLine_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Left-clicking the curve toggles the point markers. If the markers exist and their count
        /// matches the polyline, they are removed and the method returns; otherwise a new set is
        /// created. Each marker is a 10 by 10 red circle whose margin subtracts 5 in each direction
        /// to centre it on its point.
        /// </summary>
        private void polyLine_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (circlePoints != null)
            {
                if (circlePoints.Length == polyLine.Points.Count)
                {
                    for (int j = 0; j < momentCurvatureCanvas.Children.Count; j++)
                    {
                        for (int i = 0; i < polyLine.Points.Count; i++)
                        {
                            if (momentCurvatureCanvas.Children[j] == circlePoints[i])
                            {
                                momentCurvatureCanvas.Children.Remove(circlePoints[i]);
                            }
                        }
                    }
                    circlePoints = null;
                    return;
                }
            }
            circlePoints = new Ellipse[polyLine.Points.Count];
            int dataRowNumber = 0;
            for (int i = 0; i < polyLine.Points.Count; i++)
            {
                circlePoints[i] = new Ellipse();
                circlePoints[i].Stroke = Brushes.Red;
                circlePoints[i].Width = 10;
                circlePoints[i].Height = 10;
                circlePoints[i].Fill = Brushes.Red;
                circlePoints[i].Margin = new Thickness(polyLine.Points[i].X - (circlePoints[i].Width / 2), polyLine.Points[i].Y - (circlePoints[i].Height / 2), 0, 0);

                // Point 0 is the origin added in RunWorkerCompleted and has no data row.
                // dataRowNumber therefore runs one behind i, and the tooltip shows curvature,
                // moment to 4 decimals.
                if (i == 0)
                {
                    circlePoints[i].ToolTip = " 0.0 , 0.0 ";
                }
                if (i != 0)
                {
                    circlePoints[i].ToolTip = string.Format("{0:0.####}", pointMomentCurvatureData[dataRowNumber, 1]) + " , " + string.Format("{0:0.####}", pointMomentCurvatureData[dataRowNumber, 0]);
                    dataRowNumber++;
                }
                momentCurvatureCanvas.Children.Add(circlePoints[i]);
            }


        }

        private void refreshIllustrationManualSectionDefinitionButton_Clicked(object sender, RoutedEventArgs e)
        {

        }
    }




}
