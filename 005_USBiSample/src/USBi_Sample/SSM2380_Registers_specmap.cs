using Analog.Data;
using Analog.FixInt;
using Analog.BaseLib.IC;

namespace USBi_Sample
{
    /// <summary>
    /// Holds one MemoryField per register at consecutive addresses 0x0 through 0xA, with no gaps.
    /// The constructor must create each field, since the declarations start out null.
    /// </summary>
    class SSM2380_Registers_specmap : BaseSpiSpecMap
    {
        // Address 0x0
        public MemoryField LVOLCTRL;

        // Address 0x1
        public MemoryField RVOLCTRL;

        //Address 0x2
        public MemoryField MODECTRL;

        //Address 0x3
        public MemoryField ALCCTRL1;

        // Address 0x4
        public MemoryField ALCCTRL2;

        // Address 0x5
        public MemoryField SDWN;

        // Address 0x6
        public MemoryField ERROR;

        // Address 0x7
        public MemoryField ERRCLR;

        // Address 0x8
        public MemoryField RESET;

        // Address 0x9
        public MemoryField TEST1;

        // Address 0xA
        public MemoryField TEST2;

        /// <summary>
        /// Every register is built with the same two numeric arguments after its address, so all
        /// eleven share one layout. Only the address and the name string tell them apart. A new
        /// register should follow this pattern unless its size differs.
        /// </summary>
        public SSM2380_Registers_specmap()
        {
            // Address 0x0
            LVOLCTRL = new MemoryField(0x0, 2, 2, "LVOLCTRLRegister");

            // Address 0x1
            RVOLCTRL = new MemoryField(0x1, 2, 2, "RVOLCTRLRegister");

            //Address 0x2
            MODECTRL = new MemoryField(0x2, 2, 2, "MODECTRLRegister");

            //Address 0x3
            ALCCTRL1 = new MemoryField(0x3, 2, 2, "ALCCTRL1Register");

            // Address 0x4
            ALCCTRL2 = new MemoryField(0x4, 2, 2, "ALCCTRL2Register");

            // Address 0x5
            SDWN = new MemoryField(0x5, 2, 2, "SDWNRegister");

            // Address 0x6
            ERROR = new MemoryField(0x6, 2, 2, "ERRORRegister");

            // Address 0x7
            ERRCLR = new MemoryField(0x7, 2, 2, "ERRCLRRegister");

            // Address 0x8
            RESET = new MemoryField(0x8, 2, 2, "RESETRegister");

            // Address 0x9
            TEST1 = new MemoryField(0x9, 2, 2, "TEST1Register");

            // Address 0xA
            TEST2 = new MemoryField(0xA, 2, 2, "TEST2Register");
        }

    }
}
