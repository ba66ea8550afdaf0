using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Media;

using System.Net.Sockets;

namespace MineRel
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Only Window_Loaded calls this, and it treats a negative return as failure.
        /// </summary>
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
            /// For instance, a Thickness structure with 0.5, 0, 0.5, 0 sizes leftWidth to 0.5,
            /// rightWidth to 0.5 for the right border, topHeight to 0, and bottomHeight to 0.</param>
            public MARGINS(Thickness t)
            {
                cxLeftWidth = (int)t.Left;
                cxRightWidth = (int)t.Right;
                cyTopHeight = (int)t.Top;
                cyBottomHeight = (int)t.Bottom;
            }
        }

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes up to 32 tries, each at a random server on TCP port 13, and returns the first
        /// reply that passes the format check. If none passes, it returns the initial value below,
        /// which callers compare against to detect failure.
        /// </summary>
        public static DateTime GetNISTDate(Boolean convertToLocalTime)
        {
            // Duplicate addresses in the list make those servers more likely to be picked.
            Random r = new Random(DateTime.Now.Millisecond);
            DateTime nistDateTime = new DateTime(1920, 1, 1);

            string datetime = string.Empty;

            string[] serverlist = { "132.163.4.102", "132.163.4.103", "128.138.140.44", "192.43.244.18", "209.0.72.7", "208.184.49.129", "207.126.103.202", "192.43.244.18", "96.47.67.105", "206.246.122.250", "129.6.15.28", "129.6.15.29", "64.236.96.53", "216.119.63.113", "64.250.177.145", "208.66.175.36", "173.14.55.9", "64.113.32.5", "66.219.116.140", "216.229.0.179", "24.56.178.140", "132.163.4.101", "132.163.4.102", "132.163.4.103", "128.138.140.44", "128.138.141.172", "198.60.73.8", "64.250.229.100", "131.107.13.100", "207.200.81.113", "69.25.96.13", "216.171.124.36", "64.147.116.229" };

            // Any error in one try, whether connecting, reading or parsing, is swallowed, and the
            // next random server is tried.
            for (int i = 0; i < 32; i++)
                try
                {
                    using (StreamReader sr = new StreamReader(new TcpClient(serverlist[r.Next(0, serverlist.Length)], 13).GetStream()))
                    {
                        datetime = sr.ReadToEnd();
                        sr.Close();
                    }

                    // A reply is used only if it is longer than 47 characters and has the
                    // time-scale tag at offset 38. Other replies are skipped.
                    if (datetime.Length > 47 && datetime.Substring(38, 9).Equals("UTC(NIST)"))
                    {
                        int julianDays = int.Parse(datetime.Substring(1, 5));

                        int year = int.Parse(datetime.Substring(7, 2));
                        int month = int.Parse(datetime.Substring(10, 2));
                        int day = int.Parse(datetime.Substring(13, 2));
                        int hour = int.Parse(datetime.Substring(16, 2));
                        int minute = int.Parse(datetime.Substring(19, 2));
                        int second = int.Parse(datetime.Substring(22, 2));

                        // The day count in the reply decides which century offset the two-digit
                        // year gets.
                        if (julianDays > 51544)
                            year += 2000;
                        else
                            year += 1999;

                        nistDateTime = new DateTime(year, month, day, hour, minute, second);

                        // The parsed value has unspecified kind, which ToLocalTime treats as UTC.
                        if (convertToLocalTime)
                            nistDateTime = nistDateTime.ToLocalTime();

                        return nistDateTime;
                    }
                }
                catch (Exception)
                { }

            return nistDateTime;
        }

        private void beamAnalysisButton_Click(object sender, RoutedEventArgs e)
        {
            //easy check for usage period
            if (useTrialLicenseRadioButton.IsChecked==true)
            {
                // Trial use needs the network time, so it is refused while offline.
                if(!IsConnected())
                {
                    System.Windows.MessageBox.Show("cannot connect to internet to verify license... please enable internet connection....", "connection unavailable");
                    return;
                }
                // Any exception in the trial path is swallowed, which leaves this window open with
                // no message.
                try
                {
                    DateTime currentNetworkTime = GetNISTDate(true);
                    DateTime expiryDate = new DateTime(2012, 6, 30);

                    // The fallback value from GetNISTDate means no server answered. It is rejected
                    // even though it comes before the expiry date.
                    if(currentNetworkTime<expiryDate && currentNetworkTime!=new DateTime(1920,1,1))
                    {
                        beamAnalysisForm bAnalyzer = new beamAnalysisForm(0,"EVALUATION VERSION LICENSE, NOT FOR PROFESSIONAL OR COMMERCIAL PURPOSE");

                        bAnalyzer.Show();

                        this.Close();
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("trial license expired , please tell us your opinion and consider buying our very affordable regular version...");
                        System.Windows.Application.Current.Shutdown();
                    }

                }
                catch(Exception exep)
                { 
                    
                }
            }

            if (useRegularLicenseRadioButton.IsChecked==true)
            {
                // These values must match the ones used to encrypt the license file, or decryption
                // fails and the file is reported as missing.
                string passPhrase = "<PASS_PHRASE>";        // can be any string
                string saltValue = "<SALT_VALUE>";        // can be any string
                string hashAlgorithm = "SHA1";             // can be "MD5"
                int passwordIterations = 25;                  // can be any number
                string initVector = "@1B2c3D4e5F6g7H8"; // must be 16 bytes
                int keySize = 256;            
                string decryptedContainerDB = "";

                try
                {
                    // The path is relative to the current working directory.
                    System.IO.StreamReader licenseFileReader = new System.IO.StreamReader(".\\beamAnalyzerVersion1.1License.lic");
                    if(licenseFileReader==null)
                        throw new Exception("file not found");

                    decryptedContainerDB = MineRel.RijndaelSimple.Decrypt(licenseFileReader.ReadToEnd(), passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize); 
                    licenseFileReader.Close();
                }
                catch (Exception exp)
                {
                    // A missing file, bad Base64 and a wrong key all end up here and show the same
                    // message.
                    System.Windows.MessageBox.Show("license file does not exist, please get a license and put it in the same folder....", "license file not found");

                    return;
                }

                // The decrypted file must equal this fixed text followed by the entered email and
                // password exactly, with no trimming or case folding.
                string checkLicenseText = "beamAnalyzerCPUEditionVersion1.1CivilEngineeringTools" + registeredEmailTextBox.Text + registeredPasswordBox.Password;

                if (checkLicenseText == decryptedContainerDB)
                {
                    beamAnalysisForm bAnalyzer = new beamAnalysisForm(1, registeredEmailTextBox.Text);

                    bAnalyzer.Show();

                    this.Close();
                }
                else
                {
                    System.Windows.MessageBox.Show("your inputted information and license mismatch... please try again...");
                    return;
                }
            }
            else if(useTrialLicenseRadioButton.IsChecked==false && useRegularLicenseRadioButton.IsChecked==false)
            {
                // IsChecked is a nullable bool, so this prompt appears only when both buttons are
                // explicitly false.
                System.Windows.MessageBox.Show("please input license type", "license type not selected");
            }

        }

        /// <summary>
        /// Extends the glass frame over the whole window. If the call fails or the DLL is missing,
        /// the application's main window is painted blue instead.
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
                // Window size in DIPs is scaled to device pixels by DPI/96. For example, a width
                // of 400 at 144 DPI gives 600. Left and top stay 0.
                margins.cxRightWidth = Convert.ToInt32(this.Width * (DesktopDpiX / 96));
                margins.cyTopHeight = Convert.ToInt32(0 * (DesktopDpiX / 96));
                margins.cyBottomHeight = Convert.ToInt32(this.Height * (DesktopDpiY / 96));

                //Apply the margins
                int hr = DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);

                // A failed call, as when composition is off, gets the blue of a missing DwmApi.dll.
                Application.Current.MainWindow.Background = hr >= 0 ? System.Windows.Media.Brushes.Transparent : System.Windows.Media.Brushes.Blue;
            }
            catch (DllNotFoundException)
            {
                // This exception is thrown where DwmApi.dll is absent, and the result is the same
                // blue as a failed call.
                Application.Current.MainWindow.Background = System.Windows.Media.Brushes.Blue;
            }

        }


        private void columnAnalysisButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void button1_Click_2(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        [System.Runtime.InteropServices.DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);
        /// <summary>
        /// This reports only the local connection state. It does not show that the time servers can
        /// be reached.
        /// </summary>
        public static bool IsConnected()
        {
            int connectionDescription = 0;

            return InternetGetConnectedState(out connectionDescription, 0);            
        }

        private void useTrialLicenseRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The trial license does not use the email and password, so those inputs are disabled.
            registeredEmailTextBox.IsEnabled = false;
            registeredPasswordBox.IsEnabled = false;
        }

        private void useRegularLicenseRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            registeredEmailTextBox.IsEnabled = true;
            registeredPasswordBox.IsEnabled = true;
        }

    }
}
