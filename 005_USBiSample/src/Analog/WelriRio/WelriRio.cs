/*
 * Drives a USB adapter through vendor control transfers on one CyUSB control endpoint, and exposes
 * it as a process-wide singleton through USBi. Construction builds a device list that reports plug
 * and unplug events. Each such event re-runs the VID/PID lookup that sets the device, the endpoint
 * and the connected flag, then tells PnPCallbackEvent subscribers. Every command sets the shared
 * endpoint's target, request type, code, value and index just before its transfer. Reads and
 * writes longer than 4096 bytes are split into register-aligned chunks by calling the same method
 * again, and each single transfer is confirmed by polling the device's write or read status.
 */
using System;
using System.Collections.Generic;
using CyUSB;
using System.Threading;

namespace Analog.WelriRio
{
    public sealed class WelriRio : IDisposable
    {
        public static WelriRio USBi { get { return singletonInst; } }

        /// <summary>
        /// VID and PID are looked up together in the device list to pick the adapter; if either
        /// differs from the device, initDevice finds nothing and every command returns false.
        /// </summary>
        readonly int idVendor = 0x456; // VID
        readonly int idProduct = 0x7031; // PID
        /// <summary>
        /// Set only by initDevice; ReadData and WriteData refuse to run while it is false.
        /// </summary>
        bool _bIsDeviceConnected = false;
        
        /// <summary>
        /// Vendor request codes, placed in the endpoint's ReqCode by the command methods below.
        /// </summary>
        readonly byte CMD_WRITE = 0xB2;
        readonly byte CMD_WRITE_READ = 0xB3;
        readonly byte CMD_READ = 0xB4;
        readonly byte CMD_CHECK_WRITE = 0xB5;
        readonly byte CMD_CHECK_READ = 0xB6;
        readonly byte CMD_RESET = 0xB7;
        readonly byte CMD_POWERBOARD = 0xB8;
        readonly byte CMD_LED = 0xB9;
        readonly byte CMD_RESET_TOGGLE = 0xBA;

        public enum CommsFormat : ushort 
        {
            I2C=0,
            SPI=1
        };

        /// <summary>
        /// Values 0 to 4 are the raw status byte the device returns; Exception (5) is produced only
        /// here, when the status read fails or the byte is above 4.
        /// </summary>
        public enum TransferStatus
        {
            None=0,
            Success=1,
            Writing=2,
            Failed=3,
            Error=4,
            Exception=5
        };

        /// <summary>
        /// Runs once, when the static singleton is initialised; the handler is passed to the device
        /// list so that later plug events reach PnP_Event_Handler.
        /// </summary>
        private WelriRio()
        {
            // Event Handler for PnP events
            _evHandler = new App_PnP_Callback(PnP_Event_Handler);

            // list of cypress usb
            _usbDevices = new USBDeviceList(CyConst.DEVICES_CYUSB, _evHandler); 
            initDevice();
        }

        /// <summary>
        /// Looks up the adapter by VID and PID among the listed devices and, when it is found,
        /// caches its control endpoint for all later commands.
        /// </summary>
        private void initDevice()
        {
            if (0 < _usbDevices.Count)
            {
                _dauDevice = _usbDevices[idVendor, idProduct] as CyUSBDevice;
            }

            if (null != _dauDevice)
            {
                _bIsDeviceConnected = true;
                _ctrlEndPt = _dauDevice.ControlEndPt;
            }
            else
            {
                _bIsDeviceConnected = false;
            }
        }


        public bool Reset()
        {
            if (null == _dauDevice || null == _ctrlEndPt)
                return false;

           // Any pending control transfer is aborted and the endpoint reset before the whole
           // device is reset.
           _ctrlEndPt.Abort();
           _ctrlEndPt.Reset();

            return _dauDevice.Reset();
        }

        public bool ResetDevice()
        {
            if (null == _ctrlEndPt) return false;

            _ctrlEndPt.Target = CyConst.TGT_DEVICE;
            _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
            _ctrlEndPt.ReqCode = CMD_RESET;
            _ctrlEndPt.Value = 0;
            _ctrlEndPt.Index = 0;

            // A zero-length data stage: the command is carried entirely in ReqCode, Value and
            // Index.
            int dataLen = 0;
            byte[] buf = new byte[0]; // empty buffer required for vendor cmmand

            return _ctrlEndPt.Write(ref buf, ref dataLen);
        }


