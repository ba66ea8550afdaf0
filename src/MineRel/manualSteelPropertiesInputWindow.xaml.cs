using System.ComponentModel;
using System.Windows;

namespace MineRel
{
    /// <summary>
    /// Interaction logic for manualSteelPropertiesInputWindow.xaml
    /// </summary>
    public partial class manualSteelPropertiesInputWindow : Window
    {
        /// <summary>
        /// Parsed from the text box, one "stress,strain" row a line with stress in Pa and strains
        /// ascending from compression to tension. Stays null until Close and Use is pressed.
        /// </summary>
        public double[,] stressStrainDataSteelManuallyDefined;

        public manualSteelPropertiesInputWindow()
        {
            InitializeComponent();
        }

        private void closeAndUseButton_Click(object sender, RoutedEventArgs e)
        {
            stressStrainDataSteelManuallyDefined = stringToArrayOfDoubles.loadAndProduce(steelStressStrainDataTextBox.Text);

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
    }
}
