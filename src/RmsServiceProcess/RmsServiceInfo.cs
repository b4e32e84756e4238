using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;

namespace RmsServiceProcess
{
    /// <summary>
    /// One licence manager service: where its server lives, its version, its licence file and a
    /// controller for the service itself.
    /// </summary>
    public class RmsServiceInfo
    {
        const string RmsDisplayName = "Sentinel RMS License Manager";
        const string LmDisplayName = "Sentinel LM";

        public string rmsPath = "";
        public string licensePath = "";
        public VersionInfo versionInfo = new VersionInfo();
        public bool isPresent;
        public bool hasLicenseFile;
        public bool isCustomDALDEVAN;
        public ServiceController scRMS;

        /// <summary>
        /// Looks up the RMS service. With readExecutable the server's path, version, maker and
        /// licence file are read from the service's registration; without it, the ones already set
        /// are kept. True when the service is installed.
        /// </summary>
        public bool FindRmsService(bool readExecutable)
        {
            return FindService(RmsDisplayName, readExecutable);
        }

        public bool FindLmService()
        {
            return FindService(LmDisplayName, true);
        }

        bool FindService(string displayName, bool readExecutable)
        {
            scRMS = new ServiceController(displayName);
            try
            {
                // Status is where the controller finds out whether the service exists.
                ServiceControllerStatus status = scRMS.Status;
                isPresent = true;
            }
            catch (InvalidOperationException)
            {
                isPresent = false;
            }
            if (isPresent && readExecutable)
            {
                ReadExecutable();
            }
            hasLicenseFile = File.Exists(licensePath);
            return isPresent;
        }

        void ReadExecutable()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + scRMS.ServiceName))
            {
                rmsPath = ExecutablePath((string)key.GetValue("ImagePath", ""));
            }
            licensePath = Path.GetDirectoryName(rmsPath) + "\\lservrc";
            if (File.Exists(rmsPath))
            {
                FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(rmsPath);
                versionInfo.SetInfo(fileInfo.FileMajorPart, fileInfo.FileMinorPart, fileInfo.FileBuildPart, fileInfo.FilePrivatePart);
                isCustomDALDEVAN = Names("DALDEVAN", fileInfo.CompanyName) || Names("DALDEVAN", fileInfo.ProductName);
            }
        }

        /// <summary>
        /// The executable of a service's command line: the quoted part, or else all up to ".exe".
        /// </summary>
        static string ExecutablePath(string imagePath)
        {
            imagePath = imagePath.Trim();
            if (imagePath.StartsWith("\""))
            {
                return imagePath.Substring(1, imagePath.IndexOf('"', 1) - 1);
            }
            int exe = imagePath.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            return exe < 0 ? imagePath : imagePath.Substring(0, exe + 4);
        }

        static bool Names(string word, string field)
        {
            return field != null && field.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// One line for the Info box: version, service status and licence file.
        /// </summary>
        public string InfoString()
        {
            return "Version " + versionInfo + ", service " + scRMS.Status + ", " + (hasLicenseFile ? "license file found" : "no license file");
        }

        /// <summary>
        /// Deletes the service from the Service Control Manager. True on success.
        /// </summary>
        public bool RemoveService()
        {
            try
            {
                ServiceInstaller installer = new ServiceInstaller();
                installer.Context = new InstallContext();
                installer.ServiceName = scRMS.ServiceName;
                installer.Uninstall(null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
