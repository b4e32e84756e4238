using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ServerUpdate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServerUpdate.Tests
{
    /// <summary>
    /// The services of a test, in a registry of its own, and the program as Program.Main runs it.
    /// Dispose stops the services that still run and deletes them.
    /// </summary>
    public class Machine : IDisposable
    {
        const string Services = "SYSTEM\\CurrentControlSet\\Services";
        public static readonly string BinDir = Path.GetDirectoryName(typeof(Machine).Assembly.Location);
        public static readonly string OldServer = Path.Combine(BinDir, "old", "lservnt.exe");
        public static readonly string BundledLicense = Path.Combine(BinDir, "lservrc");
        static readonly string Run = Path.Combine(Path.GetTempPath(), "ServerUpdate.Tests", Guid.NewGuid().ToString("N"));
        public readonly string Dir = Path.Combine(Run, Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Mono's Windows Forms hands the posts of a BackgroundWorker to the first thread that ran
        /// a form, so every program of the tests runs on that one thread, one after the other.
        /// </summary>
        static readonly BlockingCollection<Action> ProgramRuns = new BlockingCollection<Action>();

        static Machine()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Run, "registry"));
            Thread programs = new Thread(() =>
            {
                foreach (Action run in ProgramRuns.GetConsumingEnumerable())
                {
                    run();
                }
            });
            programs.IsBackground = true;
            programs.SetApartmentState(ApartmentState.STA);
            programs.Start();
        }

        public Machine()
        {
            Directory.CreateDirectory(Dir);
            File.Delete(BundledLicense);
        }

        /// <summary>
        /// Registers a service whose server is a copy of server in a folder of its own, with an
        /// lservrc holding license beside it when license is not null. Returns the copy's path.
        /// </summary>
        public string Install(string serviceName, string displayName, string server, string license, string imagePathFormat = "{0}")
        {
            string dir = Path.Combine(Dir, serviceName);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, Path.GetFileName(server));
            File.Copy(server, path);
            if (license != null)
            {
                File.WriteAllText(Path.Combine(dir, "lservrc"), license);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Services + "\\" + serviceName))
            {
                key.SetValue("DisplayName", displayName);
                key.SetValue("ImagePath", string.Format(imagePathFormat, path));
            }
            return path;
        }

        public static bool IsInstalled(string serviceName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Services + "\\" + serviceName))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Runs Program.Main on the thread that runs every program of the tests, and returns its
        /// main form once Form1_Load has ended, which it does by filling in the LM service's Info
        /// box. ended is set when Program.Main returns.
        /// </summary>
        public static Form1 StartProgram(out ManualResetEvent ended)
        {
            ManualResetEvent mainReturned = new ManualResetEvent(false);
            ended = mainReturned;
            ProgramRuns.Add(() =>
            {
                try
                {
                    typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
                }
                finally
                {
                    mainReturned.Set();
                }
            });
            for (int i = 0; i < 300; i++)
            {
                // A form of an earlier test, closed, may still be listed.
                Form1 form = Application.OpenForms.OfType<Form1>().LastOrDefault(f => !f.IsDisposed);
                try
                {
                    if (form != null && Text(form, "txtInfoLM") != "")
                    {
                        return form;
                    }
                }
                catch (InvalidOperationException)
                {
                    // The form's window is not made yet.
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("Form1 did not open");
        }

        public static string Text(Form form, string control)
        {
            return (string)form.Invoke((Func<string>)(() => form.Controls.Find(control, true)[0].Text));
        }

        static IAsyncResult BeginClick(Form form, string button)
        {
            return form.BeginInvoke((MethodInvoker)(() => ((Button)form.Controls.Find(button, true)[0]).PerformClick()));
        }

        /// <summary>
        /// Clicks a button of form and waits for the click to be handled.
        /// </summary>
        public static void Click(Form form, string button, TimeSpan timeout)
        {
            IAsyncResult click = BeginClick(form, button);
            Assert.True(click.AsyncWaitHandle.WaitOne(timeout), button + " click did not finish");
        }

        /// <summary>
        /// Clicks a button of form, as Click does, and closes each message box that the click
        /// shows until it has been handled.
        /// </summary>
        public static void ClickThroughMessages(Form form, string button, TimeSpan timeout)
        {
            IAsyncResult click = BeginClick(form, button);
            DateTime end = DateTime.Now + timeout;
            while (!click.AsyncWaitHandle.WaitOne(1000))
            {
                Assert.True(DateTime.Now < end, button + " click did not finish");
                form.BeginInvoke((MethodInvoker)(() =>
                {
                    foreach (Form message in Application.OpenForms.OfType<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                    {
                        message.Close();
                    }
                }));
            }
            form.EndInvoke(click);
        }

        public static void Close(Form form, ManualResetEvent ended)
        {
            if (!ended.WaitOne(0))
            {
                form.BeginInvoke((MethodInvoker)form.Close);
                ended.WaitOne(10000);
            }
        }

        public void Dispose()
        {
            using (RegistryKey services = Registry.LocalMachine.CreateSubKey(Services))
            {
                foreach (string name in services.GetSubKeyNames())
                {
                    ServiceController service = new ServiceController(name);
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        service.Stop();
                    }
                    services.DeleteSubKeyTree(name);
                }
            }
            File.Delete(BundledLicense);
            Directory.Delete(Dir, true);
        }
    }
}