        public bool ResetDeviceToggle(bool bEnabled)
        {
            if (null == _ctrlEndPt) return false;

            _ctrlEndPt.Target = CyConst.TGT_DEVICE;
            _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
            _ctrlEndPt.ReqCode = CMD_RESET_TOGGLE;
            // Value carries the on/off flag as 1 or 0.
            _ctrlEndPt.Value = (ushort)(bEnabled?0x1:0x0);
            _ctrlEndPt.Index = 0;

            int dataLen = 0;
            byte[] buf = new byte[0]; // empty buffer required for vendor cmmand

            return _ctrlEndPt.Write(ref buf, ref dataLen);
        }
        

        public bool PowerBoard(bool bEnablePower)
        {
            if (null == _ctrlEndPt) return false;

            _ctrlEndPt.Target = CyConst.TGT_DEVICE;
            _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
            _ctrlEndPt.ReqCode = CMD_POWERBOARD;
            _ctrlEndPt.Value = (ushort)(bEnablePower ? 0x1 : 0x0);
            _ctrlEndPt.Index = 0;

            int dataLen = 0;
            byte[] buf = new byte[0]; // empty buffer required for vendor cmmand

            return _ctrlEndPt.Write(ref buf, ref dataLen);
        }


        public bool EnableLED(bool bEnable)
        {
            if (null == _ctrlEndPt) return false;

            _ctrlEndPt.Target = CyConst.TGT_DEVICE;
            _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
            _ctrlEndPt.ReqCode = CMD_LED;
            _ctrlEndPt.Value = (ushort)((bEnable ==true)? 0x1 : 0x0);
            _ctrlEndPt.Index = 0;

            int dataLen = 0;
            byte[] buf = new byte[0]; // empty buffer required for vendor cmmand

            return _ctrlEndPt.Write(ref buf, ref dataLen);
        }


        /// <summary>
        /// Reads len bytes into buf from the register whose address bytes are in byteAddress. Above
        /// 4096 bytes the read is split, and byteAddress is overwritten with each chunk's start
        /// address, so the caller's array ends up holding the last chunk's address.
        /// </summary>
        public bool ReadData(ref byte[] buf, int len, ref byte[] byteAddress, int regByteLen, int chipAddress, CommsFormat format)
        {
            if (!_bIsDeviceConnected || null == _ctrlEndPt)
                return false;

            if (buf.Length < len) return false;

            int MAXLEN = 4096;

            if (len > MAXLEN)
            {
                if (regByteLen <= 0) return false;

                // Chunks are a whole number of registers: with regByteLen 3, MAXLEN becomes 4095.
                MAXLEN = (MAXLEN/regByteLen)*regByteLen;

                UInt16 addr=0;
                // A one-byte address is read from and written back to byteAddress[0] only.
                if (byteAddress.Length < 2)
                    addr = byteAddress[0];
                else
                    addr = (UInt16)((byteAddress[0] << 8) + byteAddress[1]);
                
                // For len 10000 and regByteLen 4, MAXLEN stays 4096 and total is 3: chunks of
                // 4096, 4096 and 1808 bytes, with the address advancing 1024 registers after each
                // of the first two.
                int total = (int)Math.Ceiling((float)len / (float)MAXLEN);  //number of times transfers to make
                byte[] tempBuf = new byte[MAXLEN];
                int dataIndex = 0;

                for (int i = 0; i < total; i++)
                {
                    // get subset of data to copy 
                    if (byteAddress.Length < 2)
                    {
                        byteAddress[0] = (byte)(addr & 0xFF);
                    }
                    else
                    {
                        byteAddress[0] = (byte)(addr >> 8);
                        byteAddress[1] = (byte)(addr & 0xFF);
                    }

                    int dataToCopy = Math.Min(MAXLEN, len - dataIndex);
                    // Each chunk is at most 4096 bytes, so this recursive call always takes the
                    // single-transfer branch.
                    if (!ReadData(ref tempBuf, dataToCopy, ref byteAddress, regByteLen, chipAddress, format))
                    {
                        return false; //failed, bye
                    }

                    int index = 0;
                    while (index < dataToCopy)
                    {
                        buf[dataIndex + index] = tempBuf[index];
                        index++;
                    }
                    // Advances by registers, not bytes; a one-byte address wraps when written
                    // back, because only its low byte is kept.
                    addr += (ushort)(dataToCopy / regByteLen);
                    dataIndex += dataToCopy;
                }
                return true;
            }
            else
            {

                // Index ends as 0x100 plus the format: 0x100 for I2C and 0x101 for SPI.
                UInt16 frmt = (ushort)format;
                frmt |= 0xFF00;
                frmt &= 0x1FF;

                _ctrlEndPt.Target = CyConst.TGT_DEVICE;
                _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
                _ctrlEndPt.ReqCode = CMD_WRITE_READ;
                _ctrlEndPt.Value = (ushort)chipAddress;
                _ctrlEndPt.Index = frmt;

                int bytesToWrite = byteAddress.Length;
                // The register address goes out first under the combined write-read request, and
                // the device must report that write done before the data is requested.
                bool rVal = _ctrlEndPt.Write(ref byteAddress, ref bytesToWrite);  //send raw address bytes
                if (false == rVal) return false;


                if (false == waitForWrite(chipAddress))
                {
                    return false;
                }

                _ctrlEndPt.Target = CyConst.TGT_DEVICE;
                _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
                _ctrlEndPt.ReqCode = CMD_READ;
                _ctrlEndPt.Value = (ushort)chipAddress;
                _ctrlEndPt.Index = frmt;

                // Fills buf directly; only after this is the read status polled to confirm the
                // transfer.
                if (false == _ctrlEndPt.Read(ref buf, ref len)) return false;

                return waitForRead(chipAddress);
            }
         
        }

