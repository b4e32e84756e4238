/*
 * Checks VersionInfo's ordering and its integer form, and how RmsServiceInfo reads a service's
 * registration, without running the program.
 */
using System.IO;
using RmsServiceProcess;
using Xunit;

namespace ServerUpdate.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: version order, the version number the start tests for, and
    /// how a service's registration is read.
    /// </summary>
    public class RuleTests : System.IDisposable
    {
        /// <summary>
        /// This Machine is created even by tests that register nothing. Creating it runs Machine's
        /// static constructor, which points the registry at this run's own folder, so the services
        /// key holds only what the test adds.
        /// </summary>
        readonly Machine machine = new Machine();

        public void Dispose()
        {
            machine.Dispose();
        }

        static VersionInfo Version(int major, int minor, int build, int privatePart)
        {
            VersionInfo v = new VersionInfo();
            v.SetInfo(major, minor, build, privatePart);
            return v;
        }

        [Fact]
        public void VersionsCompareByTheirPartsInOrder()
        {
            Assert.True(VersionInfo.verInfoCompare(Version(9, 0, 0, 0), Version(8, 9, 9, 99)) > 0);
            // Build 1 against build 3 decides here, so the private parts 17 and 0 are never
            // compared.
            Assert.True(VersionInfo.verInfoCompare(Version(8, 5, 1, 17), Version(8, 5, 3, 0)) < 0);
            Assert.True(VersionInfo.verInfoCompare(Version(8, 5, 3, 1), Version(8, 5, 3, 0)) > 0);
            Assert.Equal(0, VersionInfo.verInfoCompare(Version(8, 5, 3, 0), Version(8, 5, 3, 0)));
        }

        [Fact]
        public void ToIntegerGivesTheNumberThatTheStartTestsFor()
        {
            // ((8*10+5)*10+1)*100+17 = 851*100+17 = 85117.
            Assert.Equal(85117, VersionInfo.ToInteger(Version(8, 5, 1, 17)));
        }

        [Fact]
        public void AServiceThatIsNotInstalledIsNotFoundAndCannotBeRemoved()
        {
            RmsServiceInfo rms = new RmsServiceInfo();
            // With no such key, Status throws from ServiceName, so isPresent is false, yet scRMS
            // is still set.
            Assert.False(rms.FindRmsService(true));
            Assert.False(rms.isPresent);
            Assert.NotNull(rms.scRMS);
            // ServiceName throws again inside RemoveService's try block, which turns the failure
            // into false.
            Assert.False(rms.RemoveService());
            Assert.False(new RmsServiceInfo().FindLmService());
        }

        [Fact]
        public void TheServerIsReadFromAQuotedImagePathWithArguments()
        {
            // The format quotes the path and adds an argument, so ExecutablePath must keep only
            // the quoted part.
            string path = machine.Install("LmOld", "Sentinel LM", Machine.OldServer, "lm license\n", "\"{0}\" -s");
            RmsServiceInfo lm = new RmsServiceInfo();
            Assert.True(lm.FindLmService());
            Assert.Equal(path, lm.rmsPath);
            Assert.Equal(85100, VersionInfo.ToInteger(lm.versionInfo));
            Assert.True(lm.hasLicenseFile);
            // Only the old server's company or product name can make this true.
            Assert.True(lm.isCustomDALDEVAN);
            Assert.True(lm.RemoveService());
            Assert.False(Machine.IsInstalled("LmOld"));
        }

        [Fact]
        public void AServerOfAnotherMakerFromAnUnquotedImagePathIsNotCustom()
        {
            // ServerUpdate.exe is used as the server, unquoted and followed by an argument, so its
            // path is cut after ".exe". No lservrc is written beside it.
            string path = machine.Install("RmsOther", "Sentinel RMS License Manager", Path.Combine(Machine.BinDir, "ServerUpdate.exe"), null, "{0} -s");
            RmsServiceInfo rms = new RmsServiceInfo();
            Assert.True(rms.FindRmsService(true));
            Assert.Equal(path, rms.rmsPath);
            Assert.False(rms.hasLicenseFile);
            // Its company and product names lack DALDEVAN, so the server is not counted as custom.
            Assert.False(rms.isCustomDALDEVAN);
        }
    }
}
