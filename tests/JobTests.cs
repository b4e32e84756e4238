/*
 * Drives the program end to end through Program.Main, one scenario per test: starting with old
 * servers installed, updating running services, retrying an update whose first install failed,
 * exiting beside a service of another name, and the help file. Each test gets its own Machine,
 * whose registry holds only the services the test registers, and starts the program on Machine's
 * shared program thread. Every test closes the form in its finally block. Programs run one after
 * another on that thread, so a form left open would hold up the next test's start.
 */
using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using Xunit;

namespace ServerUpdate.Tests
{
    /// <summary>
    /// The program's jobs, through Program.Main: start, update, exit and help.
    /// </summary>
    public class JobTests : IDisposable
    {
        readonly Machine machine = new Machine();

        public void Dispose()
        {
            machine.Dispose();
        }

        [Fact]
        public void StartReportsAnInstalledServerOlderThanTheBundledOne()
        {
            // Only the RMS copy gets an lservrc beside it, so the two Info boxes differ only in
            // their licence wording.
            string rms = machine.Install("RmsOld", "Sentinel RMS License Manager", Machine.OldServer, "rms license\n");
            string lm = machine.Install("LmOld", "Sentinel LM", Machine.OldServer, null);
            ManualResetEvent ended;
            Form1 form = Machine.StartProgram(out ended);
            try
            {
                Assert.Equal(rms, Machine.Text(form, "txtPathRMS"));
                Assert.Equal("Version 8.5.1.0, service Stopped, license file found", Machine.Text(form, "txtInfoRMS"));
                Assert.Equal(lm, Machine.Text(form, "txtPathLM"));
                Assert.Equal("Version 8.5.1.0, service Stopped, no license file", Machine.Text(form, "txtInfoLM"));
                Assert.Contains("is older than the one to be installed", Machine.Text(form, "txtStatus"));
                Assert.Equal("Update", Machine.Text(form, "btnUpdate"));
            }
            finally
            {
                Machine.Close(form, ended);
            }
        }

        [Fact]
        public void UpdateReplacesTheRunningServicesWithTheBundledServer()
        {
            machine.Install("RmsOld", "Sentinel RMS License Manager", Machine.OldServer, "rms license\n");
            machine.Install("LmOld", "Sentinel LM", Machine.OldServer, "lm license\n");
            // Start runs each copy from its ImagePath and records its process id, so the update
            // finds both services running.
            new ServiceController("RmsOld").Start();
            new ServiceController("LmOld").Start();
            ManualResetEvent ended;
            Form1 form = Machine.StartProgram(out ended);
            try
            {
                // Click waits up to three minutes for the click handler to finish on the form's
                // thread.
                Machine.Click(form, "btnUpdate", TimeSpan.FromMinutes(3));

                Assert.Equal("Exit", Machine.Text(form, "btnUpdate"));
                string status = Machine.Text(form, "txtStatus");
                Assert.Contains("Sentinel LM service stopped", status);
                Assert.Contains("Sentinel RMS License Manager service stopped", status);
                Assert.False(Machine.IsInstalled("RmsOld"));
                Assert.False(Machine.IsInstalled("LmOld"));
                ServiceController rms = new ServiceController("Sentinel RMS License Manager");
                Assert.Equal(ServiceControllerStatus.Running, rms.Status);
                // The bundled lservrc starts absent, because Machine's constructor deletes it. The
                // expected text is LM's licence followed by RMS's.
                Assert.Equal("lm license\nrms license\n", File.ReadAllText(Machine.BundledLicense));
                // Backslashes are turned into slashes, so a path shown with either separator still
                // matches Path.Combine's result.
                Assert.Equal(Path.Combine(Machine.BinDir, "lservnt.exe"), Machine.Text(form, "txtPathRMS").Replace('\\', '/'));
                Assert.Equal("Version 8.5.3.0, service Running, license file found", Machine.Text(form, "txtInfoRMS"));
            }
            finally
            {
                Machine.Close(form, ended);
            }
        }

        [Fact]
        public void UpdateClickedAgainAfterAFailedInstallInstallsTheBundledServer()
        {
            machine.Install("RmsOld", "Sentinel RMS License Manager", Machine.OldServer, "rms license\n");
            new ServiceController("RmsOld").Start();
            ManualResetEvent ended;
            Form1 form = Machine.StartProgram(out ended);
            string bundled = Path.Combine(Machine.BinDir, "lservnt.exe");
            try
            {
                // With the bundled server moved away the install fails, and ClickThroughMessages
                // closes each message box that the failing click shows.
                File.Move(bundled, bundled + ".away");
                try
                {
                    Machine.ClickThroughMessages(form, "btnUpdate", TimeSpan.FromMinutes(3));
                }
                finally
                {
                    // The file is moved back in finally, so even a timed-out click leaves the
                    // bundled server in place for the second click and for later tests.
                    File.Move(bundled + ".away", bundled);
                }
                Assert.Equal("Update", Machine.Text(form, "btnUpdate"));
                // The first click has already removed the old service, so the second click has no
                // old service to stop and only installs.
                Assert.False(Machine.IsInstalled("RmsOld"));

                Machine.ClickThroughMessages(form, "btnUpdate", TimeSpan.FromMinutes(3));

                Assert.Equal("Exit", Machine.Text(form, "btnUpdate"));
                Assert.Equal(ServiceControllerStatus.Running, new ServiceController("Sentinel RMS License Manager").Status);
                // The file holds only RMS's licence, because no LM service was registered in this
                // test.
                Assert.Equal("rms license\n", File.ReadAllText(Machine.BundledLicense));
            }
            finally
            {
                Machine.Close(form, ended);
            }
        }

        [Fact]
        public void ExitEndsTheProgramWhenAThirdPartysServiceIsInstalled()
        {
            // The copy of the old server is registered under a display name other than Sentinel
            // RMS License Manager and Sentinel LM.
            machine.Install("EaglePointLM", "Eagle Point LM", Machine.OldServer, null);
            ManualResetEvent ended;
            Form1 form = Machine.StartProgram(out ended);
            try
            {
                Assert.Equal("Customized RMS service present so no update will occur.\r\n", Machine.Text(form, "txtStatus"));
                Assert.Equal("Exit", Machine.Text(form, "btnUpdate"));
                Machine.Click(form, "btnUpdate", TimeSpan.FromSeconds(10));
                // ended is set only when Program.Main returns, so this checks that Exit ends the
                // program, not just that the click was handled.
                Assert.True(ended.WaitOne(10000), "the program did not end");
            }
            finally
            {
                Machine.Close(form, ended);
            }
        }

        [Fact]
        public void HelpOpensATopicThatTheHelpFileHolds()
        {
            ManualResetEvent ended;
            Form1 form = Machine.StartProgram(out ended);
            try
            {
                // m_helpPath is private, so it is read through reflection. The file's bytes are
                // then searched as UTF-8 text for the topic path.
                string helpPath = (string)typeof(Form1).GetField("m_helpPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.True(File.Exists(helpPath), helpPath + " is missing");
                string contents = Encoding.UTF8.GetString(File.ReadAllBytes(helpPath));
                Assert.Contains("/General Reference Topics/License Server Updater.htm", contents);
            }
            finally
            {
                Machine.Close(form, ended);
            }
        }
    }
}
