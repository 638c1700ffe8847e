// Stand-in for the Cypress CyUSB library and for the USB interface board behind it; neither can be
// had here. It holds only the members that Analog.WelriRio.WelriRio calls. One simulated board
// (VID 0x0456, PID 0x7031) is listed and answers WelriRio's vendor requests on its control
// endpoint: it keeps what is written per chip address, keyed by register address (the top 7 bits
// of each 16-bit word), and gives back what was written. With the environment variable
// CYUSB_NO_BOARD=1 no board is plugged in at start; StandInBoard.Unplug and PlugIn raise the plug
// events a real board raises.
using System;
using System.Collections.Generic;

namespace CyUSB
{
    public delegate void App_PnP_Callback(IntPtr pnpEvent, IntPtr hRemovedDevice);

    public static class CyConst
    {
        public const byte DEVICES_CYUSB = 0x01;
        public const byte TGT_DEVICE = 0x00;
        public const byte REQ_VENDOR = 0x40;
        public static readonly IntPtr DBT_DEVICEARRIVAL = new IntPtr(0x8000);
        public static readonly IntPtr DBT_DEVICEREMOVECOMPLETE = new IntPtr(0x8004);
    }

    /// <summary>The USB devices present, kept up to date by Add and Remove on plug events.</summary>
    public class USBDeviceList : IDisposable
    {
        readonly List<CyUSBDevice> _devices = new List<CyUSBDevice>();
        readonly App_PnP_Callback _callback;

        public USBDeviceList(byte deviceMask, App_PnP_Callback callback)
        {
            _callback = callback;
            StandInBoard.Lists.Add(this);
            Add();
        }

        public int Count { get { return _devices.Count; } }

        public CyUSBDevice this[int vid, int pid]
        {
            get { return _devices.Find(d => d.VendorID == vid && d.ProductID == pid); }
        }

        public void Add()
        {
            if (StandInBoard.Present && !_devices.Contains(StandInBoard.Device)) _devices.Add(StandInBoard.Device);
        }

        public void Remove(IntPtr handle)
        {
            _devices.RemoveAll(d => d.Handle == handle);
        }

        public void Dispose()
        {
            StandInBoard.Lists.Remove(this);
            _devices.Clear();
        }

        internal void Raise(IntPtr pnpEvent, IntPtr handle)
        {
            if (_callback != null) _callback(pnpEvent, handle);
        }
    }

    public class CyUSBDevice
    {
        internal readonly int VendorID = 0x0456, ProductID = 0x7031;
        internal readonly IntPtr Handle = new IntPtr(1);
        readonly CyControlEndPoint _ctrl = new CyControlEndPoint();

        public CyControlEndPoint ControlEndPt { get { return _ctrl; } }

        public bool Reset()
        {
            if (!StandInBoard.Present) return false;
            StandInBoard.UsbResets++;
            return true;
        }
    }

    public class CyControlEndPoint
    {
        public byte Target { get; set; }
        public byte ReqType { get; set; }
        public byte ReqCode { get; set; }
        public ushort Value { get; set; }
        public ushort Index { get; set; }

        public bool Write(ref byte[] buf, ref int len)
        {
            return StandInBoard.Request(this, buf, len, true);
        }

        public bool Read(ref byte[] buf, ref int len)
        {
            return StandInBoard.Request(this, buf, len, false);
        }

        public bool Abort() { return StandInBoard.Present; }

        public bool Reset() { return StandInBoard.Present; }
    }

    /// <summary>The simulated board: whether it is plugged in, and what it was asked to do.</summary>
    public static class StandInBoard
    {
        class Chip
        {
            public readonly Dictionary<int, ushort> Words = new Dictionary<int, ushort>();
            public int ReadAddress;
            public byte WriteStatus, ReadStatus;
        }

        internal static readonly List<USBDeviceList> Lists = new List<USBDeviceList>();
        internal static readonly CyUSBDevice Device = new CyUSBDevice();
        static readonly Dictionary<int, Chip> Chips = new Dictionary<int, Chip>();

        public static bool Present { get; private set; } = Environment.GetEnvironmentVariable("CYUSB_NO_BOARD") != "1";
        public static bool Power { get; private set; }
        public static bool Led { get; private set; }
        public static bool ResetLine { get; private set; }
        /// <summary>Board resets asked with vendor request 0xB7.</summary>
        public static int Resets { get; private set; }
        /// <summary>USB device resets.</summary>
        public static int UsbResets { get; internal set; }

        public static void Unplug()
        {
            Present = false;
            foreach (USBDeviceList list in Lists.ToArray()) list.Raise(CyConst.DBT_DEVICEREMOVECOMPLETE, Device.Handle);
        }

        public static void PlugIn()
        {
            Present = true;
            foreach (USBDeviceList list in Lists.ToArray()) list.Raise(CyConst.DBT_DEVICEARRIVAL, IntPtr.Zero);
        }

        /// <summary>One vendor request on the control endpoint; false when the board can't take it.</summary>
        internal static bool Request(CyControlEndPoint ep, byte[] buf, int len, bool toBoard)
        {
            if (!Present || ep.ReqType != CyConst.REQ_VENDOR || buf == null || buf.Length < len) return false;
            bool on = ep.Value != 0;
            Chip chip = null;
            if (ep.ReqCode >= 0xB2 && ep.ReqCode <= 0xB6 && !Chips.TryGetValue(ep.Value, out chip)) Chips[ep.Value] = chip = new Chip();
            if (ep.ReqCode >= 0xB7 && !toBoard) return false;
            switch (ep.ReqCode)
            {
                case 0xB2: // write the buffer to the chip: 16-bit words, register address in the top 7 bits
                    if (!toBoard) return false;
                    for (int i = 0; i + 1 < len; i += 2)
                    {
                        ushort word = (ushort)((buf[i] << 8) | buf[i + 1]);
                        chip.Words[word >> 9] = word;
                    }
                    chip.WriteStatus = 1;
                    return true;
                case 0xB3: // the register address to read from, most significant byte first
                    if (!toBoard) return false;
                    chip.ReadAddress = 0;
                    for (int i = 0; i < len; i++) chip.ReadAddress = (chip.ReadAddress << 8) | buf[i];
                    chip.WriteStatus = 1;
                    chip.ReadStatus = 0;
                    return true;
                case 0xB4: // the stored words from the read address on
                    if (toBoard) return false;
                    for (int i = 0; i + 1 < len; i += 2)
                    {
                        ushort word;
                        chip.Words.TryGetValue(chip.ReadAddress + i / 2, out word);
                        buf[i] = (byte)(word >> 8);
                        buf[i + 1] = (byte)word;
                    }
                    chip.ReadStatus = 1;
                    return true;
                case 0xB5:
                case 0xB6:
                    if (toBoard || len < 1) return false;
                    buf[0] = ep.ReqCode == 0xB5 ? chip.WriteStatus : chip.ReadStatus;
                    return true;
                case 0xB7: Resets++; return true;
                case 0xB8: Power = on; return true;
                case 0xB9: Led = on; return true;
                case 0xBA: ResetLine = on; return true;
                default: return false;
            }
        }
    }
}
