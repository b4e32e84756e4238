/*
 * Shows a window that finds the installed RMS and LM license services and, on request, replaces
 * them with the lservnt.exe that sits beside this executable. Form1_Load fills the RmsServiceInfo
 * fields, compares versions and sets btnUpdate's text and Enabled state, which decide whether a
 * click updates or exits. btnUpdate_Click then runs a timed progress dialog, appends the old
 * license files to the new one, stops and removes the old services, launches the installer and
 * starts the new service. The button's text is the shared switch: once it reads "Exit", the next
 * click closes the application.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using RmsServiceProcess;


namespace ServerUpdate
{
    /// <summary>
    /// Result of the checks in Form1_Load, kept in m_installRmsStatus; it starts at Unknown, and a
    /// later check can overwrite an earlier one, as CustomConflict does after MissingExe.
    /// </summary>
    public enum UpdateStatus { Unknown, MissingExe, CustomConflict, VersionConflict, InProgress,UpdatedAndStopped,UpdatedAndRunning};
    public class Form1 : Form
    {
        /// <summary>
        /// Created anew on each Update click; the worker's handlers update and close whichever
        /// instance this field holds at the time.
        /// </summary>
        UpdateProgress progressDlg;
        /// <summary>
        /// Relative name until Form1_Load replaces it with the same file name in the executable's
        /// folder.
        /// </summary>
        String m_helpPath = "DALDEVANLicensing.chm";
        bool m_updateButtonExit;
        /// <summary>
        /// Number of running lservnt processes, taken at load and again after the old services are
        /// removed; the second value is the baseline that the install wait loop compares against.
        /// </summary>
        public int m_rmsCount;
        public UpdateStatus m_installRmsStatus;
        /// <summary>
        /// Describes the package to install: Form1_Load sets its exe and license paths, and its
        /// version from the file beside the executable.
        /// </summary>
        public RmsServiceInfo m_installRmsServer;
        /// <summary>
        /// The already installed RMS service, found by FindRmsService(true); its version decides
        /// the button's state at load.
        /// </summary>
        public RmsServiceInfo m_existingRmsServer;
        public RmsServiceInfo m_existingDevRmsServer;
        /// <summary>
        /// The LM service, found by FindLmService; its license file is appended first and it is
        /// removed before the RMS service.
        /// </summary>
        public RmsServiceInfo m_existingLmServer;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpSentinelLM;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblInfoRMS;
        private System.Windows.Forms.TextBox txtInfoRMS;
        private System.Windows.Forms.TextBox txtPathRMS;
        private System.Windows.Forms.Label lblPathRMS;
        private System.Windows.Forms.Label lblPathLM;
        private System.Windows.Forms.Label lblInfoLM;
        private System.Windows.Forms.TextBox txtInfoLM;
        private System.Windows.Forms.TextBox txtPathLM;
        /// <summary>
        /// Drives only the timed progress bar; the update steps themselves run on the UI thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker progressWorker;

        public Form1()
        {
            InitializeComponent();
        }
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread because the worker was started from it, so the bar can be set
            // directly.
            progressDlg.ProgressValue = e.ProgressPercentage;
        }
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the dialog is what lets ShowDialog in btnUpdate_Click return so the update
            // can continue.
            progressDlg.Close();
        }
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            CountTheTime();
        }
        /// <summary>
        /// Reports 0, 2, ... 98 with a one-second sleep before each, so the 50 steps take about 50
        /// seconds and the bar never reaches 100; every value fits the bar's default 0 to 100
        /// range.
        /// </summary>
        void CountTheTime()
        {
            int fullCount = 100;
            for (int i = 0; i < fullCount; i = i + 2)
            {
                Thread.Sleep(1000);
                progressWorker.ReportProgress(i);
            }
        }

        /// <summary>
        /// Runs all update steps in order on the UI thread: LM license append and removal, RMS
        /// license append and removal, then install and start. The install runs when the RMS
        /// removal succeeded or no RMS service was present.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            bool succeed = false;
            bool succeedOld = false;
            bool succeedRms = false;
             
            if (btnUpdate.Text.Equals("Exit"))
            {
                // Application.Exit only posts close requests and returns. The return after it is
                // what keeps the update from running.
                Application.Exit();
                return;
            }

            #region Progress and uninstall/install
            
            // Create and show the MsgBox as usual.
            progressDlg = new UpdateProgress();
            
            // Start our worker thread
            progressWorker.WorkerReportsProgress = true;
            // A click after a failed start comes here again, so the last click's handlers go first.
            progressWorker.DoWork -= new DoWorkEventHandler(worker_DoWork);
            progressWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            progressWorker.ProgressChanged -= new ProgressChangedEventHandler(worker_ProgressChanged);
            progressWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            progressWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            progressWorker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            // RunWorkerAsync must come before the modal ShowDialog below, which blocks until
            // worker_RunWorkerCompleted closes the dialog, so everything after it starts only once
            // the roughly 50 second count has ended.
            progressWorker.RunWorkerAsync();

            // Show our new Progress Dialog
            progressDlg.ShowDialog();

            

            // Do the Uninstall of the Assigned Applications
            #region UninstallOld
            if (m_existingLmServer.isPresent)
            {
                // Read the contents of the license file.
                try
                {
                    // The old license contents are appended, not copied over, so the new lservrc
                    // keeps its own entries followed by LM's and then RMS's; AppendAllText creates
                    // the file when it does not exist.
                    if (m_existingLmServer.hasLicenseFile)
                    {
                        progressDlg.ChangeMessage("Copying 'lservrc' file from Sentinel LM location");
                        string contents = File.ReadAllText(m_existingLmServer.licensePath);
                        File.AppendAllText(m_installRmsServer.licensePath, contents);
                        txtStatus.Text += "Copied license file: " + m_existingLmServer.licensePath + "\r\n";
                        txtStatus.Text += "                 to: " + m_installRmsServer.licensePath + "\r\n";
                    }
                }
                catch (Exception ee)
                {
                    // A failed append is only logged; stopping and removal still go ahead.
                    txtStatus.Text += "Error copying license file: " + ee.Message + "\r\n";
                }
                
                
                if (m_existingLmServer.scRMS.Status != ServiceControllerStatus.Stopped)
                {
                    try
                    {
                        m_existingLmServer.scRMS.Stop();
                        // WaitForStatus is given no timeout, so this blocks until the service
                        // reports Stopped; a failed stop shows a message and removal is still
                        // tried.
                        m_existingLmServer.scRMS.WaitForStatus(ServiceControllerStatus.Stopped);
                        txtStatus.Text += "Sentinel LM service stopped\r\n";
                    }
                    catch (InvalidOperationException e1)
                    {
                        MessageBox.Show("Could not stop Sentinel LM service", "Server Update");
                    }
                }
                // RemoveService is tried whether or not the stop succeeded.
                succeedOld = m_existingLmServer.RemoveService();
                if (succeedOld)
                {
                    txtStatus.Text += "Removal of Sentinel LM successful\r\n";
                    // Another click, after a failed install or start, skips the removed service.
                    m_existingLmServer.isPresent = false;
                    // Refreshes the controller's cached state after the removal.
                    m_existingLmServer.scRMS.Refresh();
                    // Sentinel LM has been removed
                    txtInfoLM.Text = "Sentinel LM has been removed from services";
                    txtPathLM.Text = "";
                }
            }
            else
            {
                succeedOld = true;
            }
            if (m_existingRmsServer.isPresent)
            {
                // Read the contents of the license file.
                try
                {
                    if (m_existingRmsServer.hasLicenseFile)
                    {
                        progressDlg.ChangeMessage("Copying 'lservrc' file from Sentinel RMS location");
                        string contents = File.ReadAllText(m_existingRmsServer.licensePath);
                        File.AppendAllText(m_installRmsServer.licensePath, contents);
                        txtStatus.Text += "Copied license file: " + m_existingRmsServer.licensePath + "\r\n";
                        txtStatus.Text += "                 to: " + m_installRmsServer.licensePath + "\r\n";
                    }
                }
                catch (Exception ee)
                {
                    txtStatus.Text += "Error copying license file: " + ee.Message + "\r\n";
                }
                
                
                // Same stop sequence as for LM, with the progress message set first.
                if (m_existingRmsServer.scRMS.Status != ServiceControllerStatus.Stopped)
                {
                    try
                    {
                        progressDlg.ChangeMessage("Stopping Sentinel License Manager service");
                        m_existingRmsServer.scRMS.Stop();
                        m_existingRmsServer.scRMS.WaitForStatus(ServiceControllerStatus.Stopped);
                        txtStatus.Text += "Sentinel RMS License Manager service stopped\r\n";
                    }
                    catch (InvalidOperationException e1)
                    {
                        MessageBox.Show("Could not stop Sentinel RMS License Manager service", "Server Update");
                    }
                }
                // This result, or true when no RMS service was found, decides whether the install
                // runs.
                succeed = m_existingRmsServer.RemoveService();
                if (succeed)
                {
                    txtStatus.Text += "Removal of Sentinel RMS successful\r\n";
                    // Cleared so a repeated click does not append or remove this service again.
                    m_existingRmsServer.isPresent = false;
                }
            }
            else
            {
                succeed = true;
            }

            // Record how many current instances are running
            m_rmsCount = rmsCount();
            #endregion
            // The baseline count was taken just above, after removal, so the wait loop below looks
            // for a change in the number of lservnt processes once the installer runs.
            if (succeed)
            {
                // Do Install using command line parameter "-X install"
                Process p = new Process();
                try
                {  
                    // With UseShellExecute false the file is started directly and CreateNoWindow
                    // takes effect.
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.FileName = m_installRmsServer.rmsPath;
                    p.StartInfo.CreateNoWindow = true;
                    // Command-line argument passed to the new executable so that it installs
                    // itself as a service.
                    p.StartInfo.Arguments = "-X install";
                    p.Start();
                    // This only means the installer process was launched. Its exit code is not
                    // checked.
                    succeedRms = true;
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Could not install Sentinel RMS License Manager: " + ex1.Message, "Server Update");
                }

                // The old controllers are closed before the wait. The loop then spins until the
                // lservnt process count differs from m_rmsCount or the installer has ended.
                if (succeedRms)
                {
                    // Get rid of old handles to services
                    m_existingLmServer.scRMS.Close();
                    m_existingRmsServer.scRMS.Close();
                    // start service, first wait until we have a different number  of processes
                    // running. The LM service will be different name so discount that one.
                    do
                    {
                    }
                    while (rmsCount() == m_rmsCount && !p.HasExited);

                    // m_installRmsServer.scRMS is used by Start below, so this lookup must come
                    // first.
                    m_installRmsServer.FindRmsService(false);
                    // Fixed ten-second pause between the lookup and Start.
                    Thread.Sleep(10000);
                    try
                    {
                        m_installRmsServer.scRMS.Start();
                        // Also waits without a timeout; on success the form shows the new path and
                        // info.
                        m_installRmsServer.scRMS.WaitForStatus(ServiceControllerStatus.Running);
                        txtStatus.Text += "Sentinel RMS License Manager has been updated.\r\n";
                        txtPathRMS.Text = m_installRmsServer.rmsPath;
                        txtInfoRMS.Text = m_installRmsServer.InfoString();
                        // From here the next click closes the application instead of updating
                        // again.
                        btnUpdate.Text = "Exit";
                    }
                    catch (InvalidOperationException e1)
                    {
                        MessageBox.Show("Could not start Sentinel RMS License Manager", "Server Update");
                    }
                }

            }
            #endregion Progress and uninstall/install
        }
        public int rmsCount()
        {
            // GetProcessesByName takes the name without the .exe extension; every running lservnt
            // process is counted, whichever folder it was started from.
            return Process.GetProcessesByName("lservnt").Length;
        }
        /// <summary>
        /// Returns true when a service with this fixed name exists; creating the controller does
        /// not query the service, but reading Status does and throws InvalidOperationException when
        /// the service is missing.
        /// </summary>
        public bool otherCustomRms()
        {
            bool foundRms = false;
            ServiceController scRms =null;
            try
            {
                scRms = new ServiceController("Eagle Point LM");
                ServiceControllerStatus scRmsStatus = scRms.Status;
                foundRms = true;
            }
            catch (InvalidOperationException )
            {
                foundRms = false;
            }
            finally
            {
                if (scRms != null) scRms.Dispose();
            }
            return foundRms;
        }
        /// <summary>
        /// Decides what the Update button does before the window appears; the checks run in a fixed
        /// order, and later ones can overwrite status and text left by earlier ones.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.m_installRmsServer = new RmsServiceInfo();
            this.m_existingRmsServer = new RmsServiceInfo();
            this.m_existingDevRmsServer = new RmsServiceInfo();
            this.m_existingLmServer = new RmsServiceInfo();
            this.m_installRmsStatus = UpdateStatus.Unknown;
            // Get the directory of the executable to implicitly look for the new rms service
            String moduleDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // The package to install must sit in the same folder as this executable.
            m_installRmsServer.rmsPath = moduleDir + "\\lservnt.exe";
            m_installRmsServer.licensePath = moduleDir + "\\lservrc";
            // Here is the help file to fetch
            m_helpPath = moduleDir + "\\DALDEVANLicensing.chm";
            
            // Record how many current instances are running
            m_rmsCount = rmsCount();

            if (File.Exists(m_installRmsServer.rmsPath))
            {
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(m_installRmsServer.rmsPath);
                // The four file version parts form the install version that verInfoCompare checks
                // below.
                m_installRmsServer.versionInfo.SetInfo(myFileVersionInfo.FileMajorPart, myFileVersionInfo.FileMinorPart, myFileVersionInfo.FileBuildPart, myFileVersionInfo.FilePrivatePart);
            }
            else
            {
                // This is only used for update, no rms package present at all so exit
                this.btnUpdate.Text = "Exit";
                // The status text is replaced here, not appended.
                m_installRmsStatus = UpdateStatus.MissingExe;
                txtStatus.Text = "Could not find the the RMS service to install: \r\n";
                txtStatus.Text += "\t" + m_installRmsServer.rmsPath + "\r\n";
            }
            
            // First see if other third party RMS is installed
            // If so, the status becomes UpdateStatus.CustomConflict
            // and the other one is not disrupted.
            
            if (otherCustomRms())
            {
                btnUpdate.Text = "Exit";
                m_installRmsStatus = UpdateStatus.CustomConflict;
                // This assignment replaces any missing-exe text written above.
                this.txtStatus.Text = "Customized RMS service present so no update will occur.\r\n";
            }
            if (m_existingRmsServer.FindRmsService(true))
            {
                // See if the path is correct before we show
                txtPathRMS.Text = m_existingRmsServer.rmsPath;
                txtInfoRMS.Text = m_existingRmsServer.InfoString();
                // Version comparison is skipped in both blocking states, so the button keeps the
                // Exit text set above; the existing service's path and info are still shown.
                if ((m_installRmsStatus != UpdateStatus.MissingExe) && (m_installRmsStatus != UpdateStatus.CustomConflict))
                {
                    // Positive means the existing service is newer, zero equal and negative older,
                    // as the messages below read it.
                    int compareResult = VersionInfo.verInfoCompare(m_existingRmsServer.versionInfo, m_installRmsServer.versionInfo);
                    if (m_existingRmsServer.isCustomDALDEVAN)
                    {
                        // Existing DALDEVAN rms server
                        if (compareResult > 0)
                        {
                            btnUpdate.Text = "Exit";
                            // Status is set only when the service is stopped; a running service
                            // leaves it at Unknown.
                            if (m_existingRmsServer.scRMS.Status == ServiceControllerStatus.Stopped)
                            {
                                m_installRmsStatus = UpdateStatus.UpdatedAndStopped;
                            }
                            this.txtStatus.Text += "The existing DALDEVAN Sentinel RMS License Manager is newer than the one to be installed.\r\nNo server update is required.\r\n";
                        }
                        if (compareResult == 0)
                        {
                            btnUpdate.Text = "Exit";
                            if (m_existingRmsServer.scRMS.Status == ServiceControllerStatus.Stopped)
                            {
                                m_installRmsStatus = UpdateStatus.UpdatedAndStopped;
                            }
                            this.txtStatus.Text += "The existing DALDEVAN Sentinel RMS License Manager is up to date.\r\nNo server update is required.\r\n";
                        }
                        if (compareResult < 0)
                        {
                            btnUpdate.Enabled = true;
                            m_installRmsStatus = UpdateStatus.InProgress;
                            int testVer = VersionInfo.ToInteger(m_existingRmsServer.versionInfo);
                            // One specific version value gets a message saying the update is
                            // optional; the button behaves the same either way.
                            if (testVer == 85117)
                            {
                                this.txtStatus.Text += "Updated version of Sentinel RMS 8.5.3 is available, but ONLY required for 'DALDEVANFloor ES' or\r\ntnxCable. Click 'Update' to continue with the upgrade or click the X to close without upgrading.\r\n";
                            }
                            else
                            {
                                this.txtStatus.Text += "The existing DALDEVAN Sentinel RMS License Manager is older than the one to be installed.\r\nClick 'Update' button to update to this new version.\r\n";
                            }
                        }
                    }
                    else
                    {
                        // Existing non DALDEVAN Rms server. It's assumed that it has valid licenses
                        if (compareResult > 0)
                        {
                            // When isCustomDALDEVAN is false and the existing service is newer,
                            // the button is disabled rather than switched to Exit, so the form can
                            // only be closed from its title bar.
                            btnUpdate.Enabled = false;
                            m_installRmsStatus = UpdateStatus.InProgress;
                            this.txtStatus.Text += "The existing Sentinel RMS License Manager is newer than the DALDEVAN customized one to be installed.\r\nExisting licenses may be incompatible with the DALDEVAN version, so no update will be carried out on this machine.\r\n";
                        }
                        if (compareResult == 0)
                        {
                            // When isCustomDALDEVAN is false, an equal version is still offered
                            // for replacement.
                            btnUpdate.Enabled = true;
                            m_installRmsStatus = UpdateStatus.InProgress;
                            this.txtStatus.Text += "The existing Sentinel RMS License Manager version matches the DALDEVAN customized version.\r\nClick 'Update' button to update to the DALDEVAN version.\r\n";
                        }
                        if (compareResult < 0)
                        {
                            btnUpdate.Enabled = true;
                            m_installRmsStatus = UpdateStatus.InProgress;
                            this.txtStatus.Text += "The existing Sentinel RMS License Manager is older than the DALDEVAN customized one to be installed.\r\nClick 'Update' button to update to this newer DALDEVAN version.\r\n";
                        }
                    }
                }
            }
            else
            {
                // Nothing present like LM, RMS. 
                txtInfoRMS.Text = "Sentinel RMS License Manager was not found on computer";
            }
            // The LM lookup runs whatever the RMS outcome was and only fills the display; it does
            // not change the button or the status.
            if (m_existingLmServer.FindLmService())
            {
                // See if the path is correct before we show
                txtPathLM.Text = m_existingLmServer.rmsPath;
                txtInfoLM.Text = m_existingLmServer.InfoString();
            }
            else
            {
                // Nothing present like LM, RMS. 
                txtInfoLM.Text = "Sentinel LM was not found on computer";
            }
        }
 
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens one topic of the help file whose full path Form1_Load set.
            Help.ShowHelp(this, m_helpPath, HelpNavigator.Topic, "General Reference Topics/License Server Updater.htm");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and attaches the Load handler and the button Click handlers; the
        /// worker's handlers are attached in btnUpdate_Click instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPathRMS = new System.Windows.Forms.Label();
            this.lblInfoRMS = new System.Windows.Forms.Label();
            this.txtInfoRMS = new System.Windows.Forms.TextBox();
            this.txtPathRMS = new System.Windows.Forms.TextBox();
            this.grpSentinelLM = new System.Windows.Forms.GroupBox();
            this.lblPathLM = new System.Windows.Forms.Label();
            this.lblInfoLM = new System.Windows.Forms.Label();
            this.txtInfoLM = new System.Windows.Forms.TextBox();
            this.txtPathLM = new System.Windows.Forms.TextBox();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.grpSentinelLM.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblPathRMS);
            this.groupBox1.Controls.Add(this.lblInfoRMS);
            this.groupBox1.Controls.Add(this.txtInfoRMS);
            this.groupBox1.Controls.Add(this.txtPathRMS);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(458, 82);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "\"Sentinel RMS License Manager\" service";
            // 
            // lblPathRMS
            // 
            this.lblPathRMS.AutoSize = true;
            this.lblPathRMS.Location = new System.Drawing.Point(6, 22);
            this.lblPathRMS.Name = "lblPathRMS";
            this.lblPathRMS.Size = new System.Drawing.Size(32, 13);
            this.lblPathRMS.TabIndex = 3;
            this.lblPathRMS.Text = "Path:";
            // 
            // lblInfoRMS
            // 
            this.lblInfoRMS.AutoSize = true;
            this.lblInfoRMS.Location = new System.Drawing.Point(6, 56);
            this.lblInfoRMS.Name = "lblInfoRMS";
            this.lblInfoRMS.Size = new System.Drawing.Size(28, 13);
            this.lblInfoRMS.TabIndex = 2;
            this.lblInfoRMS.Text = "Info:";
            // 
            // txtInfoRMS
            // 
            this.txtInfoRMS.Location = new System.Drawing.Point(40, 53);
            this.txtInfoRMS.Name = "txtInfoRMS";
            this.txtInfoRMS.ReadOnly = true;
            this.txtInfoRMS.Size = new System.Drawing.Size(405, 20);
            this.txtInfoRMS.TabIndex = 1;
            // 
            // txtPathRMS
            // 
            this.txtPathRMS.Location = new System.Drawing.Point(40, 19);
            this.txtPathRMS.Name = "txtPathRMS";
            this.txtPathRMS.ReadOnly = true;
            this.txtPathRMS.Size = new System.Drawing.Size(405, 20);
            this.txtPathRMS.TabIndex = 0;
            // 
            // grpSentinelLM
            // 
            this.grpSentinelLM.Controls.Add(this.lblPathLM);
            this.grpSentinelLM.Controls.Add(this.lblInfoLM);
            this.grpSentinelLM.Controls.Add(this.txtInfoLM);
            this.grpSentinelLM.Controls.Add(this.txtPathLM);
            this.grpSentinelLM.Location = new System.Drawing.Point(12, 101);
            this.grpSentinelLM.Name = "grpSentinelLM";
            this.grpSentinelLM.Size = new System.Drawing.Size(458, 82);
            this.grpSentinelLM.TabIndex = 1;
            this.grpSentinelLM.TabStop = false;
            this.grpSentinelLM.Text = "\"Sentinel LM\" service";
            // 
            // lblPathLM
            // 
            this.lblPathLM.AutoSize = true;
            this.lblPathLM.Location = new System.Drawing.Point(7, 22);
            this.lblPathLM.Name = "lblPathLM";
            this.lblPathLM.Size = new System.Drawing.Size(32, 13);
            this.lblPathLM.TabIndex = 7;
            this.lblPathLM.Text = "Path:";
            // 
            // lblInfoLM
            // 
            this.lblInfoLM.AutoSize = true;
            this.lblInfoLM.Location = new System.Drawing.Point(7, 54);
            this.lblInfoLM.Name = "lblInfoLM";
            this.lblInfoLM.Size = new System.Drawing.Size(28, 13);
            this.lblInfoLM.TabIndex = 6;
            this.lblInfoLM.Text = "Info:";
            // 
            // txtInfoLM
            // 
            this.txtInfoLM.Location = new System.Drawing.Point(41, 51);
            this.txtInfoLM.Name = "txtInfoLM";
            this.txtInfoLM.ReadOnly = true;
            this.txtInfoLM.Size = new System.Drawing.Size(405, 20);
            this.txtInfoLM.TabIndex = 5;
            // 
            // txtPathLM
            // 
            this.txtPathLM.Location = new System.Drawing.Point(41, 19);
            this.txtPathLM.Name = "txtPathLM";
            this.txtPathLM.ReadOnly = true;
            this.txtPathLM.Size = new System.Drawing.Size(405, 20);
            this.txtPathLM.TabIndex = 4;
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(13, 217);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(457, 139);
            this.txtStatus.TabIndex = 2;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(396, 362);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(315, 363);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 201);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 13);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Status";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 397);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.grpSentinelLM);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form1";
            this.Text = "License Service Updater";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpSentinelLM.ResumeLayout(false);
            this.grpSentinelLM.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
