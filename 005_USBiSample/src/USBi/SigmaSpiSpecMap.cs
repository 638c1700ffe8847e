/*
 * Extends the base SPI spec map with public memory fields for NOP code, safeload data and
 * addresses, data capture, RAM, and serial input and output. It also defines a register group that
 * exposes such a map and its registers through read-only properties.
 */
using System;
using Analog.Data;
using Analog.FixInt;
using Analog.BaseLib.IC;

namespace USBi
{
   public class SigmaSpiSpecMap : BaseSpiSpecMap
   {
        public Byte[] NopCode; 
        public MemoryField SafeLoadDataRegs; 
        public MemoryField SafeLoadAddressRegs;
        public MemoryField DataCaptureRegs;
        public MemoryField RAMReg;
        public MemoryField SerialOutputRegs;
        public MemoryField SerialInputReg;
  
        public SigmaSpiSpecMap() : base()
        {
        }

    }

        public class SigmaRegisters : RegisterGroup
        {
            protected SigmaSpiSpecMap _spiMap;
            protected Register _core;
            protected Register _ram; 
            protected RegisterGroup _serialOutputs; 
            protected Register _serialInput;
            protected IRegisterGroup[] _downLoadGroups;
           
  
            public SigmaSpiSpecMap SpiMap { get { return _spiMap; } }
            public Register Core { get { return _core; } }
            public Register RAM { get { return _ram; } }
            public RegisterGroup SerialOutputs { get { return _serialOutputs; } }
            public Register SerialInput { get { return _serialInput; } }

                  
            /// <summary>
            /// An empty loose group created with each instance, so HWConfiguration is never null
            /// unless a subclass replaces it.
            /// </summary>
            protected IRegisterGroup _hwConfiguration = new RegisterLooseGroup("HWConFiguration");
        
            /// <summary>
            /// Starts with no registers; apart from HWConfiguration, every exposed field stays null
            /// until a subclass assigns it.
            /// </summary>
            public SigmaRegisters(object owner, string name)
                : base(owner, name, new IRegister[0])
            {
            }
          
            /// <summary>
            /// Virtual, so a subclass can supply its own download groups instead of returning the
            /// field.
            /// </summary>
            public virtual IRegisterGroup[] DownLoadGroups
            {
                get { return _downLoadGroups;}
            }    
        
            public IRegisterGroup HWConfiguration
            {
                get { return _hwConfiguration; }
            }
   
        
        }
}
