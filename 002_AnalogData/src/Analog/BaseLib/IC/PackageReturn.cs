using System;
using System.Diagnostics.CodeAnalysis;

namespace Analog.BaseLib.IC
{
    /// <summary>
    /// Holds the result of one read: processed data, the raw bytes and the address they came from.
    /// </summary>
    public class PackageReturn
    {
        #region Private Variables

        /// <summary>Result that will be processed and returned </summary>
        private Array returndata;
        /// <summary>Same result as returndata, but in bytes</summary>
        private Array returnBytes;
        /// <summary>Special name for this data. (Used internally)</summary>
        private string name;

        // Need to add this so subs can read back the actual address from this package
        public uint ReadAddress;

        #endregion

        #region Public Functions

        /// <summary>Result that will be processed and returned </summary>
        public Array ReturnData { get => returndata; set => returndata = value; }
        /// <summary>Same result as returndata, but in bytes</summary>
        public Array ReturnBytes { get => returnBytes; set => returnBytes = value; }
        /// <summary>Special name for this data. (Used internally)</summary>
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// All fields start null and ReadAddress starts at 0 until the reader fills them in.
        /// </summary>
        public PackageReturn()
        {
        }

        /// <summary>
        /// Sets only the processed data; ReturnBytes stays null, so Package.Compare reports "No
        /// read Bytes" for such a return.
        /// </summary>
        public PackageReturn(string name, Array data)
        {
            this.Name = name;
            this.ReturnData = data;
        }
        #endregion
    }
}
