/*
 * Runs as a .NET installer custom action. It writes the file version of its own assembly into an
 * existing HKLM key and then starts a dpinst.exe found in a "USB drivers" folder beside the
 * assembly. Install picks the dpinst.exe subfolder from the operating-system architecture reported
 * by Common.OperatingSystemVersion. Commit repeats the registry write and starts dpinst.exe from
 * the folder root. Install stores the os field, and only Install reads it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;

namespace DeviceInstaller
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil find this class and call its
    /// Install and Commit overrides.
    /// </summary>
    [RunInstaller(true)]
    public class DeviceInstaller : Installer
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer container is disposed only when disposing is true, which is a Dispose()
        /// call rather than finalization; the base cleanup runs either way.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        public DeviceInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        Common.OperatingSystemVersion os;
        //Override the Install operation.
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            // Call the base operation.
            base.Install(stateSaver);

            os = Common.OperatingSystemVersion.Current;
            // The architecture name, as text, selects the driver subfolder in the switch below.
            string x = os.OSArchitecture.ToString();
     
            // Find the path of this executable assembly.
            System.Reflection.Assembly thisExe;  
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();  
            if(thisExe == null) return;
            string pth = thisExe.Location;

            // Read the file version resource of this assembly.
            System.Diagnostics.FileVersionInfo thisExeInfo;
            thisExeInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(pth);

            int maj = thisExeInfo.FileMajorPart;
            int min = thisExeInfo.FileMinorPart;
            int build = thisExeInfo.FileBuildPart;
            string ver = thisExeInfo.FileVersion;
            
            // Write HKLM 
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
               rk  =
                  Microsoft.Win32.Registry.LocalMachine.OpenSubKey
                  (@"SOFTWARE\DortaTor\SigmaStudio",true);
               // The key is only opened for writing, never created. If it is absent, Install
               // returns here and no driver installer is started.
               if (rk == null)	return;

               rk.SetValue("MajorVersion",maj, Microsoft.Win32.RegistryValueKind.DWord);
               rk.SetValue("MinorVersion",min, Microsoft.Win32.RegistryValueKind.DWord);
               rk.SetValue("BuildVersion",build, Microsoft.Win32.RegistryValueKind.DWord);
               rk.SetValue("Release",ver, Microsoft.Win32.RegistryValueKind.String);
            }
            catch (Exception /*exc*/)
            {
               // Any exception while opening the key or writing its values ends Install quietly,
               // before dpinst.exe is started. The finally block still closes the key.
               return;
            }
            finally 
            {
               if (rk != null) rk.Close();
            }

            System.Collections.Specialized.StringDictionary Params = Context.Parameters;
            string src = Params["SRC"];
            // SRC comes from the installer context parameters. A value with exactly one leading
            // backslash gets a second one, so "\server\share" becomes "\\server\share".
            if(src.StartsWith("\\") && !src.StartsWith("\\\\")) 
                src = @"\" + src;

            // Run the INF installer
            string fileName="";
            if (pth.Length > 0)
            {
                // The driver paths are built from the directory that holds this assembly.
                pth = Path.GetDirectoryName(pth);
                // Each recognised architecture name maps to its own "USB drivers" subfolder. An
                // unmatched name leaves fileName as the empty string.
                switch (x)
                {
                    case "x86":
                        fileName = pth + @"\USB drivers\x86\dpinst.exe";
                        break;
                    case "x64":
                    case "AMD64": // .NET reports AMD64 name for 64 bit Windows
                        fileName = pth + @"\USB drivers\x64\dpinst.exe";
                        break;
                    case "IA64":
                        fileName = pth + @"\USB drivers\IA64\dpinst.exe";
                        break;
                }
                // The process is started without waiting, so Install returns while dpinst.exe may
                // still be running.
                System.Diagnostics.Process.Start(fileName);
            }
            
        }
        //Override the Commit operation.
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            // Read version
            // Find the path of this executable assembly.
            try
            {   
                // The surrounding try catches every exception, so nothing thrown in Commit reaches
                // the caller.
                System.Reflection.Assembly thisExe;  
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();  
                if(thisExe == null) return;
                string pth = thisExe.Location;

                System.Diagnostics.FileVersionInfo thisExeInfo;
                thisExeInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(pth);

                int maj = thisExeInfo.FileMajorPart;
                int min = thisExeInfo.FileMinorPart;
                int build = thisExeInfo.FileBuildPart;
                string ver = thisExeInfo.FileVersion;
            
                // Write HKLM 
                Microsoft.Win32.RegistryKey rk = null;
                try
                {
                    rk  =
                        Microsoft.Win32.Registry.LocalMachine.OpenSubKey
                        (@"SOFTWARE\DortaTor\SigmaStudio",true);
                    // As in Install, a missing key ends Commit before the version values are
                    // written or dpinst.exe is started.
                    if (rk == null)	return;

                    rk.SetValue("MajorVersion",maj, Microsoft.Win32.RegistryValueKind.DWord);
                    rk.SetValue("MinorVersion",min, Microsoft.Win32.RegistryValueKind.DWord);
                    rk.SetValue("BuildVersion",build, Microsoft.Win32.RegistryValueKind.DWord);
                    rk.SetValue("Release",ver, Microsoft.Win32.RegistryValueKind.String);
                }
                catch (Exception /*exc*/)
                {
                    return;
                }
                finally 
                {
                    if (rk != null) rk.Close();
                }

                System.Collections.Specialized.StringDictionary Params = Context.Parameters;
                string src = Params["SRC"];
                if (src.StartsWith("\\") && !src.StartsWith("\\\\"))
                    src = @"\" + src;

                // Run the INF installer
                string fileName="";
                if (pth.Length > 0)
                {
                    pth = Path.GetDirectoryName(pth);
                    // Unlike Install, this path has no architecture subfolder.
                    fileName = pth + @"\USB drivers\dpinst.exe";
                    System.Diagnostics.Process.Start(fileName);
                }
            }
            catch (Exception exc)
            {
            }
            
        }
    }
}
