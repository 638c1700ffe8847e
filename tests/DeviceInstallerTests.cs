using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

namespace Tests
{
    // Runs the real DeviceInstaller through the installer host stand-in in a child Mono process, with
    // the emulated registry in a fresh folder; the dpinst.exe stand-in logs each start to DPINST_LOG.
    public class DeviceInstallerTests : IDisposable
    {
        const string Key = @"SOFTWARE\DortaTor\SigmaStudio";
        static readonly string Bin = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/');
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        readonly AppDomain registry;

        public DeviceInstallerTests()
        {
            // Mono reads MONO_REGISTRY_PATH once per domain, at its first use of the registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", dir);
            registry = AppDomain.CreateDomain("registry", null, new AppDomainSetup { ApplicationBase = Bin });
        }

        public void Dispose()
        {
            AppDomain.Unload(registry);
            Directory.Delete(dir, true);
        }

        static void CreateKey() { Registry.LocalMachine.CreateSubKey(Key).Close(); }

        static void ReadKey()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Key))
                AppDomain.CurrentDomain.SetData("values", key == null ? null
                    : Array.ConvertAll(new[] { "MajorVersion", "MinorVersion", "BuildVersion", "Release" }, key.GetValue));
        }

        object[] Values()
        {
            registry.DoCallBack(ReadKey);
            return (object[])registry.GetData("values");
        }

        // Runs the host on DeviceInstaller.dll and returns the dpinst starts (paths with '/'), waiting
        // at least a second and until `starts` are logged, as the installer does not wait for dpinst.
        // The host runs as the README's command runs it, without MONO_IOMAP; given a log, DPINST_LOG
        // is left unset and that log (where dpinst logs by default) is read.
        string[] Run(int starts, string log = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono",
                $"\"{Bin}/InstallUtil.exe\" \"{Bin}/DeviceInstaller.dll\" /SRC=\\server\\share") { UseShellExecute = false, RedirectStandardError = true };
            info.EnvironmentVariables.Remove("DPINST_LOG");
            info.EnvironmentVariables.Remove("MONO_IOMAP");
            if (log == null) info.EnvironmentVariables["DPINST_LOG"] = log = Path.Combine(dir, "dpinst.log");
            info.EnvironmentVariables["PROCESSOR_ARCHITECTURE"] = "x86";
            using (Process host = Process.Start(info))
            {
                string err = host.StandardError.ReadToEnd();
                host.WaitForExit();
                Assert.True(host.ExitCode == 0, err);
            }
            string[] lines = new string[0];
            for (int i = 0; i < 150 && (i < 10 || lines.Length < starts); i++)
            {
                Thread.Sleep(100);
                if (File.Exists(log)) lines = File.ReadAllLines(log);
            }
            return Array.ConvertAll(lines, l => l.Replace('\\', '/'));
        }

        [Fact]
        public void InstallWritesTheFileVersionAndStartsTheArchitecturesDpinst()
        {
            registry.DoCallBack(CreateKey);
            Assert.Contains(Bin + "/USB drivers/x86/dpinst.exe", Run(2));
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Bin + "/DeviceInstaller.dll");
            Assert.Equal(new object[] { version.FileMajorPart, version.FileMinorPart, version.FileBuildPart, version.FileVersion }, Values());
        }

        [Fact]
        public void CommitStartsTheRootDpinst()
        {
            registry.DoCallBack(CreateKey);
            Assert.Contains(Bin + "/USB drivers/dpinst.exe", Run(2));
            Assert.NotNull(Values()[3]);
        }

        [Fact]
        public void WithoutDpinstLogEachDpinstLogsBesideItself()
        {
            registry.DoCallBack(CreateKey);
            string[] logs = { Bin + "/USB drivers/dpinst.log", Bin + "/USB drivers/x86/dpinst.log" };
            Array.ForEach(logs, File.Delete);
            try
            {
                Assert.Equal(new[] { Bin + "/USB drivers/dpinst.exe" }, Run(1, logs[0]));
                Assert.Equal(new[] { Bin + "/USB drivers/x86/dpinst.exe" }, Array.ConvertAll(File.ReadAllLines(logs[1]), l => l.Replace('\\', '/')));
            }
            finally { Array.ForEach(logs, File.Delete); }
        }

        [Fact]
        public void InstallWithoutTheKeyWritesAndStartsNothing()
        {
            Assert.Empty(Run(0));
            Assert.Null(Values());
        }
    }
}
