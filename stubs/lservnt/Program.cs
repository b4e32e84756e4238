// Stand-in for the licence manager server lservnt.exe, which ships beside ServerUpdate.exe and is
// not to be had here. It serves no licences. "lservnt.exe -X install" registers it as the RMS
// service in the service database that stubs/ServiceProcess reads, and ends; with no arguments it
// runs until the service is stopped.
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

namespace lservnt
{
    static class Program
    {
        static void Main(string[] args)
        {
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
    }
}
