using System;
namespace Analog.BaseLib.IC
{
    /// <summary>
    /// Package is the base class for orders to be sent to a chip (via an IConnection object).
    /// It has data for location in chip and values for write orders.
    /// It is also used for read orders as a placeholder for the results.
    /// One can identify a special format for this order.
    /// </summary>
    public class Package 
    {
        /// <summary>object initiating the package (mainly for asynchrous detection)</summary>
        public object sender;

        /// <summary>The chip or IC to apply this order to</summary>
        public object chip;

        /// <summary>allows access to different methods (parameters?) of the chip</summary>
        public int mode;

        /// <summary>When there is a queue set up of packages, how important is this one</summary>
        public PriorityLevel priority;

        /// <summary>User description of the package. Used only for debugging.</summary>
        public String specialformat;

        /// <summary>indication that the data/address of this package can be assumed not to 
        /// <remarks>have changed from the previous package. In this case, the transmit does not need 
        /// to go through all the motions of checking.</remarks>
        public bool isstatic;

        /// <summary>Name of the user interface element (property) that sent the package 
        /// <remarks>Allows for updating IU elements to match chip status.</remarks></summary>
        public string FriendlyName;

        /// <summary>Direct name of the parameter as shown in the property page. Used internally for identifying the package</summary>
        public string parameterName;

        ///<summary>memory (chip?) address that this data and data length applies to</summary>
        public uint address;

        /// <summary>the data itself (data != null) 
        /// <remarks>and the length of the data that is to be written or read (length) </remarks></summary>
        public byte[] values;

        /// <summary>for unknown chips, keep track of address where last read data came from</summary>
        public int ReadBackAddress; // so the data knows where it came from when transmitted by the serial device

        /// <summary>captured data sometimes needs to be paired with the original package</summary>
        public object data;

        /// <summary>capture the trasmit/receive success</summary>
        public ComStatus status;

        ///<summary>specific connection/protocol to use</summary>
        public int protocol;

        ///<summary>time to WAIT after a write (milliseconds)</summary>
        public int waitTime;

        ///<summary> is this a read order or not?</summary>
        public bool read; 

        /// <summary>another special format indicator</summary>
        public bool readwrite;

        /// <summary>The package read returns should be captured and transmitted through the RecieveData 
        /// (as opposed to being internal to the Connection Architecture.)</summary>
        public bool capture = true;

        /// <summary>Repeater number to use by default. </summary>
        public int repnumber = -1;

        /// <summary>
        /// Constructor that sets up a read order to be done (Write if lenght == 0)
        /// It can be used for state machine driven writes/reads, or inquiring chip builtin-control
        /// properties.
        /// </summary>
        public Package(object sender_, object chip_, string parameterName_)
        {
            // Name-based order: values stay null until the caller sets them; -1 in mode, protocol
            // and waitTime means not set.
            sender = sender_;
            chip = chip_;
            mode = -1;
            protocol = -1;
            waitTime = -1;
            priority = PriorityLevel.Medium;
            parameterName = parameterName_;
            address = 0;
            values = null;
            data = null;
            repnumber = -1;
            status = ComStatus.None;
            capture = true;
        }

        /// <summary>
        /// Same as the name-based constructor, but with an explicit repeater number instead of the
        /// default -1.
        /// </summary>
        public Package(object sender_, object chip_, string parameterName_, int repeaternumber_)
        {
            sender = sender_;
            chip = chip_;
            mode = -1;
            protocol = -1;
            waitTime = -1;
            priority = PriorityLevel.Medium;
            parameterName = parameterName_;
            address = 0;
            values = null;
            data = null;
            repnumber = repeaternumber_;
            status = ComStatus.None;
            capture = true;
        }

       /// <summary>
        /// Constructor that sets up a read order to be done (Write if lenght == 0)
        /// </summary>
        public Package(object sender_, object chip_, uint address ,int byteLength)
        {
            // Allocates a zeroed buffer of byteLength bytes, e.g. 4 gives four 0x00 bytes to write
            // or to hold read results. A negative length throws. repnumber keeps its field default
            // of -1.
            sender = sender_;
            chip = chip_;
            mode = -1;
            protocol = -1;
            waitTime = -1;
            priority = PriorityLevel.Medium;
            parameterName = "";
            this.address = address;
            data = null;
            read = false;
            readwrite = false; 
            values = new byte[byteLength];
            status = ComStatus.None;
            capture = true;
        }

