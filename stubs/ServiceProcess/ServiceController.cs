// Stand-in for the Windows Service Control Manager's client classes (System.ServiceProcess), built
// on a non-Windows machine in place of the framework assembly, whose ServiceController does not
// work under Mono. A Windows build uses the real one. The service database is where Windows keeps
// it: a key for each service under HKLM\SYSTEM\CurrentControlSet\Services with DisplayName and ImagePath
// (Mono keeps the registry in files; MONO_REGISTRY_PATH picks their folder). A started service is
// the process that Start ran from ImagePath; its id is kept in the service's key.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController : Component
    {
        internal const string ServicesKey = "SYSTEM\\CurrentControlSet\\Services";
        readonly string name;

        /// <summary>
        /// name is a service name or a display name. Whether the service exists is checked only
        /// when it is used.
        /// </summary>
        public ServiceController(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The name of the service's key: name itself, or the key whose DisplayName is name.
        /// </summary>
        public string ServiceName
        {
            get
            {
                using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServicesKey))
                {
                    foreach (string serviceName in services == null ? new string[0] : services.GetSubKeyNames())
                    {
                        using (RegistryKey service = services.OpenSubKey(serviceName))
                        {
                            if (string.Equals(serviceName, name, StringComparison.OrdinalIgnoreCase)
                                || string.Equals((string)service.GetValue("DisplayName"), name, StringComparison.OrdinalIgnoreCase))
                            {
                                return serviceName;
                            }
                        }
                    }
                }
                throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
            }
        }

        RegistryKey OpenService(bool writable)
        {
            return Registry.LocalMachine.OpenSubKey(ServicesKey + "\\" + ServiceName, writable);
        }

        public ServiceControllerStatus Status
        {
            get
            {
                using (RegistryKey service = OpenService(false))
                {
                    return Running(service) != null ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
                }
            }
        }

        /// <summary>
        /// The service's process while it lives, else null.
        /// </summary>
        static Process Running(RegistryKey service)
        {
            object id = service.GetValue("ProcessId");
            if (id == null)
            {
                return null;
            }
            try
            {
                Process process = Process.GetProcessById((int)id);
                return process.HasExited ? null : process;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public void Start()
        {
            using (RegistryKey service = OpenService(true))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo((string)service.GetValue("ImagePath"));
                startInfo.UseShellExecute = false;
                try
                {
                    service.SetValue("ProcessId", Process.Start(startInfo).Id);
                }
                catch (Win32Exception e)
                {
                    throw new InvalidOperationException("Cannot start service " + name + ".", e);
                }
            }
        }

        public void Stop()
        {
            using (RegistryKey service = OpenService(true))
            {
                Process process = Running(service);
                if (process == null)
                {
                    throw new InvalidOperationException("The service " + name + " has not been started.");
                }
                process.Kill();
                process.WaitForExit();
                service.DeleteValue("ProcessId", false);
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
            {
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Nothing is cached here: every member reads the service database afresh.
        /// </summary>
        public void Refresh()
        {
        }

        public void Close()
        {
        }
    }

    /// <summary>
    /// Uninstall deletes the service named ServiceName from the service database.
    /// </summary>
    public class ServiceInstaller : Installer
    {
        public string ServiceName { get; set; }

        public override void Uninstall(IDictionary savedState)
        {
            using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServiceController.ServicesKey, true))
            {
                services.DeleteSubKeyTree(ServiceName);
            }
        }
    }
}
