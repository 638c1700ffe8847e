using System;

namespace Common
{
    /// <summary>
    /// The operating system this program runs on.
    /// </summary>
    public class OperatingSystemVersion
    {
        public static OperatingSystemVersion Current
        {
            get { return new OperatingSystemVersion(); }
        }

        /// <summary>
        /// The processor architecture of the operating system, named as Windows names it in
        /// PROCESSOR_ARCHITECTURE: "x86", "AMD64" or "IA64". A name Windows has no driver folder
        /// for (ARM, ARM64) or no name at all gives "AMD64" on a 64-bit system, else "x86".
        /// </summary>
        public string OSArchitecture
        {
            get
            {
                // A 32-bit process on 64-bit Windows finds the system's name in PROCESSOR_ARCHITEW6432.
                string name = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                if (string.IsNullOrEmpty(name))
                    name = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                if (name == "x86" || name == "AMD64" || name == "IA64")
                    return name;
                return Environment.Is64BitOperatingSystem ? "AMD64" : "x86";
            }
        }
    }
}
