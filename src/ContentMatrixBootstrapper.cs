/*
 * Runs a setup launcher window that unpacks installers or guides embedded in the assembly to a
 * file and then runs or opens them. Each action button clears any old copy of its file and then
 * starts a worker that shares a single static BackgroundWorkerExt field. While that worker runs, a
 * modal progress dialog blocks the window. The worker writes the resource, then either launches it
 * or, for a save, stops after writing. Progress and completion handlers run on the UI thread and
 * reach the window through TheForm, where they re-enable buttons, refresh the installed-version
 * text and remove temporary files. Registry reads decide which buttons are enabled and which
 * images they show.
 */
namespace Setup
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Security.Principal;
    using System.Windows.Forms;

    using Microsoft.VisualBasic.Devices;
    using Microsoft.Win32;
    using System.Drawing.Drawing2D;

    public partial class ContentMatrixBootstrapper : Form
    {
        #region Variables and Properties
        /// <summary>
        /// Compared against the uninstall entries' DisplayVersion values to choose between the
        /// install and remove button images.
        /// </summary>
        private const string CurrentVersion = "8.7.0008";  // MAIN VERSION NUMBER
        /// <summary>
        /// Embedded resource names; each is also the file name used in the temp folder, and an
        /// ".exe" suffix is what routes a worker down the installer path.
        /// </summary>
        private const string ConsoleSetup = "Brabefen Content Matrix Console Web Setup.exe";
        private const string ServerSetup = "Brabefen Content Matrix SharePoint WSPs Web Setup.exe";
        private const string QuickInstallGuide = "Content-Matrix-Console-Quick-Start-Guide.pdf";
        private const string QuickInstallVideo = "Content Matrix Quick Install Video.wmv";

        /// <summary>
        /// Installed console versions below this one are shown under the older product label in the
        /// version text.
        /// </summary>
        private readonly static Version InstallerSplitVersion = new Version("6.2.1");
        /// <summary>
        /// Marker files in the temp folder. The bootstrapper one is created just before an
        /// installer is launched and deleted on completion, and the wizard one is read on
        /// completion for a follow-up command.
        /// </summary>
        private readonly static string BootstrapperNotification = Path.Combine(Path.GetTempPath(), "BootstrapperNotification");
        private readonly static string WizardNotification = Path.Combine(Path.GetTempPath(), "WizardNotification");

        /// <summary>
        /// The modal dialog shown while a worker runs; whichever progress or completion handler
        /// closes it first sets this to null.
        /// </summary>
        private ProgressForm _progressForm;
        /// <summary>
        /// Cache filled on first read of RegKeyString.
        /// </summary>
        private string _regKeyString;

        private readonly Color _mlLightBlue = Color.FromArgb(154, 184, 220);
        private readonly Color _mlDarkBlue = Color.FromArgb(90, 135, 198);
        /// <summary>
        /// Product of every factor passed to ScaleControl, used by Paint to widen the gradient band
        /// at high DPI.
        /// </summary>
        private SizeF _currentScaleFactor = new SizeF(1, 1);

        /// <summary>
        /// Static, so only the latest worker is reachable here; the handlers are static too and
        /// find the window through TheForm rather than through this.
        /// </summary>
        private static BackgroundWorkerExt _bw;

        /// <summary>
        /// Side window that shows an extracted help page; _fullInfoFilePath is the temp copy,
        /// deleted by HideInformation.
        /// </summary>
        private Information _info;
        private string _fullInfoFilePath;
        /// <summary>
        /// Carries the window, resource name and optional save target into the static worker
        /// handlers, since DoWork receives only the sender.
        /// </summary>
        private class BackgroundWorkerExt : BackgroundWorker
        {
            public ContentMatrixBootstrapper TheForm { get; set; }
            public string FileName { get; set; }
            public string FullFilePath { get; set; }
        }
        #endregion

        #region .NET Methods and Operations
        public ContentMatrixBootstrapper()
        {
            InitializeComponent();
        }

        private void buttonReadQuickInstallGuide_Click(object sender, EventArgs e)
        {
            HideInformation();
            if (Cleanup(QuickInstallGuide))
                SetupBackgroundWorker(QuickInstallGuide);
        }

        private void buttonWatchQuickInstallVideo_Click(object sender, EventArgs e)
        {
            HideInformation();
            if (Cleanup(QuickInstallVideo))
                SetupBackgroundWorker(QuickInstallVideo);
        }
        #endregion

        #region Extension Support
        /// <summary>
        /// Treats an extension as openable when its key under HKEY_CLASSES_ROOT exists and has a
        /// non-empty default value. A missing key or an empty default both give false.
        /// </summary>
        private bool SupportsFile(string extension)
        {
            bool supports = false;
            using (RegistryKey rki = Registry.ClassesRoot.OpenSubKey(extension))
            {
                if (rki != null)
                {
                    string value = (string)rki.GetValue(null, "");
                    if (!string.IsNullOrEmpty(value))
                        supports = true;
                }
            }
            return supports;
        }

        private bool SupportsPdf => SupportsFile(".pdf");
        private bool SupportsWmv => SupportsFile(".wmv");
        #endregion

        #region Operations
        /// <summary>
        /// Enabling is not symmetric. The guide and video buttons are turned on only when the
        /// extension has an association, and otherwise the matching save link is shown instead.
        /// Disabling turns off every button and install link but leaves the save links as they are.
        /// </summary>
        private void EnabledButtons(bool enabled)
        {
            if (enabled)
            {
                buttonQuit.Enabled = true;

                if (SupportsPdf)
                {
                    buttonReadQuickInstallGuide.Enabled = true;
                    buttonReadQuickInstallGuide.Image = Properties.Resources.ReadRight;
                    buttonReadQuickInstallGuide.BackColor = _mlDarkBlue;
                    linkLabelSaveDoc.Visible = false;
                }
                else
                {
                    buttonReadQuickInstallGuide.Enabled = false;
                    buttonReadQuickInstallGuide.Image = Properties.Resources.ReadRightDisabled;
                    buttonReadQuickInstallGuide.BackColor = _mlLightBlue;
                    linkLabelSaveDoc.Visible = true;
                }

                if (SupportsWmv)
                {
                    buttonWatchQuickInstallVideo.Enabled = true;
                    buttonWatchQuickInstallVideo.Image = Properties.Resources.WatchRight;
                    buttonWatchQuickInstallVideo.BackColor = _mlDarkBlue;
                    linkLabelSaveVideo.Visible = false;
                }
                else
                {
                    buttonWatchQuickInstallVideo.Enabled = false;
                    buttonWatchQuickInstallVideo.Image = Properties.Resources.WatchRightDisabled;
                    buttonWatchQuickInstallVideo.BackColor = _mlLightBlue;
                    linkLabelSaveVideo.Visible = true;
                }

                buttonInstallConsoles.Enabled = true;
                linkInstallConsoles.Enabled = true;
                buttonInstallServers.Enabled = true;
                linkInstallServers.Enabled = true;
            }
            else
            {
                buttonQuit.Enabled = false;
                buttonReadQuickInstallGuide.Enabled = false;
                buttonWatchQuickInstallVideo.Enabled = false;
                buttonInstallConsoles.Enabled = false;
                linkInstallConsoles.Enabled = false;
                buttonInstallServers.Enabled = false;
                linkInstallServers.Enabled = false;
            }
        }

        /// <summary>
        /// A 64-bit process (pointer size 8) reads under Wow6432Node, giving
        /// "SOFTWARE\Wow6432Node\Microsoft\"; a 32-bit process gets "SOFTWARE\Microsoft\".
        /// </summary>
        private string RegKeyString
        {
            get
            {
                if (_regKeyString == null)
                {
                    bool is64Bit = IntPtr.Size == 8;
                    _regKeyString = $"SOFTWARE\\{(is64Bit ? "Wow6432Node\\" : "")}Microsoft\\";
                }

                return _regKeyString;
            }
        }

        /// <summary>
        /// Sets the console and server button images from installed state and rebuilds the version
        /// label. It runs at load time and again after every worker finishes, so the text reflects
        /// an install or removal that has just happened.
        /// </summary>
        private void UpdateButtonText()
        {
            string consoleVersion = null;
            string serverVersion = null;
            
            // Without .NET 4.6 the console button is disabled with the "cannot" image, and
            // consoleVersion stays null, so no console line is added to the label.
            if (HasDotNet46)
            {
                string consoleRegKey = $@"{RegKeyString}Windows\CurrentVersion\Uninstall\{{673EE86D-354D-4836-9803-6A29CFDEF9AA}}";
                using (RegistryKey rki = Registry.LocalMachine.OpenSubKey(consoleRegKey))
                {
                    bool handled = false;
                    if (rki != null)
                    {
                        consoleVersion = (string)rki.GetValue("DisplayVersion", "");
                        // Only an exact string match with CurrentVersion switches to the remove
                        // image; any other installed version keeps the install image.
                        if (!string.IsNullOrEmpty(consoleVersion) && consoleVersion == CurrentVersion)
                        {
                            buttonInstallConsoles.Image = Properties.Resources.RemoveConsoles;
                            handled = true;
                        }
                    }
                    if (!handled)
                        buttonInstallConsoles.Image = Properties.Resources.InstallConsoles;
                }
            }
            else
            {
                buttonInstallConsoles.Enabled = false;
                buttonInstallConsoles.Image = Properties.Resources.CannotConsoles;
                buttonInstallConsoles.BackColor = _mlLightBlue;
            }

            {
                // The server button needs one of the two AssemblyFolders keys; the second name is
                // tried only when the first is absent.
                string spKeyPath = $@"{RegKeyString}.NETFramework\AssemblyFolders\SharePoint";

                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(spKeyPath);

                if (regKey == null)
                {
                    spKeyPath = $@"{RegKeyString}.NETFramework\AssemblyFolders\SharePoint16.0";
                    regKey = Registry.LocalMachine.OpenSubKey(spKeyPath);
                }

                if (regKey != null)
                {
                    string svrRegKey = $@"{RegKeyString}Windows\CurrentVersion\Uninstall\{{0446B305-5E5A-46C3-B9F0-80F21F82CCC0}}";
                    using (RegistryKey rki = Registry.LocalMachine.OpenSubKey(svrRegKey))
                    {
                        bool handled = false;
                        if (rki != null)
                        {
                            serverVersion = (string)rki.GetValue("DisplayVersion", "");
                            if (!string.IsNullOrEmpty(serverVersion) && serverVersion == CurrentVersion)
                            {
                                buttonInstallServers.Image = Properties.Resources.RemoveServer;
                                handled = true;
                            }
                        }
                        if (!handled)
                            buttonInstallServers.Image = Properties.Resources.InstallServer;
                    }
                    buttonInstallServers.BackColor = _mlDarkBlue;
                }
                else
                {
                    buttonInstallServers.Enabled = false;
                    buttonInstallServers.Image = Properties.Resources.CannotServer;
                    buttonInstallServers.BackColor = _mlLightBlue;
                }
                regKey?.Close();

                // Example: console "6.1.0" and server "8.7.0008" yield lines under the older
                // console label and the WSPs label. A console value that Version cannot parse is
                // traced and left out of the text, while the server line is still added.
                if (!string.IsNullOrEmpty(consoleVersion) || !string.IsNullOrEmpty(serverVersion))
                {
                    string text = "Currently installed:\n\n";
                    if (!string.IsNullOrEmpty(consoleVersion))
                    {
                        try
                        {
                            var version = new Version(consoleVersion);

                            if (version < InstallerSplitVersion)
                                text += $"Brabefen Content Matrix: {consoleVersion}\n\n";
                            else
                                text += $"Brabefen Content Matrix Console: {consoleVersion}\n\n";
                        }
                        catch
                        {
                            Trace.WriteLine("Invalid version parsing: {0}", consoleVersion);
                        }
                    }
                    if (!string.IsNullOrEmpty(serverVersion))
                        text += $"Brabefen Content Matrix SharePoint WSPs: {serverVersion}";

                    labelVersion.Text = text;
                }
                else
                    labelVersion.Text = "";
            }
        }

        /// <summary>
        /// Opening with FileShare.None fails while another process still holds the file. In that
        /// case the error is shown and false is returned, so the caller never starts a worker that
        /// would overwrite it. A missing file counts as success.
        /// </summary>
        private bool Cleanup(string installerFile)
        {
            try
            {
                // clean out temporary installer files
                string currentInstaller = Path.Combine(Path.GetTempPath(), installerFile);
                if (File.Exists(currentInstaller))
                {
                    FileStream fs = File.Open(currentInstaller, FileMode.Open, FileAccess.ReadWrite, FileShare.None);

                    // close the file
                    fs.Close();
                    fs.Dispose();

                    // purge the file
                    File.Delete(currentInstaller);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.StringError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;

        }
        #endregion

        #region Requirements
        /// <summary>
        /// True only when the current Windows identity is in the built-in Administrators role.
        /// </summary>
        private static bool IsElevated
        {
            get
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                return identity != null && new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Reads the Install DWORD under the v3.5 setup key; a missing key or any value other than
        /// 1 gives false.
        /// </summary>
        private static bool HasDotNet35
        {
            get
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5"))
                    if (key != null)
                    {
                        var installed = (int)key.GetValue("Install", 0);
                        if (installed == 1)
                            return true;
                    }

                return false;
            }
        }

        private bool HasDotNet46
        {
            get
            {
                using (var ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
                    if (ndpKey != null && ndpKey.GetValue("Release") != null)
                    {
                        //This code uses key(Release) >= 393295 just to detect 4.6 is installed

                        if ((int)ndpKey.GetValue("Release") >= 393295)
                            return true;
                    }
                return false;
            }
        }

        #endregion

        #region Internal Operations
        /// <summary>
        /// Checks elevation and .NET 3.5 first, each showing an error and calling Close, then sets
        /// button states and refreshes the version text.
        /// </summary>
        private void ContentMatrixBootstrapper_Load(object sender, EventArgs e)
        {
            if (!IsElevated)
            {
                MessageBox.Show(Properties.Resources.StringElevatedPermissions, Properties.Resources.StringError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }

            if (!HasDotNet35)
            {
                MessageBox.Show(Properties.Resources.StringNeedDotNet35, Properties.Resources.StringError,
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }


            EnabledButtons(true);
            UpdateButtonText();
        }

        #endregion

        #region Background thread
        /// <summary>
        /// Starts the worker before calling ShowDialog, because ShowDialog blocks this handler
        /// until the progress dialog is closed by ProgressChanged at 100 or by RunWorkerCompleted.
        /// Buttons are disabled first, so a second action cannot start while the dialog is up.
        /// </summary>
        private void SetupBackgroundWorker(string fileName, string fullFilePath = null)
        {
            _bw = new BackgroundWorkerExt
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true,
                TheForm = this,
                FileName = fileName,
                FullFilePath = fullFilePath
            };
            _bw.DoWork += bw_DoWork;
            _bw.ProgressChanged += bw_ProgressChanged;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            _bw.RunWorkerAsync("Do Install");
            EnabledButtons(false);
            _progressForm = new ProgressForm();
            _progressForm.ShowDialog();
        }

        /// <summary>
        /// Copies the embedded resource "Setup.Setups."+FileName to FullFilePath, or to the temp
        /// folder when that is null. A save stops once the file is written. Otherwise the file is
        /// launched, and any exception raised here reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private static void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            const string resourceFolder = @"Setup.Setups.";
            int progress = 1;

            var worker = (BackgroundWorkerExt)sender;

            _bw.ReportProgress(progress);

            // pull the installation EXE out of the resource and write it out into the TEMP directory
            string fullInstallerPath = worker.FullFilePath ?? Path.Combine(Path.GetTempPath(), worker.FileName);

            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            var installerStream = currentAssembly.GetManifestResourceStream(resourceFolder + worker.FileName);
            if (installerStream != null)
            {
                using (BinaryReader br = new BinaryReader(installerStream))
                using (FileStream fs = new FileStream(fullInstallerPath, FileMode.Create))
                using (BinaryWriter writer = new BinaryWriter(fs))
                    writer.Write(br.ReadBytes((int)installerStream.Length));
                installerStream.Close();
            }
            else
                throw new FileNotFoundException($"{Properties.Resources.StringFailedInstallerExtraction} ({worker.FileName}).");

            // A save jumps straight to 100, which closes the progress dialog. An extraction
            // reports 50, and the launch wait below then counts upward from there.
            progress = worker.FullFilePath == null ? 50 : 100;
            _bw.ReportProgress(progress);

            // verify existence
            if (!File.Exists(fullInstallerPath))
                throw new MissingManifestResourceException($"{Properties.Resources.StringMissingSetupFiles} ({fullInstallerPath}).");

            if (worker.FullFilePath != null)
                return;

            // determine default or override
            bool bootstrapper;
            var process = new Process();
            // Executables are run directly with redirected streams so their standard output can be
            // returned as the result. Any other file goes through the shell and opens in the
            // application associated with its extension.
            if (worker.FileName.EndsWith(".exe"))
            {
                bootstrapper = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = fullInstallerPath;
                // write the "heard" file
                using (var _ = File.Create(BootstrapperNotification))
                { }
            }
            else
            {
                bootstrapper = false;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardError = false;
                process.StartInfo.RedirectStandardOutput = false;
                process.StartInfo.RedirectStandardInput = false;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = fullInstallerPath;
            }

            // launch installation (and wait for it to complete)
            process.Start();
            // Polls every 100 ms until the launched process has a main window or has exited.
            // Progress grows by one per poll from 51 and is reported only while below 100, so it
            // stalls at 99 after about 49 polls (roughly 4.9 s).
            if (bootstrapper)
            {
                var procId = process.Id;
                var waiting = true;
                while (waiting)
                {
                    Process[] procs = Process.GetProcesses();
                    var procStart = procs.Where(p => p.MainWindowHandle != IntPtr.Zero && p.Id == procId);

                    if (procStart.Count() == 1 || process.HasExited)
                        waiting = false;
                    progress++;
                    System.Threading.Thread.Sleep(100);
                    if (progress < 100)
                        _bw.ReportProgress(progress);
                }
            }

            // wrap it up
            _bw.ReportProgress(100);
            // ReadToEnd returns only once the installer closes its output stream, so this step can
            // wait for the whole install; shell-launched files produce an empty result.
            var output = bootstrapper ? process.StandardOutput.ReadToEnd().Trim() : "";
            process.Dispose();
            e.Result = output;
        }

        /// <summary>
        /// Runs on the UI thread. It restores the buttons and version text, and for installers it
        /// also handles the marker files and any follow-up launcher, brings the window back to the
        /// front and removes the temp installer.
        /// </summary>
        private static void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var worker = (BackgroundWorkerExt)sender;
            var form = worker.TheForm;
            
            form.EnabledButtons(true);
            form.UpdateButtonText();
            if (worker.FileName.EndsWith(".exe"))
            {
                if (File.Exists(BootstrapperNotification))
                    File.Delete(BootstrapperNotification);
                // Only the server installer's completion looks at the wizard file, and the file is
                // deleted as soon as it has been read.
                if (worker.FileName == ServerSetup && File.Exists(WizardNotification))
                {
                    // EXPECTED TO BE A LAUNCHER FILE THAT WILL LAUNCH AS A SIBLING TO THE BOOTSTRAPPER
                    string command = File.ReadAllText(WizardNotification, System.Text.Encoding.ASCII);
                    File.Delete(WizardNotification);
                    var path = Path.GetDirectoryName(command);

                    // any user may write the temp file: run only a launcher under Program Files, where only administrators write
                    string programFiles;
                    using (RegistryKey rki = Registry.LocalMachine.OpenSubKey($@"{form.RegKeyString}Windows\CurrentVersion"))
                        programFiles = (string)rki?.GetValue("ProgramFilesDir");

                    // The trailing separator stops prefix matches on sibling folders: with
                    // "C:\Program Files", the check uses "C:\Program Files\", so a path under
                    // "C:\Program Files (x86)\" does not pass.
                    if (!string.IsNullOrEmpty(command) && File.Exists(command) && path != null && !string.IsNullOrEmpty(programFiles)
                        && Path.GetFullPath(command).StartsWith(programFiles.TrimEnd('\\', '/') + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        var proc = new Process();

                        proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        proc.StartInfo.UseShellExecute = false;
                        proc.StartInfo.FileName = command;
                        proc.StartInfo.WorkingDirectory = path;
                        proc.Start();
                        // The window stays hidden until the launcher exits, because the Show below
                        // runs only after this wait.
                        proc.WaitForExit(); 
                        proc.Dispose();
                    }
                }
                // ProgressChanged hid the window at 100. Minimizing and then restoring it before
                // Activate brings it back in front of the installer's windows.
                form.Show();
                form.WindowState = FormWindowState.Minimized;
                form.WindowState = FormWindowState.Normal;
                form.Activate();
                // Short pause before Cleanup tries an exclusive open of the temp installer; if
                // that still fails, Cleanup shows its error message.
                System.Threading.Thread.Sleep(500);
                form.Cleanup(worker.FileName);
            }

            // Closes the progress dialog if ProgressChanged has not already done so, which lets
            // the ShowDialog call in SetupBackgroundWorker return.
            if (form._progressForm != null)
            {
                form._progressForm.DialogResult = DialogResult.OK;
                form._progressForm.Close();
                form._progressForm = null;
            }

            if (e.Cancelled)
                Trace.WriteLine("You canceled!");
            else if (e.Error != null)
            {
                MessageBox.Show($"{Properties.Resources.StringWorkerException} {e.Error.Message}", Properties.Resources.StringError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Trace.WriteLine($"Error: {e.Error.Message}");
            }
            else
                Trace.WriteLine($"Complete: {e.Result}");
        }

        /// <summary>
        /// At 100 it hides the window for executables and closes the progress dialog. That is the
        /// point where a save finishes, and where a launch ends once the installer's output has
        /// been read.
        /// </summary>
        private static void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var worker = (BackgroundWorkerExt)sender;
            var form = worker.TheForm;

            form._progressForm.SetPercent(e.ProgressPercentage);
            if (e.ProgressPercentage == 100)
            {
                if (worker.FileName.EndsWith(".exe"))
                    form.Hide();
                if (form._progressForm != null)
                {
                    form._progressForm.DialogResult = DialogResult.OK;
                    form._progressForm.Close();
                    form._progressForm = null;
                }
            }
        }
        #endregion

        #region Form Operations

        private void buttonInstallConsoles_Click(object sender, EventArgs e)
        {
            HideInformation();
            if (Cleanup(ConsoleSetup))
                SetupBackgroundWorker(ConsoleSetup);
        }

        /// <summary>
        /// If the window is already open for the same resource, it is only brought to the front.
        /// Otherwise any current one is torn down, the page is extracted to the temp folder and a
        /// new window is opened as an owned form beside this one.
        /// </summary>
        private void DisplayInformation(string resource)
        {
            if (this._info != null && this._info.Visible && _fullInfoFilePath.Contains(resource))
                this._info.Activate();
            else
            {
                this.HideInformation();

                _info = new Information();

                //----------------------------------------------------------------//
                // Position Adjustments
                //----------------------------------------------------------------//
                int screenWidth = Screen.GetBounds(this).Width;

                // Place the Form offsite to the left if space allows (TOP)
                if (DesktopBounds.X >= 0 && DesktopBounds.X + this.Size.Width + _info.Size.Width > screenWidth)
                {
                    int offsite = screenWidth - _info.Size.Width - this.Size.Width;
                    if (offsite < 0)
                        _info.StartPosition = FormStartPosition.CenterScreen;
                    else
                        this.Location = new Point(offsite, this.DesktopBounds.Y);
                }

                // Display Form to the right (BOTTOM)...joins top and bottom like puzzle pieces
                _info.DesktopLocation = new Point(DesktopBounds.X + Size.Width, DesktopBounds.Top);
                //----------------------------------------------------------------//

                //----------------------------------------------------------------//
                _fullInfoFilePath = Path.Combine(Path.GetTempPath(), resource);
                Assembly currentAssembly = Assembly.GetExecutingAssembly();

                const string resourceFolder = @"Setup.Setups.";
                var installerStream = currentAssembly.GetManifestResourceStream($"{resourceFolder}{resource}");
                if (installerStream != null)
                {
                    using (BinaryReader br = new BinaryReader(installerStream))
                    using (FileStream fs = new FileStream(_fullInfoFilePath, FileMode.Create))
                    using (BinaryWriter writer = new BinaryWriter(fs))
                        writer.Write(br.ReadBytes((int)installerStream.Length));
                    installerStream.Close();
                }
                // verify existence
                if (!File.Exists(_fullInfoFilePath))
                    throw new MissingManifestResourceException($"{Properties.Resources.StringMissingSetupFiles} ({_fullInfoFilePath}).");

                //----------------------------------------------------------------//

                var uri = $"file://{_fullInfoFilePath}";
                _info.SetUrl(uri);
                AddOwnedForm(_info);
                _info.Show(this);
            }
        }

        /// <summary>
        /// Disposes the info window and deletes its temp page. Every action button calls this
        /// first, so only one extracted page exists at a time.
        /// </summary>
        public void HideInformation()
        {
            if (_info != null)
            {
                RemoveOwnedForm(_info);
                _info.Dispose();
                _info = null;

                // clean up old file
                if (!string.IsNullOrEmpty(_fullInfoFilePath) && File.Exists(_fullInfoFilePath))
                    File.Delete(_fullInfoFilePath);
            }
        }

        private void linkInstallConsoles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DisplayInformation("Content Matrix Install Console.htm");
        }

        private void buttonInstallServers_Click(object sender, EventArgs e)
        {
            HideInformation();
            if (Cleanup(ServerSetup))
                SetupBackgroundWorker(ServerSetup);
        }

        private void linkInstallServers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DisplayInformation("Content Matrix Install Server.htm");
        }

        /// <summary>
        /// Fills a vertical band on the left that is 160 pixels at 100% scaling. At 1.5 scaling it
        /// becomes 240 pixels, fading from dark blue at the top to light blue at the bottom (90
        /// degrees).
        /// </summary>
        private void ContentMatrixBootstrapper_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r1 = new Rectangle(0, 0, (int)(160 * _currentScaleFactor.Width), this.Height - 1);
            using (LinearGradientBrush myLGB1 = new LinearGradientBrush(r1, _mlDarkBlue, _mlLightBlue, 90F))
                e.Graphics.FillRectangle(myLGB1, r1);
        }
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Multiplies rather than replaces, since scaling can be applied more than once.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            _currentScaleFactor = new SizeF(_currentScaleFactor.Width * factor.Width, _currentScaleFactor.Height * factor.Height);
        }
        #endregion

        #region Save Operations
        /// <summary>
        /// These links are visible only when no application handles the file type. They write the
        /// embedded file to a user-chosen path through the worker's save branch without opening it.
        /// </summary>
        private void linkLabelSaveDoc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = GetSaveFileFullPath(QuickInstallGuide);
            if (!string.IsNullOrEmpty(path))
            {
                HideInformation();
                if (Cleanup(QuickInstallGuide))
                    SetupBackgroundWorker(QuickInstallGuide, path);
            }
        }

        private void linkLabelSaveVideo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = GetSaveFileFullPath(QuickInstallVideo);
            if (!string.IsNullOrEmpty(path))
            {

                HideInformation();
                if (Cleanup(QuickInstallVideo))
                    SetupBackgroundWorker(QuickInstallVideo, path);
            }
        }

        /// <summary>
        /// Starts the dialog in a "Downloads" folder beside the Personal folder, e.g.
        /// C:\Users\someone\Documents gives C:\Users\someone\Downloads. Returns null when that
        /// folder has no parent or the dialog is cancelled, and the callers then do nothing.
        /// </summary>
        private static string GetSaveFileFullPath(string fileName)
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var parent = new DirectoryInfo(path);

            if (parent.Parent != null)
            {
                string dld = Path.Combine(parent.Parent.FullName, "Downloads");

                var fd = new SaveFileDialog
                {
                    InitialDirectory = dld,
                    Filter = @"All files (*.*)|*.*",
                    FilterIndex = 1,
                    FileName = fileName
                };

                if (fd.ShowDialog() == DialogResult.OK)
                    return fd.FileName;
            }

            return null;
        }
        #endregion
    }
}
