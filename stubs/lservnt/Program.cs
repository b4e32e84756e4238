// Stand-in for the licence manager server lservnt.exe, which ships beside ServerUpdate.exe and is
// not to be had here. It serves no licences. "lservnt.exe -X install" registers it as the RMS
// service in the service database that stubs/ServiceProcess reads, and ends; with no arguments it
// runs until the service is stopped.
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

        static void Main(string[] args)
        {
            RunAsLservnt(args);
            if (args.Length == 2 && args[0] == "-X" && args[1] == "install")
            {
                using (RegistryKey service = Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Services\\Sentinel RMS License Manager"))
                {
                    service.SetValue("DisplayName", "Sentinel RMS License Manager");
                    service.SetValue("ImagePath", Assembly.GetExecutingAssembly().Location);
                }
                return;
            }
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Process.GetProcessesByName("lservnt") finds this server by its process's image name, but
        /// under Mono every program's image is the runtime's. So the server runs itself again, in the
        /// same process, through a copy of the runtime named lservnt that it keeps beside itself.
        /// </summary>
        static void RunAsLservnt(string[] args)
        {
            string image = Process.GetCurrentProcess().MainModule.FileName;
            string self = Assembly.GetExecutingAssembly().Location;
            string runtime = Path.Combine(Path.GetDirectoryName(self), "lservnt");
            if (image == runtime)
            {
                return;
            }
            if (!File.Exists(runtime))
            {
                File.Copy(image, runtime);
            }
            string[] argv = new string[args.Length + 3];
            argv[0] = runtime;
            argv[1] = self;
            args.CopyTo(argv, 2);
            execv(runtime, argv);
            throw new InvalidOperationException("Could not run " + runtime + ": error " + Marshal.GetLastWin32Error());
        }
    }
}
