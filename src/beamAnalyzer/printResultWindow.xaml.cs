/*
 * Builds a printable report window for a beam section analysis. The constructor reads the analysis
 * form's controls, clones the section and moment-curvature canvases, and fills the named sections
 * of a FlowDocument with project text, section and material definitions, a result table and a
 * license line. Project details typed into four text boxes rebuild the project section on each
 * change through refreshProjectInfo. On load, the window extends the glass frame into its client
 * area through DwmApi, scaling its size by the screen DPI. Printing clones the FlowDocument again,
 * sizes its pages to the imageable area from the print dialog and writes it through an XPS writer,
 * with WPFObjectCopier doing both kinds of copy by a XAML save-and-load round trip.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Xps;
using System.Printing;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Windows.Markup;

namespace beamAnalyzer
{
    /// <summary>
    /// Interaction logic for printResultWindow.xaml
    /// </summary>
    public partial class printResultWindow : Window
    {
        private Canvas sectionCanvas;
        private Canvas momentCurvatureCanvas;

        /// <summary>
        /// Reads the analysis form's current control values once, at construction, so later edits
        /// on that form do not reach this report. pointMomentCurvatureDataInput may be null, which
        /// leaves the result table without data rows. The two canvases are copied, so the originals
        /// stay in their own window.
        /// </summary>
        public printResultWindow(MineRel.beamAnalysisForm beamAnalysisFormInput, 
            double[,] pointMomentCurvatureDataInput, 
            Canvas sectionCanvasInput,
            Canvas momentCurvatureCanvasInput,
            string stringLicenseEmailInput)
        {
            // Must run before anything below, since it creates the named sections and the result
            // table that the following blocks add to.
            InitializeComponent();
            
            // copy all UI elements to this window
                Paragraph emptyParagraph = new Paragraph();
                // A paragraph holding an empty bold run, added further down as vertical space
                // after the moment-curvature plot; a Block can have only one parent, so it is used
                // once.
                emptyParagraph.Inlines.Add(new Bold(new Run("")));

                // show project description
                {
                    // Placeholder text that refreshProjectInfo replaces, using the same fallback
                    // wording, once any project text box changes.
                    Paragraph projectInfoParagraph = new Paragraph();
                    projectInfoParagraph.FontSize = 11;
                    projectInfoParagraph.Inlines.Add(new Run("project description not available"));
                    projectInfoParagraph.Inlines.Add(new LineBreak());
                    projectInfoSection.Blocks.Add(projectInfoParagraph);

                }
            
                // show section image
                {
                    BlockUIContainer pBlockUIContainer = new BlockUIContainer();   
                    // The canvas is cloned because a WPF element can have only one logical parent;
                    // the original still belongs to the analysis window, while the copy can be
                    // hosted in this BlockUIContainer.
                    Canvas clonedCanvas = WPFObjectCopier.Clone(sectionCanvasInput);
                    clonedCanvas.Background = System.Windows.Media.Brushes.WhiteSmoke;
                    clonedCanvas.HorizontalAlignment = HorizontalAlignment.Center;
                    pBlockUIContainer.Child = clonedCanvas;
                    
                    sectionDefinitionSection.Blocks.Add(pBlockUIContainer);

                    // Newlines around an empty string give a blank gap between the section image
                    // and the section data that follows.
                    Paragraph pParagraph = new Paragraph(new Run("\n"+""+"\n"));
                    sectionDefinitionSection.Blocks.Add(pParagraph);
                }

                // show section information data
                {
                    Paragraph sectionInfoParagraph = new Paragraph();
                    sectionInfoParagraph.FontSize = 11;

                    // The simplified and manual branches are tested independently, so both blocks
                    // print if both boxes are checked and the paragraph stays empty if neither is.
                    // IsChecked is a nullable bool, hence the comparison with true, which treats
                    // null as unchecked.
                    if (beamAnalysisFormInput.simplifiedRectangularSectionDefinitionCheckBox.IsChecked == true)
                    {
                        //== simplified input definition
                        sectionInfoParagraph.Inlines.Add(new Bold(new Run("Section Shape Definition (using simplified rectangular definition)")));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new LineBreak());

                        // section info data
                        sectionInfoParagraph.Inlines.Add(new Run("(rectangular) section height (mm)" + "\t\t\t\t :  " +
                            beamAnalysisFormInput.sectionHeightComboBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new Run("(rectangular) section width (mm)" + "\t\t\t\t :  " +
                            beamAnalysisFormInput.sectionWidthComboBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new LineBreak());

                        // bottom reinforcement info data
                        sectionInfoParagraph.Inlines.Add(new Bold(new Run("Bottom Reinforcement Definition")));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new Run("number of bottom reinforcement" + " \t\t\t\t :  " +
                            beamAnalysisFormInput.numberOfBottomReinforcementSlider.Value.ToString()));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        // The number of tabs varies with label length so that the colons line up
                        // in the flowed text; longer labels such as this one get one tab fewer.
                        sectionInfoParagraph.Inlines.Add(new Run("bottom reinforcement diameter (mm)" + "\t\t\t :  " +
                            beamAnalysisFormInput.bottomReinforcementDiameterComboBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new Run("distance of bottom reinforcement to bottom fiber (mm)" + " \t :  " +
                            beamAnalysisFormInput.bottomReinforcementToBottomComboBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new LineBreak());

                        // upper reinforcement info data
                        sectionInfoParagraph.Inlines.Add(new Bold(new Run("Upper Reinforcement Definition")));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new Run("number of upper reinforcement" + " \t\t\t\t :  " +
                            beamAnalysisFormInput.numberOfUpperReinforcementSlider.Value.ToString()));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new Run("upper reinforcement diameter (mm)" + "\t\t\t :  " +
                            beamAnalysisFormInput.upperReinforcementDiameterComboBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new Run("distance of upper reinforcement to bottom fiber (mm)" + " \t :  " +
                            beamAnalysisFormInput.upperReinforcementToTopComboBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                    }
                    //== manual vertices definition
                    if (beamAnalysisFormInput.manualSectionDefinitionCheckBox.IsChecked == true)
                    {
                        sectionInfoParagraph.Inlines.Add(new Bold(new Run("Section Shape Definition (manually defined)")));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new LineBreak());

                        // Manual definitions are printed as the raw text of the form's text boxes,
                        // line breaks included, with no parsing or checking.
                        sectionInfoParagraph.Inlines.Add(new Run("section vertices definition are as follow : "));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());

                        // section info data
                        sectionInfoParagraph.Inlines.Add(new Run(beamAnalysisFormInput.manualSectionDefinitionTextBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new LineBreak());

                        // manual reinforcement definition info data
                        sectionInfoParagraph.Inlines.Add(new Run("reinforcement definition are as follow : "));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new Run(beamAnalysisFormInput.manuallyDefinedReinforcementTextBox.Text));
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                        sectionInfoParagraph.Inlines.Add(new LineBreak());
                    }

                    sectionDefinitionSection.Blocks.Add(sectionInfoParagraph);
                }
                 
                // show material information data
                {
                    Paragraph materialInfoParagraph = new Paragraph();
                    materialInfoParagraph.FontSize = 11;

                    // if concrete defied using preset method
                    if (beamAnalysisFormInput.presetConcretePropertiesRadioButton.IsChecked == true)
                    {
                        // Preset concrete lists its strength in MPa or psi, depending on which
                        // unit radio button is checked; the two are tested separately, so only a
                        // checked one adds a line.
                        materialInfoParagraph.Inlines.Add(new Run("concrete material defined using preset definition"));
                        materialInfoParagraph.Inlines.Add(new LineBreak());
                        
                        // if preset strength in MPa
                        if(beamAnalysisFormInput.MPaConcretePresetRadioButton.IsChecked == true)
                        {
                            materialInfoParagraph.Inlines.Add(new Run("preset concrete strength (in MPa)" + " \t\t\t\t :  " +
                                beamAnalysisFormInput.MPaConcretePresetStrengthComboBox.Text));
                            materialInfoParagraph.Inlines.Add(new LineBreak());
                        }

                        // if preset strength in PSI
                        if (beamAnalysisFormInput.psiConcretePresetRadioButton.IsChecked == true)
                        {
                            materialInfoParagraph.Inlines.Add(new Run("preset concrete strength (in psi)" + " \t\t\t\t :  " +
                                beamAnalysisFormInput.psiConcretePresetStrengthComboBox.Text));
                            materialInfoParagraph.Inlines.Add(new LineBreak());
                        }
                    }
                    
                    // if concrete defined manually
                    if (beamAnalysisFormInput.manuallyDefinedConcretePropertiesRadioButton.IsChecked == true)
                    {
                        materialInfoParagraph.Inlines.Add(new Run("manual definition of concrete stress strain properties, as follow"));
                        materialInfoParagraph.Inlines.Add(new LineBreak());

                        // The data comes from a separate manual-properties window instance held by
                        // the form, so that instance must exist whenever this radio button is
                        // checked.
                        materialInfoParagraph.Inlines.Add(new Run(beamAnalysisFormInput.manualConcretePropertiesInputWindowInstance.concreteStressStrainDataTextBox.Text));
                        materialInfoParagraph.Inlines.Add(new LineBreak());
                    }

                    // if preset steel strength
                    if (beamAnalysisFormInput.presetSteelPropertiesRadioButton.IsChecked == true)
                    {
                        // if preset strength in MPa
                        if (beamAnalysisFormInput.MpaSteelStrengthRadioButton.IsChecked == true)
                        {
                            materialInfoParagraph.Inlines.Add(new Run("preset steel strength (MPa)" + " \t\t\t\t :  " +
                                beamAnalysisFormInput.MPaSteelStrengthComboBox.Text));
                            materialInfoParagraph.Inlines.Add(new LineBreak());
                        }

                        // if preset strength in ksi
                        if (beamAnalysisFormInput.ksiSteelStrengthRadioButton.IsChecked == true)
                        {
                            materialInfoParagraph.Inlines.Add(new Run("preset steel strength (ksi)" + " \t\t\t\t :  " +
                                beamAnalysisFormInput.ksiSteelStrengthComboBox.Text));
                            materialInfoParagraph.Inlines.Add(new LineBreak());
                        }                        
                    }
                    // if manual steel definition
                    else
                    {
                        // Reached whenever the preset steel radio button is not checked, so the
                        // manual steel data is printed on that condition alone. It reads the
                        // manual steel window instance held by the form, which must then exist.
                        materialInfoParagraph.Inlines.Add(new Run("manual definition of steel stress strain properties, as follow"));
                        materialInfoParagraph.Inlines.Add(new LineBreak());

                        materialInfoParagraph.Inlines.Add(new Run(beamAnalysisFormInput.manualSteelPropertiesInputWindowInstance.steelStressStrainDataTextBox.Text));
                        materialInfoParagraph.Inlines.Add(new LineBreak());
                    }

                    materialDefinitionSection.Blocks.Add(materialInfoParagraph);
                }

                // show moment curvature relationship
                    // moment curvature plot                
                    {
                        BlockUIContainer pBlockUIContainer = new BlockUIContainer();
                        // Cloned for the same single-parent reason as the section canvas above.
                        Canvas clonedCanvas = WPFObjectCopier.Clone(momentCurvatureCanvasInput);
                        clonedCanvas.Background = System.Windows.Media.Brushes.WhiteSmoke;
                        clonedCanvas.HorizontalAlignment = HorizontalAlignment.Center;
                        pBlockUIContainer.Child = clonedCanvas;
                        
                        momentCurvatureRelationshipPlotSection.Blocks.Add(pBlockUIContainer);

                        momentCurvatureRelationshipPlotSection.Blocks.Add(emptyParagraph);
                    }
                    // table informationd data
                    {
                        // add table content
                        if (pointMomentCurvatureDataInput!= null)
                        {
                            // Length of a two-dimensional array counts all elements, so dividing
                            // by 7 gives the row count when each row holds seven columns; for 10
                            // points Length is 70 and the loop makes 10 rows. Columns are emitted
                            // in the order 4, 1, 0, 2, 3, 5, 6, so the table's column order
                            // differs from the array's.
                            for (int i = 0; i < pointMomentCurvatureDataInput.Length / 7; i++)
                            {
                                TableRow newTableRow = new TableRow();
                                TableCell newTableCell;

                                // neutral axis depth
                                newTableCell = new TableCell(new Paragraph(new Run(String.Format("{0:0.####}", pointMomentCurvatureDataInput[i, 4]))));
                                newTableCell.TextAlignment = TextAlignment.Center;
                                newTableRow.Cells.Add(newTableCell);

                                // section curvature
                                newTableCell = new TableCell(new Paragraph(new Run(String.Format("{0:0.####}", pointMomentCurvatureDataInput[i, 1]))));
                                newTableCell.TextAlignment = TextAlignment.Center;
                                newTableRow.Cells.Add(newTableCell);

                                // section moment
                                newTableCell = new TableCell(new Paragraph(new Run(String.Format("{0:0.####}", pointMomentCurvatureDataInput[i, 0]))));
                                newTableCell.TextAlignment = TextAlignment.Center;
                                newTableRow.Cells.Add(newTableCell);

                                // section sectional strain
                                newTableCell = new TableCell(new Paragraph(new Run(String.Format("{0:0.####}", pointMomentCurvatureDataInput[i, 2]))));
                                newTableCell.TextAlignment = TextAlignment.Center;
                                newTableRow.Cells.Add(newTableCell);

                                // section balance strain
                                newTableCell = new TableCell(new Paragraph(new Run(String.Format("{0:0.####}", pointMomentCurvatureDataInput[i, 3]))));
                                newTableCell.TextAlignment = TextAlignment.Center;
                                newTableRow.Cells.Add(newTableCell);

                                // section balance state
                                bool concreteCrushed = convertToTrueFalseFromInteger((int)pointMomentCurvatureDataInput[i, 5]);
                                newTableCell = new TableCell(new Paragraph(new Run(concreteCrushed.ToString())));
                                newTableCell.TextAlignment = TextAlignment.Center;
                                newTableRow.Cells.Add(newTableCell);

                                // steel yield
                                newTableCell = new TableCell(new Paragraph(new Run( 
                                    convertToTrueFalseFromInteger((int)pointMomentCurvatureDataInput[i, 6]).ToString())));
                                newTableCell.TextAlignment = TextAlignment.Center;
                                newTableRow.Cells.Add(newTableCell);

                                // add new row to table row group
                                calculationResultTable.RowGroups[0].Rows.Add(newTableRow);
                            }
                        }

                        // Walks indices 2 to n+1, the positions the appended rows take when the
                        // row group starts with two rows. Even indices get light steel blue and
                        // odd ones white, giving alternating stripes; with 3 points, rows 2 and 4
                        // are blue and row 3 is white. The null test in the condition skips the
                        // loop when no data was passed.
                        for (int i = 2; pointMomentCurvatureDataInput != null && i < pointMomentCurvatureDataInput.Length / 7+2; i++)
                        {
                            if (i % 2 == 0)
                            {
                                calculationResultTable.RowGroups[0].Rows[i].Background = System.Windows.Media.Brushes.LightSteelBlue;
                            }
                            else
                            {
                                calculationResultTable.RowGroups[0].Rows[i].Background = System.Windows.Media.Brushes.White;
                            }
                        }
                    }                   

                    // license information at bottom
                    {
                        // The license line shows the address passed in by the caller, appended at
                        // a 10-point size, smaller than the 11-point body paragraphs.
                        string stringLicenseMessage = "license registered for " + stringLicenseEmailInput;
                        Paragraph licenseParagraph = new Paragraph(new Run(stringLicenseMessage));
                        licenseParagraph.TextAlignment = TextAlignment.Center;
                        
                        licenseParagraph.FontSize = 10;

                        sectionTwo.Blocks.Add(licenseParagraph);
                    }

                
        }

        /// <summary>
        /// Any nonzero value, negative included, maps to true; only 0 maps to false.
        /// </summary>
        public bool convertToTrueFalseFromInteger(int input)
        {
            if (input == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Native DWM call that extends the window frame into the client area by the given margins.
        /// It returns an HRESULT, where a non-negative value means success.
        /// </summary>
        [DllImport("DwmApi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS pMarInset);

        /// <summary>
        /// Sequential layout keeps the four ints in the order left, right, top, bottom that the
        /// native MARGINS structure expects, since the struct is passed by reference to unmanaged
        /// code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;

            /// <summary>
            /// Casting each double truncates the fraction, so a Thickness side of 10.7 gives 10
            /// pixels.
            /// </summary>
            public MARGINS(Thickness t)
            {
                cxLeftWidth = (int)t.Left;
                cxRightWidth = (int)t.Right;
                cyTopHeight = (int)t.Top;
                cyBottomHeight = (int)t.Bottom;
            }
        }

        /// <summary>
        /// Runs on Loaded, when the window handle exists; WindowInteropHelper.Handle is zero before
        /// the native window is created.
        /// </summary>
        private void printResultWdw_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                IntPtr hWnd = (new WindowInteropHelper(this)).Handle;
                HwndSource tempHwndSource = HwndSource.FromHwnd(hWnd);
                // A fully transparent composition background lets the extended glass show through
                // wherever WPF draws nothing.
                tempHwndSource.CompositionTarget.BackgroundColor = Color.FromArgb(0, 0, 0, 0);

                // Graphics.FromHwnd reports the screen DPI, and dividing by 96, the WPF unit
                // density, converts device-independent sizes to pixels. At 144 DPI the factor is
                // 1.5, so a Width of 800 gives a right margin of 1200 pixels. The using
                // declaration disposes the Graphics at the end of the try block.
                using var dpiScale = System.Drawing.Graphics.FromHwnd(hWnd);
                var dpiX = dpiScale.DpiX;
                var dpiY = dpiScale.DpiY;

                MARGINS margins = new MARGINS();
                // Left and top are zero whatever the DPI, while right and bottom span the whole
                // window size, so the glass covers the entire client area.
                margins.cxLeftWidth = Convert.ToInt32(0 * (dpiX/ 96));
                margins.cxRightWidth = Convert.ToInt32(Width * (dpiX / 96));
                margins.cyTopHeight = Convert.ToInt32(0 * (dpiX / 96));
                margins.cyBottomHeight = Convert.ToInt32(Height * (dpiY / 96));

                int nReturn = DwmExtendFrameIntoClientArea(tempHwndSource.Handle, ref margins);

                // A failed call, as when composition is off, gets the blue of a missing DwmApi.dll.
                Background = nReturn >= 0 ? System.Windows.Media.Brushes.Transparent : System.Windows.Media.Brushes.Blue;
            }
            catch (System.DllNotFoundException)
            {
                // Reached on systems where DwmApi.dll cannot be loaded, giving the same fallback
                // background as a failed call.
                Background = System.Windows.Media.Brushes.Blue;
            }
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute set to true lets the operating system open the address with its
            // default handler; without it, Process.Start would try to run the address as an
            // executable.
            System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo("http://www.structural-tools.example");
            processStartInfo.UseShellExecute = true;
            System.Diagnostics.Process.Start(processStartInfo);
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void printButton_Click(object sender, RoutedEventArgs e)
        {
            // Prints the document shown in this window, including any project details typed so
            // far.
            this.DoThePrint(beamAnalyzerFlowDocument);
        }

        private void DoThePrint(FlowDocument document)
        {    
            // clone the original document
            // The document is printed from a copy because the paginator's PageSize and PagePadding
            // are changed below. This keeps the on-screen layout inside the viewer untouched.
            FlowDocument printDoc = WPFObjectCopier.Clone(document);
            
            // open printing window and obtain printing parameters
            PrintDocumentImageableArea ia = null;
            // Shows the print dialog, and ia receives the selected printer's imageable area. When
            // the user cancels, the writer comes back null and nothing is printed.
            XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(ref ia);

            if (writer != null && ia != null)
            {
                // The paginator comes from the copy, so the page size and padding set below apply
                // only to the printed copy.
                DocumentPaginator paginator = ((IDocumentPaginatorSource)printDoc).DocumentPaginator;

                // Change the PageSize and PagePadding for the document to match the CanvasSize for one printed page.
                paginator.PageSize = new Size(ia.MediaSizeWidth, ia.MediaSizeHeight);
                // 72 device-independent units is three quarters of an inch, since WPF uses 96
                // units per inch; it is the minimum padding on each side.
                Thickness m = new Thickness(72);  // copy the margins for page.
                // Each side takes the larger of the printer's unprintable margin and 72. For a
                // page 816 wide with origin 18 and extent 780, the right margin is 816 - 798 = 18,
                // so 72 is used. A printer margin wider than 72 wins instead.
                printDoc.PagePadding = new Thickness(
                                 Math.Max(ia.OriginWidth, m.Left),
                                   Math.Max(ia.OriginHeight, m.Top),
                                   Math.Max(ia.MediaSizeWidth - (ia.OriginWidth + ia.ExtentWidth), m.Right),
                                   Math.Max(ia.MediaSizeHeight - (ia.OriginHeight + ia.ExtentHeight), m.Bottom));
                
                // start the printing
                writer.Write(paginator);
            }
        }

        private void refreshProjectInfo()
        {
            // Clearing first makes each call replace the section's content instead of appending to
            // it.
            projectInfoSection.Blocks.Clear();

            Paragraph projectInfoParagraph = new Paragraph();
            projectInfoParagraph.FontSize = 11;
            // Each of the four fields is printed only when non-empty, as a label line followed by
            // its text, in the order name, description, engineer, comment.
            if (projectNameTextBox.Text != "")
            {
                projectInfoParagraph.Inlines.Add(new Run("Project Name :"));
                projectInfoParagraph.Inlines.Add(new LineBreak());
                projectInfoParagraph.Inlines.Add(new Run(projectNameTextBox.Text));
                projectInfoParagraph.Inlines.Add(new LineBreak());
            }


            if (projectDescriptionTextBox.Text != "")
            {
                projectInfoParagraph.Inlines.Add(new Run("Project Description :"));
                projectInfoParagraph.Inlines.Add(new LineBreak());
                projectInfoParagraph.Inlines.Add(new Run(projectDescriptionTextBox.Text));
                projectInfoParagraph.Inlines.Add(new LineBreak());
            }

            if (projectEngineerTextBox.Text != "")
            {
                projectInfoParagraph.Inlines.Add(new Run("Project Engineer :"));
                projectInfoParagraph.Inlines.Add(new LineBreak());
                projectInfoParagraph.Inlines.Add(new Run(projectEngineerTextBox.Text));
                projectInfoParagraph.Inlines.Add(new LineBreak());
            }

            if (commentTextBox.Text != "")
            {
                projectInfoParagraph.Inlines.Add(new Run("Comment :"));
                projectInfoParagraph.Inlines.Add(new LineBreak());
                projectInfoParagraph.Inlines.Add(new Run(commentTextBox.Text));
                projectInfoParagraph.Inlines.Add(new LineBreak());
            }

            // Only when all four boxes are empty does the fallback text appear, matching what the
            // constructor shows at start.
            if (projectNameTextBox.Text == "" && projectDescriptionTextBox.Text == ""
                && projectEngineerTextBox.Text == "" && commentTextBox.Text == "")
            {
                projectInfoParagraph.Inlines.Add(new Run("project description not available"));
                projectInfoParagraph.Inlines.Add(new LineBreak());
            }
            projectInfoSection.Blocks.Add(projectInfoParagraph);

            
        }

        private void printResultWdw_Activated(object sender, EventArgs e)
        {
        }

        private void refreshProjectInfoButton_Click(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// Each of the four TextChanged handlers rebuilds the whole project section, so every
        /// keystroke in any box reruns refreshProjectInfo.
        /// </summary>
        private void projectNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            refreshProjectInfo();
        }

        private void projectEngineerTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            refreshProjectInfo();
        }

        private void projectDescriptionTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            refreshProjectInfo();
        }

        private void commentTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            refreshProjectInfo();
        }
        
                      
    }

    public static class WPFObjectCopier
    {
        /// <summary>
        /// Serializes source to a XAML string with XamlWriter and parses it back with XamlReader,
        /// giving a new object tree with no parent. Only what XamlWriter writes carries over:
        /// current property values survive, while event handlers attached in code do not. T must
        /// match the type XamlReader.Load builds from that markup, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static T Clone<T>(T source)
        {
            string s = XamlWriter.Save(source);
            StringReader stringReader = new StringReader(s);
            XmlReader xmlReader = XmlReader.Create(stringReader);
            T copy = (T)XamlReader.Load(xmlReader);
            return copy;
        }
    }
}
