/*
 * Hosts the main window. It prepares the data files and the working database copy, wraps one
 * LnetDevice for the whole session, and swaps child views inside panel2 when a navigation button,
 * a View menu item or a device event asks for one. The constructor must run CreateMissingFiles and
 * CompareInstalledDbVersion before it builds the LnetDevice, since the device is opened on
 * databaseFilePath. Device events drive the UI: Connected and PageChanged fill the status strip,
 * FullyLoaded enables navigation, and Disconnected falls back to the status view. activeForm
 * remembers the view the user last picked, so FullyLoaded and ControllerChanged can rebuild it.
 * Update checks run as a chain: when the software check finishes, it may start a database check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using EvtaTor.Lnet;
using System.Reflection;
using AutoUpdaterDotNET;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace Linkersoft2
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The single device instance shared by every child view. It is created in the constructor
        /// and opened in MainForm_Load, and MainForm_FormClosing removes its handlers.
        /// </summary>
        private LnetDevice theLnetDevice;

        /// <summary>
        /// Path to the updated software installer.
        /// </summary>
        public static string softwareUpdateURL = @"https://www.lnetupdates.example/Linkersoft2/installer/linkersoft2_AppCast.xml";

        /// <summary>
        /// Path to the updated database file.
        /// </summary>
        public static string databaseUpdateURL = @"https://www.lnetupdates.example/Linkersoft2/db/database_AppCast.xml";

        /// <summary>
        /// Path to the updated beta database file. 
        /// </summary>
        public static string betaDatabaseUpdateURL = @"https://www.lnetupdates.example/Linkersoft2/db/betaDatabase_AppCast.xml";

        /// <summary>
        /// Path to the shared data folder. This is where the beta prefs file and the working copy of the database live.
        /// </summary>
        public static string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EvtaTor\\Linkersoft2";

        /// <summary>
        /// Path to the installation of Linkersoft2. The installed database lives in its Resources folder. 
        /// </summary>
        public static string programDir = AppDomain.CurrentDomain.BaseDirectory;

        public static string databaseFileName = "lsft.accdb";
        /// <summary>
        /// The working copy of the database in the shared data folder. The installed copy under
        /// programDir's Resources folder is copied here when this file is missing or has an older
        /// version.
        /// </summary>
        public static string databaseFilePath = appDataDir + "\\" + databaseFileName;

        /// <summary>
        /// Read from beta.xml in the constructor and rewritten by
        /// useBetaDatabaseToolStripMenuItem_Click. It decides which feed the database check in
        /// softwareUpdateCheckFinished uses.
        /// </summary>
        private bool useBetaDatabase;

        /// <summary>
        /// A container for past calibrations. Has to be filled by the calibrate view before class changes. 
        /// </summary>
        public temporaryLnetObject[] theLastCalibration;

        /// <summary>
        /// A container used to hold a copy of an Lnet object's values.
        /// </summary>
        public struct temporaryLnetObject
        {
            /// <summary>
            /// Because temporaryLnetObject is a struct, each array element holds its own copy of
            /// these fields. Copying an element in HandleSetCalibration therefore copies the values
            /// instead of sharing them.
            /// </summary>
            public short presentValue;
            public string description;
            public bool isWriteable;
            public short multiplier;
            public string units;
            public short loLimit;
            public short hiLimit;
            public short loAppend;
            public short hiAppend;
            public short minVersion;
            public short defaultVal;
            public bool active;
        }

        public string webVersion;


        public Thread checkDBVersionThread;

        public delegate void DownloadDatabaseDelegate(XmlDocument xmlDoc);
        public DownloadDatabaseDelegate DownloadDatabase;

        private CalibrateForm calForm;
        private HomeForm homeForm;
        private BalanceForm balForm;
        private MenuForm menuForm;
        private StatusForm statusForm;

        private string activeForm = "";

        /// <summary>
        /// Accepts a server certificate only when SSL policy validation found no errors and the
        /// subject contains "LNETUPDATES". Every other certificate is rejected.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors policyErrors)
        {
            bool result = false;
            // Upper-casing the subject before the Contains test makes the match case-insensitive.
            if (policyErrors == SslPolicyErrors.None && cert.Subject.ToUpper().Contains("LNETUPDATES"))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// ControllerChanged closes the program when the connected model is not in this list.
        /// </summary>
        public static readonly List<Controllers> supportedControllers = new List<Controllers>{
        Controllers.PIC,
        Controllers.Prodigy,
        Controllers.UMCB,
        Controllers.UMC3,
        Controllers.PCV,
        Controllers.LGB,
        Controllers.PAC,
        Controllers.PCU,
        Controllers.PICSD,
        Controllers.PNV
        };

        /// <summary>
        /// Holds seven models, each also in supportedControllers. PCV, LGB and PNV are the
        /// supported models left out.
        /// </summary>
        public static readonly List<Controllers> controllersNeedingReboot = new List<Controllers>
        {
            Controllers.PIC,
            Controllers.Prodigy,
            Controllers.UMCB,
            Controllers.UMC3,
            Controllers.PAC,
            Controllers.PCU,
            Controllers.PICSD
        };

        public MainForm()
        {
            // Forces TLS 1.2 for the update downloads. Delegate.Combine appends
            // ValidateRemoteCertificate to any callback already registered. When a multicast
            // delegate returns a value, the caller gets the return value of the last delegate
            // invoked, which is this one.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(ValidateRemoteCertificate));

            // Must run before the preference read below, which sets
            // useBetaDatabaseToolStripMenuItem.Checked, and before checkingForUpdateThrobber is
            // shown.
            InitializeComponent();

            // Creates the folders, preference files and working database before the version check,
            // because CompareInstalledDbVersion and the LnetDevice below both open
            // databaseFilePath.
            CreateMissingFiles();
            CompareInstalledDbVersion();

            // Instantiate theLnetDevice right off the bat. that way they don't have to select a con to bind themselves. 
            theLnetDevice = new LnetDevice(databaseFilePath);
            // MainForm_FormClosing holds the matching removals for these subscriptions.
            theLnetDevice.Connected += new LnetEventHandler(theLnetDevice_Connected);
            theLnetDevice.Disconnected += new LnetEventHandler(theLnetDevice_Disconnected);
            theLnetDevice.PageChanged += new LnetEventHandler(theLnetDevice_PageChanged);
            theLnetDevice.FullyLoaded += new LnetEventHandler(theLnetDevice_FullyLoaded);
            theLnetDevice.ControllerChanged += new LnetEventHandler(theLnetDevice_ControllerChanged);
            theLnetDevice.DatabaseError += new LnetEventHandler(theLnetDevice_DatabaseNotFound);

            // Starts with 256 default slots. HandleSetCalibration replaces this array, and
            // GoCalibrate passes it to each new CalibrateForm.
            theLastCalibration = new temporaryLnetObject[256];

            XmlReaderSettings xmlSettings = new XmlReaderSettings();
            xmlSettings.IgnoreWhitespace = true;
            XmlDocument doc = new XmlDocument();
            try
            {
                // CreateMissingFiles writes this file when it is absent, so on a first run it
                // holds BetaDatabase set to False.
                using (XmlReader reader = XmlReader.Create(appDataDir + "\\beta.xml", xmlSettings))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case("BetaDatabase"):
                                    // Convert.ToBoolean accepts "True" or "False" in any letter
                                    // case. Any other text throws and ends up in the catch below.
                                    useBetaDatabase = Convert.ToBoolean(reader.ReadString());
                                    useBetaDatabaseToolStripMenuItem.Checked = useBetaDatabase;
                                    break;
                            }

                        }

                    }
                    reader.Close();
                }
            }
            catch
            {
                // Any exception while reading, such as a missing file or an unreadable value, is
                // swallowed here. useBetaDatabase then keeps its default of false.
                Console.WriteLine("prefs file not there... yet");
            }

            

            // Starts the update chain with the software check. softwareUpdateCheckFinished may
            // then start the database check. The throbber stays visible until a completion handler
            // hides it.
            AutoUpdater.ProcessCompleteEvent += softwareUpdateCheckFinished;
            AutoUpdater.Start(softwareUpdateURL, Assembly.GetExecutingAssembly().GetName().Version, UpdateType.Software);
            checkingForUpdateThrobber.Visible = true;
        }

        /// <summary>
        /// Set to true only by the Check for Updates menu item, so that failure messages pop up.
        /// Checks started at launch stay silent. databaseUpdateCheckFinished resets it.
        /// </summary>
        private bool manualUpdateCheck = false;
        public void softwareUpdateCheckFinished(bool successful, string message)
        {
            // Unsubscribes first, so the handler runs once for each Start call and repeated
            // menu-driven checks do not stack handlers.
            AutoUpdater.ProcessCompleteEvent -= softwareUpdateCheckFinished;
            checkingForUpdateThrobber.Visible = false;
            // The database check starts only when the software check reports that it was not
            // successful. A successful software result ends the chain here.
            if (!successful)
            {
                if (manualUpdateCheck)
                {
                    MessageBox.Show(message, "Software Update");
                }
                    
                //check for database update
                Version dbVersion = new Version(theLnetDevice.GetDBVersion());
                // dbVersion is the working copy's version. useBetaDatabase picks the beta feed or
                // the regular feed, and this handler unsubscribes itself when it runs.
                AutoUpdater.ProcessCompleteEvent += databaseUpdateCheckFinished;
                if (useBetaDatabase)
                    AutoUpdater.Start(betaDatabaseUpdateURL, dbVersion, UpdateType.Database);
                else
                    AutoUpdater.Start(databaseUpdateURL, dbVersion, UpdateType.Database);
                checkingForUpdateThrobber.Visible = true;
            }
   
        }

        public void databaseUpdateCheckFinished(bool successful, string message)
        {
            // Same pattern as the software handler: it detaches itself, then hides the throbber.
            AutoUpdater.ProcessCompleteEvent -= databaseUpdateCheckFinished;
            checkingForUpdateThrobber.Visible = false;
            if (!successful && manualUpdateCheck)
            {
                MessageBox.Show(message, "Database Update");
            }
            // Clears the manual flag at the end of the chain, so the next automatic check stays
            // quiet.
            manualUpdateCheck = false;
        }

        /// <summary>
        /// Receives the values CalibrateForm raises through SetCalibration. It copies them in order
        /// into a fresh 256-slot array. The input must hold at most 256 items. For example, 40
        /// items fill slots 0 to 39 and leave 40 to 255 at default values. The next GoCalibrate
        /// hands this array back to the new form.
        /// </summary>
        private void HandleSetCalibration(temporaryLnetObject[] lastCalibration)
        {
            theLastCalibration = new temporaryLnetObject[256];
            int i = 0;
            foreach (temporaryLnetObject item in lastCalibration)
            {
                theLastCalibration[i] = item;
                i++;
            }
        }

        private void theLnetDevice_ControllerChanged(object sender, LnetEventArgs e)
        {
            // Casts ControllerModel to Controllers. A model outside supportedControllers shows a
            // message and closes the window, and the view is not rebuilt.
            if (!supportedControllers.Contains((Controllers)theLnetDevice.ControllerModel))
            {
                //The controller is not supported, so we close the program.
                MessageBox.Show("This version of Linkersoft2 does not support " + theLnetDevice.ControllerName + ".");
                this.Close();
                return;
            }

            // Rebuilds the current view only when the loading dialog is closed and the device is
            // fully loaded, so that the view reads data for the new controller. An empty
            // activeForm matches no case, and nothing is shown.
            if (!loading.Visible && theLnetDevice.IsFullyLoaded)
            {
                switch (activeForm)
                {
                    case ("Home"):
                        GoHome(this, new EventArgs());
                        break;
                    case ("Calibrate"):
                        GoCalibrate(this, new EventArgs());
                        break;
                    case ("Balance"):
                        GoBalance(this, new EventArgs());
                        break;
                    case ("Menu View"):
                        GoMenu(this, new EventArgs());
                        break;
                    case ("Status"):
                        GoStatus(this, new EventArgs());
                        break;
                }
            }
        }

        private void theLnetDevice_FullyLoaded(object sender, LnetEventArgs e)
        {
            // Imports calibrate and balance data for the current model before those views become
            // reachable through the buttons enabled below.
            theLnetDevice.ImportDataForCalibrateView(theLnetDevice.ControllerModel);
            theLnetDevice.ImportDataForBalanceView(theLnetDevice.ControllerModel);

            // Enables the same set of buttons and menu items that theLnetDevice_Disconnected
            // disables.
            homeButton.Enabled = true;
            calButton.Enabled = true;
            balButton.Enabled = true;
            menuButton.Enabled = true;

            homeToolStripMenuItem.Enabled = true;
            calibrateControlsToolStripMenuItem.Enabled = true;
            balanceControlsToolStripMenuItem.Enabled = true;
            menuViewToolStripMenuItem.Enabled = true;


            // While the loading dialog is open, no view is rebuilt here. During MainForm_Load, the
            // code after ShowDialog picks the view instead.
            if (!loading.Visible)
                switch (activeForm)
                {
                    case ("Home"):
                        GoHome(this, new EventArgs());
                        break;
                    case ("Calibrate"):
                        GoCalibrate(this, new EventArgs());
                        break;
                    case ("Balance"):
                        GoBalance(this, new EventArgs());
                        break;
                    case ("Menu View"):
                        GoMenu(this, new EventArgs());
                        break;
                    case ("Status"):
                        GoStatus(this, new EventArgs());
                        break;
                }
        }

        /// <summary>
        /// commonAppDir is the same path as appDataDir, and userAppDir is the per-user roaming
        /// folder. An existing file is never overwritten, so only missing pieces are created.
        /// </summary>
        private void CreateMissingFiles()
        {
            string commonAppDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EvtaTor\\Linkersoft2";
            string userAppDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EvtaTor\\Linkersoft2";

            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            ws.NewLineOnAttributes = true;

            if (!Directory.Exists(commonAppDir))
            {
                Directory.CreateDirectory(commonAppDir);
            }
            if (!Directory.Exists(userAppDir))
            {
                Directory.CreateDirectory(userAppDir);
            }
            // The per-user prefs.xml gets a root LinkerSoftPrefs element with a disabled default
            // printer and a default location.
            if (!File.Exists(userAppDir + "\\prefs.xml"))
            {
                using (XmlWriter writer = XmlWriter.Create(userAppDir + "\\prefs.xml", ws))
                {
                    writer.WriteStartElement("LinkerSoftPrefs");
                    writer.WriteElementString("DefaultPrinter", "(Printing Disabled)");
                    writer.WriteElementString("Location", "Winnipeg");
                    writer.WriteEndDocument();

                    writer.Flush();
                    writer.Close();
                }
            }
            // The shared beta.xml starts with BetaDatabase set to False, so the constructor's
            // reader finds a value.
            if (!File.Exists(commonAppDir + "\\beta.xml"))
            {
                using (XmlWriter writer = XmlWriter.Create(commonAppDir + "\\beta.xml", ws))
                {
                    writer.WriteStartElement("LinkerSoftPrefs");
                    writer.WriteElementString("BetaDatabase", "False");
                    writer.WriteEndDocument();

                    writer.Flush();
                    writer.Close();
                }
            }
            // Copies the installed database only when no working copy exists.
            // CompareInstalledDbVersion handles an existing copy that is older.
            if (!File.Exists(databaseFilePath))
            {
                copyDatabaseToAppData();
            }

        }

        /// <summary>
        /// Opens both database copies with temporary LnetDevice instances only to read their
        /// versions. Both strings must parse as System.Version, for example "1.9". The Version
        /// constructor throws on a string that lacks at least a major and a minor part.
        /// </summary>
        public void CompareInstalledDbVersion()
        {
            LnetDevice appdataDb = new LnetDevice(databaseFilePath);
            LnetDevice applicationDb = new LnetDevice(programDir + "Resources\\" + databaseFileName);

            string appdataVersion = appdataDb.GetDBVersion();
            string applicationVersion = applicationDb.GetDBVersion();

            // Versions compare part by part, so "1.10" is newer than "1.9". A copy is made only
            // when the installed database is strictly newer, so a downloaded working copy with an
            // equal or higher version is kept.
            if (new Version(appdataVersion) < new Version(applicationVersion))
            {
                copyDatabaseToAppData();
            }
        }

        /// <summary>
        /// Returns true only when the working copy exists after the copy. Overwrite is true, so an
        /// older working copy is replaced. When the installed copy is missing, it shows a warning,
        /// calls Close and returns false.
        /// </summary>
        private bool copyDatabaseToAppData()
        {
            if (!File.Exists(programDir + "Resources\\" + databaseFileName))
            {
                MessageBox.Show("There is a problem with the Linkersoft Database.\n\n• Please reinstall the application.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return false;
            }
            File.Copy(programDir + "Resources\\" + databaseFileName, databaseFilePath, true);
            if (File.Exists(databaseFilePath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the page counter labels, which read as "current of total ..." once
        /// theLnetDevice_PageChanged fills them.
        /// </summary>
        private void theLnetDevice_Connected(Object sender, LnetEventArgs e)
        {
            toolStripStatusLabel1.Text = "Connected, reading page";
            toolStripStatusLabel2.Visible = true;
            toolStripStatusLabel3.Visible = true;
            toolStripStatusLabel4.Visible = true;
            toolStripStatusLabel5.Visible = true;
            Console.WriteLine("Connected.");
        }

        /// <summary>
        /// Resets the status strip and progress bar. When the loading dialog is not open, it shows
        /// the status view and disables navigation. GoStatus is called with this as the sender, so
        /// activeForm keeps the view the user had.
        /// </summary>
        private void theLnetDevice_Disconnected(Object sender, LnetEventArgs e)
        {
            toolStripStatusLabel1.Text = "Disconnected";
            toolStripStatusLabel2.Visible = false;
            toolStripStatusLabel3.Visible = false;
            toolStripStatusLabel4.Visible = false;
            toolStripStatusLabel5.Visible = false;
            toolStripProgressBar1.Value = 0;
            Console.WriteLine("Disconnected.");
            if (!loading.Visible)
            {
                GoStatus(this, new EventArgs());
                homeButton.Enabled = false;
                calButton.Enabled = false;
                balButton.Enabled = false;
                menuButton.Enabled = false;

                homeToolStripMenuItem.Enabled = false;
                calibrateControlsToolStripMenuItem.Enabled = false;
                balanceControlsToolStripMenuItem.Enabled = false;
                menuViewToolStripMenuItem.Enabled = false;
            }
            // When the USB link itself is gone, the user is told to reconnect and the window
            // closes.
            if (!theLnetDevice.USBConnected)
            {
                MessageBox.Show("Please connect a Linker2 to a USB port and restart the program.");
                Close();
            }

            // Counts every disconnect. label1 shows the count but is visible only in debug mode.
            disconnectCount++;
            label1.Text = disconnectCount.ToString();

        }

        private void theLnetDevice_PageChanged(Object sender, LnetEventArgs e)
        {
            // Integer percentage of pages read. For example, page 3 of 12 gives 300 / 12 = 25. The
            // clamp keeps the value inside the bar's default 0 to 100 range. When TotalPages is
            // zero the division is skipped and the bar shows 0.
            Int32 percent = 0;
            if (theLnetDevice.TotalPages != 0)
            {
                percent = theLnetDevice.CurrentPage * 100 / theLnetDevice.TotalPages;
                if (percent > 100) percent = 100;
                if (percent < 0) percent = 0;
            }
            toolStripProgressBar1.Value = percent;
            toolStripStatusLabel2.Text = theLnetDevice.CurrentPage.ToString();
            toolStripStatusLabel4.Text = theLnetDevice.TotalPages.ToString();
        }

        /// <summary>
        /// Raised through the device's DatabaseError event. It re-copies the installed database and
        /// words the message by whether the copy succeeded. In either case the window closes
        /// afterwards.
        /// </summary>
        private void theLnetDevice_DatabaseNotFound(object sender, LnetEventArgs e)
        {
            if (copyDatabaseToAppData())
                MessageBox.Show("There is a problem with the Linkersoft Database.\n\n• Please restart the application.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("There is a problem with the Linkersoft Database.\n\n• Reinstall the application.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Close();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sequenceTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SequenceForm seqForm = new SequenceForm(new LnetDevice.sequenceObject(), theLnetDevice);
            seqForm.ShowDialog();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text += Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor;
            try
            {
                // Opens the device, shows the home view behind the dialog, then blocks in the
                // modal LoadingForm. The device handlers test loading.Visible, so they skip view
                // switches while it is open.
                theLnetDevice.Open();
                GoHome(this, new EventArgs());
                loading = new LoadingForm(theLnetDevice);
                loading.ShowDialog();
                // Once the dialog closes, the home view is shown if everything loaded, and the
                // status view otherwise.
                if (theLnetDevice.IsFullyLoaded)
                    GoHome(this, new EventArgs());
                else
                    GoStatus(this, new EventArgs());
            }
            catch
            {
                // Any exception from opening the device, building the views or running the dialog
                // ends here and closes the window.
                MessageBox.Show("Could not find a LINKER2!");
                this.Close();
            }
        }

        private void blankLNETDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every Go method follows the same steps: clear panel2, host the form as a non-top-level
        /// child that fills the panel, highlight its button in DimGray, show it and record
        /// activeForm. Only the home form is kept and reused between calls.
        /// </summary>
        private void GoHome(object sender, EventArgs e)
        {
            ClearWorkingArea();

            if (homeForm == null)
            {
                homeForm = new HomeForm();
                homeForm.TopLevel = false;
                homeForm.Dock = DockStyle.Fill;
            }
            panel2.Controls.Add(homeForm);
            homeButton.BackColor = Color.DimGray;
            homeForm.Show();
            activeForm = "Home";
        }

        /// <summary>
        /// Disposes the previous calibrate form and builds a new one from theLastCalibration.
        /// Values saved through SetCalibration therefore carry over to the next visit.
        /// </summary>
        private void GoCalibrate(object sender, EventArgs e)
        {
            ClearWorkingArea();

            if (calForm != null)
                calForm.Dispose();

            calForm = new CalibrateForm(theLnetDevice, theLastCalibration);
            calForm.SetCalibration += new CalibrateForm.SetCalibrationHandler(HandleSetCalibration);
            calForm.CalibrationComplete += new CalibrateForm.CalibrationCompleteHandler(CalibrationComplete);
            calForm.TopLevel = false;
            calForm.Dock = DockStyle.Fill;
            panel2.Controls.Add(calForm);
            calButton.BackColor = Color.DimGray;
            calForm.Show();
            activeForm = "Calibrate";
        }

        /// <summary>
        /// Disposes the form that finished calibrating and opens a fresh calibrate view in its
        /// place.
        /// </summary>
        private void CalibrationComplete(object sender, EventArgs e)
        {
            ((Form)sender).Dispose();
            this.GoCalibrate(this, new EventArgs());
        }

        /// <summary>
        /// A new BalanceForm is created on each call and reads from the shared device.
        /// </summary>
        private void GoBalance(object sender, EventArgs e)
        {
            ClearWorkingArea();

            balForm = new BalanceForm(theLnetDevice);
            balForm.TopLevel = false;
            balForm.Dock = DockStyle.Fill;
            panel2.Controls.Add(balForm);
            balButton.BackColor = Color.DimGray;
            balForm.Show();
            activeForm = "Balance";
        }

        private void GoMenu(object sender, EventArgs e)
        {
            ClearWorkingArea();
            menuForm = new MenuForm(theLnetDevice);
            menuForm.TopLevel = false;
            menuForm.Dock = DockStyle.Fill;
            panel2.Controls.Add(menuForm);
            menuButton.BackColor = Color.DimGray;
            menuForm.Show();
            activeForm = "Menu View";

        }

        /// <summary>
        /// activeForm changes only when the sender's type name contains "Button" or
        /// "ToolStripMenuItem", which is the case for a user click. For example, with Balance
        /// active, a disconnect calls GoStatus(this): the status view shows but activeForm stays
        /// "Balance", so FullyLoaded later returns to GoBalance.
        /// </summary>
        private void GoStatus(object sender, EventArgs e)
        {
            ClearWorkingArea();

            statusForm = new StatusForm(theLnetDevice);
            statusForm.TopLevel = false;
            statusForm.Dock = DockStyle.Fill;
            panel2.Controls.Add(statusForm);
            statusButton.BackColor = Color.DimGray;
            statusForm.Show();
            if (sender.GetType().ToString().Contains("Button") || sender.GetType().ToString().Contains("ToolStripMenuItem"))
                activeForm = "Status";
        }

        /// <summary>
        /// Detaches the hosted forms from panel2 without disposing them. It resets all five
        /// navigation buttons to the panel colour 64,64,64, so only the button the next Go method
        /// marks stands out.
        /// </summary>
        private void ClearWorkingArea()
        {
            foreach (Form f in panel2.Controls)
            {
                panel2.Controls.Remove(f);
            }
            homeButton.BackColor = Color.FromArgb(64, 64, 64);
            calButton.BackColor = Color.FromArgb(64, 64, 64);
            balButton.BackColor = Color.FromArgb(64, 64, 64);
            menuButton.BackColor = Color.FromArgb(64, 64, 64);
            statusButton.BackColor = Color.FromArgb(64, 64, 64);
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrefsForm prefsForm = new PrefsForm();
            prefsForm.ShowDialog();
        }

        /// <summary>
        /// Removes the device event handlers added in the constructor as the window closes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            theLnetDevice.Connected -= new LnetEventHandler(theLnetDevice_Connected);
            theLnetDevice.Disconnected -= new LnetEventHandler(theLnetDevice_Disconnected);
            theLnetDevice.PageChanged -= new LnetEventHandler(theLnetDevice_PageChanged);
            theLnetDevice.FullyLoaded -= new LnetEventHandler(theLnetDevice_FullyLoaded);
            theLnetDevice.ControllerChanged -= new LnetEventHandler(theLnetDevice_ControllerChanged);
        }

        private void aboutLinkersoftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }

        private int disconnectCount;

        /// <summary>
        /// The menu item does not check itself when clicked, so the code toggles Checked by hand.
        /// label1 (the disconnect count), label2 and the device's DebugMode follow that state.
        /// </summary>
        private void debugModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (debugModeToolStripMenuItem.Checked == false)
            {
                debugModeToolStripMenuItem.Checked = true;
                label1.Visible = true;
                label2.Visible = true;

                theLnetDevice.DebugMode = true;
            }
            else
            {
                debugModeToolStripMenuItem.Checked = false;
                label1.Visible = false;
                label2.Visible = false;
                theLnetDevice.DebugMode = false;
            }
        }

        /// <summary>
        /// Both restart items only forward to the device's warm or cold stack reboot.
        /// </summary>
        private void restartLNETWarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theLnetDevice.RebootStackWarm();
        }

        private void restartLNETColdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theLnetDevice.RebootStackCold();
        }


        /// <summary>
        /// Assigned in MainForm_Load. Its Visible flag tells the device handlers whether the
        /// startup dialog is still open.
        /// </summary>
        private LoadingForm loading;
        private void versionHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VersionForm vForm = new VersionForm();
            vForm.ShowDialog();
        }


        /// <summary>
        /// Toggles the device's PoundPending flag with the check mark, then rebuilds the calibrate
        /// view.
        /// </summary>
        private void stressTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (stressTestToolStripMenuItem.Checked == false)
            {
                stressTestToolStripMenuItem.Checked = true;
                theLnetDevice.PoundPending = true;
            }
            else
            {
                stressTestToolStripMenuItem.Checked = false;
                theLnetDevice.PoundPending = false;
            }
            GoCalibrate(this, new EventArgs());
        }

        /// <summary>
        /// On Yes, it flips the check mark, starts a database download from the other feed, records
        /// the choice and rewrites beta.xml. Answering No leaves everything unchanged.
        /// </summary>
        private void useBetaDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Download the new database type and restart application? ", "Restart", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // databaseTypeSwitchComplete has no body, so nothing runs when this download
                // finishes.
                AutoUpdater.ProcessCompleteEvent += databaseTypeSwitchComplete;
                checkingForUpdateThrobber.Visible = true;
                if (!useBetaDatabaseToolStripMenuItem.Checked)
                {
                    useBetaDatabaseToolStripMenuItem.Checked = true;
                    // Passes a fixed 1.0 as the current version, unlike the regular check, which
                    // passes the working copy's version.
                    AutoUpdater.Start(betaDatabaseUpdateURL, new Version("1.0"), UpdateType.Database);
                }
                else
                {
                    useBetaDatabaseToolStripMenuItem.Checked = false;
                    AutoUpdater.Start(databaseUpdateURL, new Version("1.0"), UpdateType.Database);
                }
                // bool.ToString writes "True" or "False", which the constructor reads back with
                // Convert.ToBoolean.
                useBetaDatabase = useBetaDatabaseToolStripMenuItem.Checked;

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.NewLineOnAttributes = true;

                try
                {
                    using (XmlWriter writer = XmlWriter.Create(appDataDir + "\\beta.xml", settings))
                    {
                        writer.WriteStartElement("LinkerSoftPrefs");
                        writer.WriteElementString("BetaDatabase", useBetaDatabaseToolStripMenuItem.Checked.ToString());
                        writer.WriteEndDocument();

                        writer.Flush();
                        writer.Close();
                    }

                }
                catch
                {
                    // A write failure only shows a message. The check mark and useBetaDatabase
                    // have already changed for this session.
                    MessageBox.Show(this, "File write error!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                return;
            }

        }

        private void databaseTypeSwitchComplete(bool result, string message)
        {
        }

        /// <summary>
        /// Runs the same chain as the constructor. manualUpdateCheck makes both completion handlers
        /// report failures in a message box.
        /// </summary>
        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoUpdater.ProcessCompleteEvent += softwareUpdateCheckFinished;
            AutoUpdater.Start(softwareUpdateURL, Assembly.GetExecutingAssembly().GetName().Version, UpdateType.Software);
            checkingForUpdateThrobber.Visible = true;
            manualUpdateCheck = true;
        }
    }
}