        /// <summary>
        /// General constructor that sets up a write order to be done
        /// </summary>
        public Package(object sender_, object chip_, uint address)
        {
            // values stays null here, so the caller must supply the bytes before the write is
            // sent.
            sender = sender_;
            chip = chip_;
            mode = -1;
            protocol = -1;
            waitTime = -1;
            priority = PriorityLevel.Medium;
            parameterName = "";
            this.address = address;
            values = null;
            data = null;
            read = false;
            readwrite = false; 
            status = ComStatus.None;
            capture = true;
        }

        /// <summary>cloning constructor</summary>
        public Package(Package packFrom)
        {
            // Copy of the order, not of its outcome: data and status are reset, capture is forced
            // back to true, and values get their own array.
            sender = packFrom.sender;
            chip = packFrom.chip;
            mode = packFrom.mode;
            protocol = packFrom.protocol;
            waitTime = packFrom.waitTime;
            priority = packFrom.priority;
            FriendlyName = packFrom.FriendlyName;
            parameterName = packFrom.parameterName;
            address = packFrom.address;
            repnumber = packFrom.repnumber;
            // Goes through CopyValueTo so the clone never shares the byte array with the source.
            packFrom.CopyValueTo(this);
            data = null;
            read = packFrom.read;
            readwrite = packFrom.readwrite;
            status = ComStatus.None;
            capture = true;
        }

        public object GetSender()
        {
            return sender;
        }

        /// <summary>service the chip callback
        /// use values to modify package results</summary>
        /// <param name="source">ADC output, for example</param>
        /// <param name="offsetSource">Offset value used in callback, from calling function</param>
        /// <param name="atIndex">index that variable corresponds to</param>
        public virtual void ChipCallback(byte[] source, int offsetSource, int atIndex)
        {
        }

        /// <summary>Create a separate copy of the values in this package</summary>
	    public void CopyValueTo(Package pack) 
        {
            // A null source gives a null copy rather than an empty array, so "no values" survives
            // the copy.
            if (values == null)
            {
                pack.values = null;
                return;
            }
            pack.values = (byte []) values.Clone();
        }

        /// <summary>Compare the bytes read back with the values of the reference package</summary>
        /// <returns>an empty string when all bytes match, otherwise a description of the first difference</returns>
        public static string Compare(Package refPack, PackageReturn packRet)
        {
            // An empty string means a match; every other return text describes the failure.
            if (refPack == null)
            {
                return "Last write unsuccessfull";
            }
            if (packRet == null)
            {
                return "Last read unsuccessfull";
            }
            if (packRet.ReturnBytes == null)
            {
                return "No read Bytes";
            }
            // Walks the read-back bytes, so refPack.values must be at least as long as
            // ReturnBytes. A shorter reference throws, and extra reference bytes are not checked.
            // Example: read {0x12,0x34} against {0x12,0x35} reports 34 vs 35 at index 1.
            int index = 0;
            foreach (byte readByte in packRet.ReturnBytes)
            {
                if (readByte != refPack.values[index])
                {
                    return "At least value : " + readByte.ToString("X2")
                        + "\n Different from :" + refPack.values[index].ToString("X2")
                        + "\n at index :" + index;
                }
                index++;
            }
            return string.Empty;
        }

        /// <summary>Compare a package with the reference package (address, chip, length and values)</summary>
        /// <returns>an empty string when both match, otherwise a description of the first difference</returns>
        public static string Compare(Package refPack, Package pack)
        {
            if (refPack == null)
            {
                return "Last write unsuccessfull";
            }
            if (pack == null)
            {
                return "Object to compare to Last write reference null";
            }
            if (pack.address != refPack.address)
            {
                return "Different Addess";
            }
            // Reference equality: the same chip object must be used, not just an equal one.
            if (pack.chip != refPack.chip)
            {
                return "Different Chip";
            }
            // Both values arrays must be non-null here, or this line throws.
            if (pack.values.Length != refPack.values.Length)
            {
                return "Different Length";
            }
            int index = 0;
            foreach (byte value in pack.values)
            {
                if (value != refPack.values[index])
                {
                    return "At least value : " + value.ToString("X2")
                        + "\n Different from :" + refPack.values[index].ToString("X2")
                        + "\n at index :" + index;
                }
                index++;
            }
            return string.Empty;
        }
    }
}
