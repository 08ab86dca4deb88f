/*
 * Drives the bootstrapper form through its startup checks, installs, guide and information pages,
 * on a Mono registry folder copied afresh for each test. WithForm queues each test to one shared
 * UI thread, shows the form, and answers modal dialogs once each from a timer. Click presses a
 * control, then pumps messages until the form's static background worker is idle, so assertions
 * see finished work. Tests run serially because they share that registry folder, the temp
 * directory and the static worker.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Setup.Tests
{
    // Drives the bootstrapper as Program.Main starts it, on a fresh copy of the stand-in registry
    // (stubs/registry) for each test; the test answers the dialogs that the jobs open.
    public class BootstrapperTests
    {
        /// <summary>
        /// Uninstall keys under Wow6432Node, where the setup program writes from a 64-bit process;
        /// the GUIDs are the console and server keys it picks by its file name.
        /// </summary>
        private const string Uninstall = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string ConsoleKey = Uninstall + "{673EE86D-354D-4836-9803-6A29CFDEF9AA}";
        private const string ServerKey = Uninstall + "{0446B305-5E5A-46C3-B9F0-80F21F82CCC0}";
        /// <summary>
        /// Extracted setups, the guide, the HTML pages and the notification files are all looked
        /// for here.
        /// </summary>
        private static readonly string Temp = Path.GetTempPath();
        private static readonly string RegistryRoot = Path.Combine(Temp, "Setup.Tests.registry");

        static BootstrapperTests()
        {
            // Mono keeps its emulated registry as files under this folder, so every Registry call
            // in the tests resolves into the fresh copy.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryRoot);
        }

        public BootstrapperTests()
        {
            // xUnit builds a new instance per test, so this runs before each; deleting the old
            // copy keeps keys a previous test wrote from carrying over.
            if (Directory.Exists(RegistryRoot))
                Directory.Delete(RegistryRoot, true);
            FileSystem.CopyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"), RegistryRoot);
        }

        [Fact]
        public void StartOnTheStandInHostOffersBothInstallsAndTheSaveLinks()
        {
            WithForm(form =>
            {
                Assert.True(Get<Button>(form, "buttonInstallConsoles").Enabled);
                Assert.True(Get<Button>(form, "buttonInstallServers").Enabled);
                Assert.False(Get<Button>(form, "buttonReadQuickInstallGuide").Enabled);
                // Save links show here; once ReadTheGuideExtractsItForTheViewer registers a .pdf
                // class, the doc link hides.
                Assert.True(Get<LinkLabel>(form, "linkLabelSaveDoc").Visible);
                Assert.True(Get<LinkLabel>(form, "linkLabelSaveVideo").Visible);
                Assert.Equal("", Get<Label>(form, "labelVersion").Text);
            });
        }

        /// <summary>
        /// 8.6.0001 is listed under the Console name while 6.1 gets the name without it; the server
        /// line follows after a blank line.
        /// </summary>
        [Theory]
        [InlineData("8.6.0001", "Brabefen Content Matrix Console: 8.6.0001")]
        [InlineData("6.1", "Brabefen Content Matrix: 6.1")]
        public void StartShowsWhatIsInstalled(string consoleVersion, string consoleLine)
        {
            SetValue(Registry.LocalMachine, ConsoleKey, "DisplayVersion", consoleVersion);
            SetValue(Registry.LocalMachine, ServerKey, "DisplayVersion", "8.7.0008");
            WithForm(form => Assert.Equal($"Currently installed:\n\n{consoleLine}\n\nBrabefen Content Matrix SharePoint WSPs: 8.7.0008",
                                          Get<Label>(form, "labelVersion").Text));
        }

        [Fact]
        public void StartWithoutDotNet46OrSharePointCannotInstall()
        {
            // Deleting both the .NET 4 setup key and the 32-bit .NETFramework key leaves neither
            // install button enabled.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4");
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\Microsoft\.NETFramework");
            WithForm(form =>
            {
                Assert.False(Get<Button>(form, "buttonInstallConsoles").Enabled);
                Assert.False(Get<Button>(form, "buttonInstallServers").Enabled);
            });
        }

        [Fact]
        public void StartWithoutDotNet35ShowsTheErrorAndCloses()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");
            // seen collects each answered dialog's title, so the assertion demands exactly one
            // dialog, titled Error.
            var seen = new List<string>();
            WithForm(form => Assert.False(form.Visible), dialog => { seen.Add(dialog.Text); dialog.Close(); });
            Assert.Equal(new[] { "Error" }, seen);
        }

        [Fact]
        public void QuitClosesTheForm()
        {
            WithForm(form =>
            {
                Click(Get<Button>(form, "buttonQuit"));
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void InstallThenRemoveTheConsole()
        {
            WithForm(form =>
            {
                // The setup finds no key and writes 8.7.0008; afterwards the extracted exe and
                // notification file are gone from Temp.
                Click(Get<Button>(form, "buttonInstallConsoles"));
                Assert.True(form.Visible);
                Assert.Contains("Brabefen Content Matrix Console: 8.7.0008", Get<Label>(form, "labelVersion").Text);
                Assert.False(File.Exists(Path.Combine(Temp, "Brabefen Content Matrix Console Web Setup.exe")));
                Assert.False(File.Exists(Path.Combine(Temp, "BootstrapperNotification")));

                // Now the setup finds its own version and deletes the key, so the label empties.
                Click(Get<Button>(form, "buttonInstallConsoles"));
                Assert.Equal("", Get<Label>(form, "labelVersion").Text);
            });
        }

        [Fact]
        public void InstallTheServerRunsTheLauncherThatTheSetupNamedOnlyUnderProgramFiles()
        {
            string programFiles = Path.Combine(Temp, "Setup.Tests.ProgramFiles");
            Directory.CreateDirectory(programFiles);
            // Points the 32-bit ProgramFilesDir at a temp folder so a launcher can sit inside it.
            SetValue(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion", "ProgramFilesDir", programFiles);
            // Writes an executable shell script that touches <path>.ran; deleting an old marker
            // first stops a past run from passing the assertions.
            string Launcher(string folder)
            {
                string launcher = Path.Combine(folder, "Setup.Tests.launcher.sh");
                File.Delete(launcher + ".ran");
                File.WriteAllText(launcher, $"#!/bin/sh\ntouch '{launcher}.ran'\n");
                Process.Start("chmod", $"+x \"{launcher}\"").WaitForExit();
                return launcher;
            }
            string installed = Launcher(programFiles), elsewhere = Launcher(Temp);

            WithForm(form =>
            {
                // The notification file holds a launcher path; one outside Program Files is left
                // unrun.
                File.WriteAllText(Path.Combine(Temp, "WizardNotification"), elsewhere);
                Click(Get<Button>(form, "buttonInstallServers"));
                Assert.Contains("Brabefen Content Matrix SharePoint WSPs: 8.7.0008", Get<Label>(form, "labelVersion").Text);
                Assert.False(File.Exists(elsewhere + ".ran"));

                // A path under Program Files is run, leaving its marker.
                File.WriteAllText(Path.Combine(Temp, "WizardNotification"), installed);
                Click(Get<Button>(form, "buttonInstallServers"));
                Assert.True(File.Exists(installed + ".ran"));
            });
            Assert.False(File.Exists(Path.Combine(Temp, "WizardNotification")));
        }

        [Fact]
        public void SaveTheGuideWritesItWhereAskedAndCancelWritesNothing()
        {
            string saved = Path.Combine(Temp, "Setup.Tests.guide.pdf");
            string cancelled = Path.Combine(Temp, "Setup.Tests.cancelled.pdf");
            // Removed first so only this run's write can satisfy the byte comparison.
            File.Delete(saved);
            // The dialog handler reads answer, so changing it between clicks steers the next save
            // dialog.
            string answer = saved;
            WithForm(form =>
            {
                Click(Get<LinkLabel>(form, "linkLabelSaveDoc"));
                answer = cancelled;
                Click(Get<LinkLabel>(form, "linkLabelSaveDoc"));
            }, dialog =>
            {
                // The file-name field is the dialog's one drop-down combo box; the saved path is
                // accepted, the other cancelled.
                dialog.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = answer;
                ((Button)(answer == saved ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
            });
            Assert.Equal(Embedded("Content-Matrix-Console-Quick-Start-Guide.pdf"), File.ReadAllBytes(saved));
            Assert.False(File.Exists(cancelled));
        }

        [Fact]
        public void ReadTheGuideExtractsItForTheViewer()
        {
            // Registering a .pdf class hides the save link and lets the read button extract the
            // guide into Temp under its resource name.
            SetValue(Registry.ClassesRoot, ".pdf", "", "AcroExch.Document");
            string extracted = Path.Combine(Temp, "Content-Matrix-Console-Quick-Start-Guide.pdf");
            File.Delete(extracted);
            WithForm(form =>
            {
                Assert.False(Get<LinkLabel>(form, "linkLabelSaveDoc").Visible);
                Click(Get<Button>(form, "buttonReadQuickInstallGuide"));
            }, dialog => dialog.Close());
            Assert.Equal(Embedded("Content-Matrix-Console-Quick-Start-Guide.pdf"), File.ReadAllBytes(extracted));
        }

        [Fact]
        public void InstallInformationShowsBesideTheFormUntilAButtonCloses()
        {
            string consolePage = Path.Combine(Temp, "Content Matrix Install Console.htm");
            string serverPage = Path.Combine(Temp, "Content Matrix Install Server.htm");
            WithForm(form =>
            {
                // Opens one owned Information form whose left edge meets the form's right edge,
                // and writes the console page to Temp.
                Click(Get<LinkLabel>(form, "linkInstallConsoles"));
                Form info = form.OwnedForms.OfType<Information>().Single();
                Assert.Equal(form.DesktopBounds.Right, info.DesktopBounds.Left);
                Assert.Equal(Embedded("Content Matrix Install Console.htm"), File.ReadAllBytes(consolePage));

                // Switching topics disposes the open window, opens a new one and deletes the
                // previous page.
                Click(Get<LinkLabel>(form, "linkInstallServers"));
                Assert.True(info.IsDisposed);
                info = form.OwnedForms.OfType<Information>().Single();
                Assert.Equal(Embedded("Content Matrix Install Server.htm"), File.ReadAllBytes(serverPage));
                Assert.False(File.Exists(consolePage));

                // Clicking the topic already shown keeps the same window.
                Click(Get<LinkLabel>(form, "linkInstallServers"));
                Assert.Same(info, form.OwnedForms.OfType<Information>().Single());

                // An install button closes the information window and deletes its page.
                Click(Get<Button>(form, "buttonInstallConsoles"));
                Assert.True(info.IsDisposed);
                Assert.Empty(form.OwnedForms);
                Assert.False(File.Exists(serverPage));
            });
        }

        // Mono's WinForms hands a background worker's events to the first thread that made a form,
        // so every test runs its form on this one thread.
        private static readonly BlockingCollection<Action> UiThread = StartUiThread();

        /// <summary>
        /// Jobs run in queue order on one STA thread for the whole run; IsBackground lets the
        /// process exit while it waits for more.
        /// </summary>
        private static BlockingCollection<Action> StartUiThread()
        {
            var jobs = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                foreach (Action job in jobs.GetConsumingEnumerable())
                    job();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return jobs;
        }

        // Runs the job on the UI thread, with the form shown and its Load done. A timer hands each
        // dialog but the progress bar to answer, once, while the dialog waits.
        private static void WithForm(Action<ContentMatrixBootstrapper> job, Action<Form> answer = null)
        {
            // Assertions fail on the UI thread, so the exception is kept and rethrown below on the
            // test thread with its original stack.
            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                UiThread.Add(() =>
                {
                    try
                    {
                        // A dialog stays in OpenForms across ticks until closed; this set keeps
                        // each from being answered twice.
                        var answered = new HashSet<Form>();
                        using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                        using (var form = new ContentMatrixBootstrapper())
                        {
                            // Ticks fire inside a modal dialog's message loop on this thread,
                            // which is how dialogs opened during job get answered.
                            timer.Tick += (s, e) =>
                            {
                                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is ProgressForm)).ToList())
                                    if (answered.Add(dialog))
                                        (answer ?? (d => d.Close()))(dialog);
                            };
                            timer.Start();
                            form.Show();
                            job(form);
                        }
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    finally
                    {
                        // Set in finally so the test thread is released even when the job throws.
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        // Clicks as a user does, then waits until the work that the click started has finished.
        private static void Click(Control control)
        {
            // LinkLabel has no public click, so its protected OnLinkClicked is invoked with the
            // first link, raising LinkClicked.
            if (control is LinkLabel link)
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            else
                ((Button)control).PerformClick();

            // _bw is static, shared by all forms; while it is null no wait happens.
            var worker = (BackgroundWorker)typeof(ContentMatrixBootstrapper).GetField("_bw", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var deadline = DateTime.Now.AddMinutes(1);
            while (worker != null && worker.IsBusy)
            {
                Assert.True(DateTime.Now < deadline, "the job did not finish");
                // DoEvents lets events the worker posts back to this thread run; the deadline
                // fails a job still busy after a minute.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static void SetValue(RegistryKey root, string key, string name, string value)
        {
            // CreateSubKey opens the key or creates each missing level, so values can go on keys
            // the copied registry lacks.
            using (RegistryKey rki = root.CreateSubKey(key))
                rki.SetValue(name, value);
        }

        /// <summary>
        /// A wrong field name makes GetField return null and the call throw NullReferenceException.
        /// </summary>
        private static T Get<T>(ContentMatrixBootstrapper form, string name) =>
            (T)typeof(ContentMatrixBootstrapper).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        private static byte[] Embedded(string name)
        {
            // An unknown resource name yields a null stream, and CopyTo then throws.
            using (var stream = typeof(ContentMatrixBootstrapper).Assembly.GetManifestResourceStream("Setup.Setups." + name))
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
