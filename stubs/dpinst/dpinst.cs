// Stand-in for dpinst.exe, the Windows driver package installer, which needs Windows and the
// USB device behind it. It installs nothing: it records that it ran by appending one line, its
// own path and its arguments, to the file named by DPINST_LOG, or else to dpinst.log beside it.
using System;
using System.IO;
using System.Reflection;

static class DpInst
{
    static void Main(string[] args)
    {
        string self = Assembly.GetExecutingAssembly().Location;
        string log = Environment.GetEnvironmentVariable("DPINST_LOG");
        // Started from a path written with Windows' backslashes, its location has them too.
        if (string.IsNullOrEmpty(log))
            log = Path.Combine(Path.GetDirectoryName(self.Replace('\\', '/')), "dpinst.log");
        byte[] line = System.Text.Encoding.UTF8.GetBytes((self + " " + string.Join(" ", args)).TrimEnd() + Environment.NewLine);
        // Install and Commit start their dpinst without waiting, so two may log at once: a lock file
        // made with CreateNew (atomic) lets one append at a time.
        string lockFile = log + ".lock";
        for (int tries = 0; ; tries++)
        {
            try { new FileStream(lockFile, FileMode.CreateNew).Dispose(); break; }
            catch (IOException) when (tries < 250) { System.Threading.Thread.Sleep(20); }
        }
        try
        {
            using (FileStream stream = new FileStream(log, FileMode.Append, FileAccess.Write))
                stream.Write(line, 0, line.Length);
        }
        finally { File.Delete(lockFile); }
    }
}
