// Stand-in for the licence manager server lservnt.exe, which ships beside ServerUpdate.exe and is
// not to be had here. It serves no licences. "lservnt.exe -X install" registers it as the RMS
// service in the service database that stubs/ServiceProcess reads, and ends a second later; with
// no arguments it runs until the service is stopped.
//
// Process.GetProcessesByName("lservnt") finds the server by its process's image name, but under
// Mono every program's image is the runtime's. So the server runs from a copy of the runtime named
// lservnt that it keeps beside itself: as the service, it turns its own process into that one; to
// install, it starts that one as a second process and waits for it, since Mono knows a process that
// it started itself by the program that it started.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace lservnt
{
    static class Program
    {
        [DllImport("libc", SetLastError = true)]
        static extern int execv(string path, string[] argv);

        static int Main(string[] args)
        {
            bool install = args.Length == 2 && args[0] == "-X" && args[1] == "install";
            string image = Process.GetCurrentProcess().MainModule.FileName;
            string self = Assembly.GetExecutingAssembly().Location;
            string runtime = Path.Combine(Path.GetDirectoryName(self), "lservnt");
            if (image != runtime)
            {
                if (!File.Exists(runtime))
                {
                    File.Copy(image, runtime);
                }
                if (install)
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(runtime, "\"" + self + "\" -X install");
                    startInfo.UseShellExecute = false;
                    using (Process installer = Process.Start(startInfo))
                    {
                        installer.WaitForExit();
                        return installer.ExitCode;
                    }
                }
                execv(runtime, new string[] { runtime, self, null });
                throw new InvalidOperationException("Could not run " + runtime + ": error " + Marshal.GetLastWin32Error());
            }
            if (install)
            {
                using (RegistryKey service = Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Services\\Sentinel RMS License Manager"))
                {
                    service.SetValue("DisplayName", "Sentinel RMS License Manager");
                    service.SetValue("ImagePath", self);
                }
                // The updater waits until it sees the number of lservnt processes change, so the
                // install step stays long enough to be seen before it ends.
                Thread.Sleep(1000);
                return 0;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