        /// <summary>
        /// Writes len bytes of buf, whose first two bytes are the big-endian register address and
        /// the rest the data. The request fields are set before the length checks; in the chunked
        /// path each recursive call sets them again.
        /// </summary>
        public bool WriteData(ref byte[] buf, int len, int regByteLen, int chipAddress, CommsFormat format)
        {
            if (!_bIsDeviceConnected || null == _ctrlEndPt) return false;

            _ctrlEndPt.Target = CyConst.TGT_DEVICE;
            _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
            _ctrlEndPt.ReqCode = CMD_WRITE;
            _ctrlEndPt.Value = (ushort)chipAddress;
            _ctrlEndPt.Index = (ushort)(((ushort)format) | 0xFF00);
            _ctrlEndPt.Index &= 0x1FF;

            if (buf.Length < len) return false;

            int MAXLEN = 4096;

            if (len > MAXLEN)
            {
                if (regByteLen <= 0) return false;

                // Each chunk is two address bytes plus a whole number of registers: with
                // regByteLen 4, MAXLEN is 1023*4+2 = 4094.
                MAXLEN = ((MAXLEN - 2) / regByteLen) * regByteLen + 2;

                UInt16 addr = (UInt16)((buf[0] << 8) + buf[1]);

                // For len 10002 and regByteLen 4, the 10000 data bytes go in 3 chunks of 4092,
                // 4092 and 1816, and the address moves 1023 registers after each full chunk.
                int total = (int)Math.Ceiling((float)(len - 2) / (float)(MAXLEN - 2));  //number of times transfers to make
                byte[] tempBuf = new byte[MAXLEN];
                int dataIndex = 2;

                for (int i = 0; i < total; i++)
                {
                    // get subset of data to copy 
                    tempBuf[0] = (byte)(addr >> 8);
                    tempBuf[1] = (byte)(addr & 0xFF);

                    // Data starts after the two address bytes; on the last chunk index stops
                    // early, so only index bytes are sent.
                    int index = 2;

                    while (index < MAXLEN && dataIndex < len)
                    {
                        tempBuf[index] = buf[dataIndex];
                        ++dataIndex;
                        ++index;
                    }

                    if (!WriteData(ref tempBuf, index, regByteLen, chipAddress, format))
                    {
                        // failed, bye.
                        return false;
                    }
                    addr += (ushort)((index - 2) / regByteLen);
                }
                return true;
            }
            else
            {
                // This single transfer uses the CMD_WRITE request fields set at the top of the
                // method.
                if (!_ctrlEndPt.Write(ref buf, ref len)) return false;

                return waitForWrite(chipAddress);
            }
          
        }

