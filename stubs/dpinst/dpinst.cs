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
        if (string.IsNullOrEmpty(log))
            log = Path.Combine(Path.GetDirectoryName(self), "dpinst.log");
        File.AppendAllText(log, (self + " " + string.Join(" ", args)).TrimEnd() + Environment.NewLine);
    }
}