        /// <summary>
        /// Reads one status byte for chipAddress; a failed read or a value above 4 gives Exception.
        /// </summary>
        public TransferStatus GetReadStatus(int chipAddress)
        {
            _ctrlEndPt.Target = CyConst.TGT_DEVICE;
            _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
            _ctrlEndPt.ReqCode = CMD_CHECK_READ;
            _ctrlEndPt.Value = (ushort)chipAddress;
            _ctrlEndPt.Index = 0;

            int dataLen =1;
            byte[] buf = new byte[1];

            if (!_ctrlEndPt.Read(ref buf, ref dataLen) || buf[0] > 0x4)
            {
                return TransferStatus.Exception;
            }

            return (TransferStatus)buf[0];
        }

        public TransferStatus GetWriteStatus(int chipAddress)
        {
            _ctrlEndPt.Target = CyConst.TGT_DEVICE;
            _ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
            _ctrlEndPt.ReqCode = CMD_CHECK_WRITE;
            _ctrlEndPt.Value = (ushort)chipAddress;
            _ctrlEndPt.Index = 0;

            int dataLen = 1;
            byte[] buf = new byte[1];

            if (!_ctrlEndPt.Read(ref buf, ref dataLen) || buf[0] > 0x4)
            {
                return TransferStatus.Exception;
            }

            return (TransferStatus)buf[0];
        }

        public bool IsDeivceConnected
        {
            get { return _bIsDeviceConnected; }
        }


        public delegate void PnPCallback(bool bDeviceConnected);

        public event PnPCallback PnPCallbackEvent;

        /// <summary>
        /// Polls the write status at most 101 times, spinning and then sleeping 1 ms on each try.
        /// It keeps polling only while the device reports Writing; Success returns true, while any
        /// other status, or running out of tries, returns false.
        /// </summary>
        private bool waitForWrite(int chipAddress)
        {  
            int count = 0;
            TransferStatus status;

             do 
             {
                System.Threading.Thread.SpinWait(100);
                count++;

                status = GetWriteStatus(chipAddress);

                if (TransferStatus.Success == status)
                {
                    return true;
                }
                Thread.Sleep(1);

            } while ((TransferStatus.Writing == status) && count <= 100);

            
            return false;
        }

        /// <summary>
        /// Same polling as waitForWrite, but the read counts as pending while the status is None
        /// rather than Writing.
        /// </summary>
        private bool waitForRead(int chipAddress)
        {
            int count = 0;
            TransferStatus status;

            do
            {
                System.Threading.Thread.SpinWait(100);
                count++;

                status = GetReadStatus(chipAddress);

                if (TransferStatus.Success == status)
                {
                    return true;
                }
                Thread.Sleep(1);

            } while ((TransferStatus.None == status) && count <= 100);


            return false;
        }

        /// <summary>
        /// Created during static initialisation, so the device is looked up on first use of the
        /// class.
        /// </summary>
        private static readonly WelriRio singletonInst = new WelriRio();
        private CyUSB.App_PnP_Callback _evHandler;
        private CyUSB.CyUSBDevice _dauDevice;
        private CyUSB.USBDeviceList _usbDevices;
        private CyUSB.CyControlEndPoint _ctrlEndPt;

        /// <summary>
        /// Removal drops the handle from the list and re-scans, which can still find another
        /// matching adapter; arrival adds the new device and re-scans. Subscribers get the current
        /// connected state after every event, including events that are neither arrival nor
        /// removal.
        /// </summary>
        void PnP_Event_Handler(IntPtr pnpEvent, IntPtr hRemovedDevice)
        {
            if (pnpEvent.Equals(CyConst.DBT_DEVICEREMOVECOMPLETE))
            {
                _usbDevices.Remove(hRemovedDevice);

                _dauDevice = null;
                initDevice();
            }

            if (pnpEvent.Equals(CyConst.DBT_DEVICEARRIVAL))
            {
                _usbDevices.Add();

                initDevice();
            }

            if (PnPCallbackEvent == null)
            {
                return;
            }
            else
            {
                PnPCallbackEvent.Invoke(_bIsDeviceConnected);
                return;
            }
        }

        /// <summary>
        /// Only the device list is disposed; the singleton stays reachable through USBi afterwards.
        /// </summary>
        public void Dispose()
        {
            if (_usbDevices != null)
                _usbDevices.Dispose();
        }
    }
}
