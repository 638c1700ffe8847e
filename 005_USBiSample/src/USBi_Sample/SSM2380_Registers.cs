/*
 * Builds a register map of eleven registers, each made of named bit fields with starting values
 * plus a 7-bit address field. Initialize creates every field and sets its Data. It then hands the
 * fields, along with the matching member of SSM2380_Registers_specmap, to a Register constructor
 * that takes this group as its owner. The results are kept in private fields and exposed through
 * read-only _PROP properties. Only the parameterless constructor runs Initialize, so the
 * properties return registers only for instances created that way.
 */
using System.Windows.Forms;
using Analog.Data;
using Analog.FixInt;

#region SSM2380_Registers Class Definition

namespace USBi_Sample
{
    /// <summary>
    /// A RegisterGroup whose base receives an empty IRegister array in both constructors; the
    /// registers built here are held in the private Register fields below.
    /// </summary>
    class SSM2380_Registers : RegisterGroup
    {
        private RegisterGroup _registers;
        /// <summary>
        /// One field per register, assigned only inside Initialize; each stays null until
        /// Initialize has run.
        /// </summary>
        private Register _LVOLCTRL, _RVOLCTRL, _MODECTRL, _ALCCTRL1, _ALCCTRL2, _SDWN, _ERROR, _ERRCLR, _RESET, _TEST1, _TEST2;

        #region Constructors

        /// <summary>
        /// Passes owner and name to the base with an empty register array and does not call
        /// Initialize, so every _PROP getter returns null on an instance built with this
        /// constructor.
        /// </summary>
        public SSM2380_Registers(object owner, string name) : base(owner, name, new IRegister[0])
        {
        }

        public SSM2380_Registers() : base(new IRegister[0])
        {
            // Initialize has to run here because it is the only place the register fields are
            // assigned.
            this.Initialize();
        }
        #endregion

        #region Initialize Method

        /// <summary>
        /// Every register is built with the same steps. First it creates the 7-bit address field
        /// and sets its index. Next it creates the data fields from the top bits downward and sets
        /// each one's Data. Finally it passes the fields to Register lowest bit first, with the
        /// address last. Indexes run 0 to 10 in build order. The IntField and IntListField widths
        /// plus one per BoolField add up to nine for every register, for example 6+1+1+1 for
        /// LVOLCTRL.
        /// </summary>
        private void Initialize()
        {
            // A single specmap instance supplies the spec member given to each Register, matched
            // by name: specs.LVOLCTRL for LVOLCTRL, specs.TEST2 for TEST2, and so on.
            SSM2380_Registers_specmap specs = new SSM2380_Registers_specmap();

            // LVOLCTRL Register 
            IntField i_LVOLCTRL_Address = new IntField("LVOLCTRL Address", true, 7);
            // Address index 0; the registers after it take 1 through 10 in the order they are
            // built in this method.
            i_LVOLCTRL_Address.Data = 0;
            BoolField d8_LVOLCTRL_D8_DUMMY = new BoolField("LVOLCTRL_D8_DUMMY", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d8_LVOLCTRL_D8_DUMMY.Data = 0;
            BoolField d7_LVOLCTRL_D7_LTOR = new BoolField("LVOLCTRL_D7_LTOR", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d7_LVOLCTRL_D7_LTOR.Data = 0;
            BoolField d6_LVOLCTRL_D6_MUTE = new BoolField("LVOLCTRL_D6_MUTE", new NameInt("unmute", 0), new NameInt("mute", 1));
            d6_LVOLCTRL_D6_MUTE.Data = 0;
            // The list names 47 codes, 0 to 46, in 0.5 dB steps starting at 1 dB, so a label's
            // value is 1 + 0.5 × code; the 6-bit field could hold up to 63, but codes 47 to 63
            // have no named entry.
            IntListField d5d0_LVOLCTRL_D5D0_VOLUME = new IntListField("LVOLCTRL_D5D0_VOLUME", true, 6, new NameInt("000000 = 1dB", 0), new NameInt("000001 = 1.5dB", 1), new NameInt("000010 = 2dB", 2), new NameInt("000011 = 2.5dB", 3), new NameInt("000100 = 3dB", 4), new NameInt("000101 = 3.5dB", 5), new NameInt("000110 = 4dB", 6), new NameInt("000111 = 4.5dB", 7), new NameInt("001000 = 5dB", 8), new NameInt("001001 = 5.5dB", 9), new NameInt("001010 = 6dB", 10), new NameInt("001011 = 6.5dB", 11), new NameInt("001100 = 7dB", 12), new NameInt("001101 = 7.5dB", 13), new NameInt("001110 = 8dB", 14), new NameInt("001111 = 8.5dB", 15), new NameInt("010000 = 9dB", 16), new NameInt("010001 = 9.5dB", 17), new NameInt("010010 = 10dB", 18), new NameInt("010011 = 10.5dB", 19), new NameInt("010100 = 11dB", 20), new NameInt("010101 = 11.5dB", 21), new NameInt("010110 = 12dB", 22), new NameInt("010111 = 12.5dB", 23), new NameInt("011000 = 13dB", 24), new NameInt("011001 = 13.5dB", 25), new NameInt("011010 = 14dB", 26), new NameInt("011011 = 14.5dB", 27), new NameInt("011100 = 15dB", 28), new NameInt("011101 = 15.5dB", 29), new NameInt("011110 = 16dB", 30), new NameInt("011111 = 16.5dB", 31), new NameInt("100000 = 17dB", 32), new NameInt("100001 = 17.5dB", 33), new NameInt("100010 = 18dB (default)", 34), new NameInt("100011 = 18.5dB", 35), new NameInt("100100 = 19dB", 36), new NameInt("100101 = 19.5dB", 37), new NameInt("100110 = 20dB", 38), new NameInt("100111 = 20.5dB", 39), new NameInt("101000 = 21dB", 40), new NameInt("101001 = 21.5dB", 41), new NameInt("101010 = 22dB", 42), new NameInt("101011 = 22.5dB", 43), new NameInt("101100 = 23dB", 44), new NameInt("101101 = 23.5dB", 45), new NameInt("101110 = 24dB", 46));
            // Code 34 gives 1 + 0.5 × 34 = 18 dB, the entry labelled as the default.
            d5d0_LVOLCTRL_D5D0_VOLUME.Data = 34;

            _LVOLCTRL = new Register(this, "LVOLCTRL Register", specs.LVOLCTRL, d5d0_LVOLCTRL_D5D0_VOLUME, d6_LVOLCTRL_D6_MUTE, d7_LVOLCTRL_D7_LTOR, d8_LVOLCTRL_D8_DUMMY, i_LVOLCTRL_Address);

            //RVOLCTRL Register 
            IntField i_RVOLCTRL_Address = new IntField("RVOLCTRL Address", true, 7);
            // RVOLCTRL mirrors LVOLCTRL field for field, with the D7 bit named RTOL instead of
            // LTOR and address index 1.
            i_RVOLCTRL_Address.Data = 1;
            BoolField d8_RVOLCTRL_D8_DUMMY = new BoolField("RVOLCTRL_D8_DUMMY", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d8_RVOLCTRL_D8_DUMMY.Data = 0;
            BoolField d7_RVOLCTRL_D7_RTOL = new BoolField("RVOLCTRL_D7_RTOL", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d7_RVOLCTRL_D7_RTOL.Data = 0;
            BoolField d6_RVOLCTRL_D6_MUTE = new BoolField("RVOLCTRL_D6_MUTE", new NameInt("unmute", 0), new NameInt("mute", 1));
            d6_RVOLCTRL_D6_MUTE.Data = 0;
            // Same 47-entry table as the left volume field; a change to the labels or range has to
            // be made in both lists to keep the two registers alike.
            IntListField d5d0_RVOLCTRL_D5D0_VOLUME = new IntListField("RVOLCTRL_D5D0_VOLUME", true, 6, new NameInt("000000 = 1dB", 0), new NameInt("000001 = 1.5dB", 1), new NameInt("000010 = 2dB", 2), new NameInt("000011 = 2.5dB", 3), new NameInt("000100 = 3dB", 4), new NameInt("000101 = 3.5dB", 5), new NameInt("000110 = 4dB", 6), new NameInt("000111 = 4.5dB", 7), new NameInt("001000 = 5dB", 8), new NameInt("001001 = 5.5dB", 9), new NameInt("001010 = 6dB", 10), new NameInt("001011 = 6.5dB", 11), new NameInt("001100 = 7dB", 12), new NameInt("001101 = 7.5dB", 13), new NameInt("001110 = 8dB", 14), new NameInt("001111 = 8.5dB", 15), new NameInt("010000 = 9dB", 16), new NameInt("010001 = 9.5dB", 17), new NameInt("010010 = 10dB", 18), new NameInt("010011 = 10.5dB", 19), new NameInt("010100 = 11dB", 20), new NameInt("010101 = 11.5dB", 21), new NameInt("010110 = 12dB", 22), new NameInt("010111 = 12.5dB", 23), new NameInt("011000 = 13dB", 24), new NameInt("011001 = 13.5dB", 25), new NameInt("011010 = 14dB", 26), new NameInt("011011 = 14.5dB", 27), new NameInt("011100 = 15dB", 28), new NameInt("011101 = 15.5dB", 29), new NameInt("011110 = 16dB", 30), new NameInt("011111 = 16.5dB", 31), new NameInt("100000 = 17dB", 32), new NameInt("100001 = 17.5dB", 33), new NameInt("100010 = 18dB (default)", 34), new NameInt("100011 = 18.5dB", 35), new NameInt("100100 = 19dB", 36), new NameInt("100101 = 19.5dB", 37), new NameInt("100110 = 20dB", 38), new NameInt("100111 = 20.5dB", 39), new NameInt("101000 = 21dB", 40), new NameInt("101001 = 21.5dB", 41), new NameInt("101010 = 22dB", 42), new NameInt("101011 = 22.5dB", 43), new NameInt("101100 = 23dB", 44), new NameInt("101101 = 23.5dB", 45), new NameInt("101110 = 24dB", 46));
            d5d0_RVOLCTRL_D5D0_VOLUME.Data = 34;

            _RVOLCTRL = new Register(this, "RVOLCTRL Register", specs.RVOLCTRL, d5d0_RVOLCTRL_D5D0_VOLUME, d6_RVOLCTRL_D6_MUTE, d7_RVOLCTRL_D7_RTOL, d8_RVOLCTRL_D8_DUMMY, i_RVOLCTRL_Address);

            //MODECTRL Register 
            IntField i_MODECTRL_Address = new IntField("MODECTRL Address", true, 7);
            i_MODECTRL_Address.Data = 2;
            // A 3-bit placeholder for D8 to D6, held at 0, so the MODECTRL widths total
            // 3+2+1+1+1+1 = 9.
            IntField d8d6_MODECTRL_D8D6_DUMMY = new IntField("MODECTRL_D8D6_DUMMY", true, 3);
            d8d6_MODECTRL_D8D6_DUMMY.Data = 0;
            IntListField d5d4_MODECTRL_D5D4_EDGE = new IntListField("MODECTRL_D5D4_EDGE", true, 2, new NameInt("00 = normal (default)", 0), new NameInt("01 = slow", 1), new NameInt("10 = slow -", 2), new NameInt("11 = slow - -", 3));
            d5d4_MODECTRL_D5D4_EDGE.Data = 0;
            BoolField d3_MODECTRL_D3_OCREC = new BoolField("MODECTRL_D3_OCREC", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            // OCREC and OTREC both start at 1 (Enabled); every other BoolField in this method
            // starts at 0.
            d3_MODECTRL_D3_OCREC.Data = 1;
            BoolField d2_MODECTRL_D2_OTREC = new BoolField("MODECTRL_D2_OTREC", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d2_MODECTRL_D2_OTREC.Data = 1;
            BoolField d1_MODECTRL_D1_R2L = new BoolField("MODECTRL_D1_R2L", new NameInt("no mix", 0), new NameInt("mix", 1));
            d1_MODECTRL_D1_R2L.Data = 0;
            BoolField d0_MODECTRL_D0_L2R = new BoolField("MODECTRL_D0_L2R", new NameInt("no mix", 0), new NameInt("mix", 1));
            d0_MODECTRL_D0_L2R.Data = 0;

            _MODECTRL = new Register(this, "MODECTRL Register", specs.MODECTRL, d0_MODECTRL_D0_L2R, d1_MODECTRL_D1_R2L, d2_MODECTRL_D2_OTREC, d3_MODECTRL_D3_OCREC, d5d4_MODECTRL_D5D4_EDGE, d8d6_MODECTRL_D8D6_DUMMY, i_MODECTRL_Address);

            //ALCCTRL1 Register 
            IntField i_ALCCTRL1_Address = new IntField("ALCCTRL1 Address", true, 7);
            i_ALCCTRL1_Address.Data = 3;
            // 3 bits wide, so together with RTIME and ATIME the widths total 3+3+3 = 9; it is held
            // at 0.
            IntField d7_ALCCTRL1_D7_DUMMY = new IntField("ALCCTRL1_D7_DUMMY", true, 3);
            d7_ALCCTRL1_D7_DUMMY.Data = 0;
            // Each code doubles the step time from 4 ms, so a label reads 4 ms × 2^code; code 7
            // gives 4 × 128 = 512 ms.
            IntListField d5d3_ALCCTRL1_D5D3_RTIME = new IntListField("ALCCTRL1_D5D3_RTIME", true, 3, new NameInt("000 = 4ms / step", 0), new NameInt("001 = 8ms / step", 1), new NameInt("010 = 16ms / step", 2), new NameInt("011 = 32ms / step", 3), new NameInt("100 = 64ms / step", 4), new NameInt("101 = 128ms / step (default)", 5), new NameInt("110 = 256ms / step", 6), new NameInt("111 = 512ms / step", 7));
            // Code 5 gives 4 × 2^5 = 128 ms, the entry marked as the default.
            d5d3_ALCCTRL1_D5D3_RTIME.Data = 5;
            // Same doubling from 32 µs, 32 × 2^code: default code 3 gives 32 × 8 = 256 µs, and
            // code 5 gives 32 × 32 = 1024 µs, labelled 1ms.
            IntListField d2d0_ALCCTRL1_D2D0_ATIME = new IntListField("ALCCTRL1_D2D0_ATIME", true, 3, new NameInt("000 = 32us / step", 0), new NameInt("001 = 64us / step", 1), new NameInt("010 = 128us / step", 2), new NameInt("011 = 256us / step (default)", 3), new NameInt("100 = 512us / step", 4), new NameInt("101 = 1ms / step", 5), new NameInt("110 = 2ms / step", 6), new NameInt("111 = 4ms / step", 7));
            d2d0_ALCCTRL1_D2D0_ATIME.Data = 3;

            _ALCCTRL1 = new Register(this, "ALCCTRL1 Register", specs.ALCCTRL1, d2d0_ALCCTRL1_D2D0_ATIME, d5d3_ALCCTRL1_D5D3_RTIME, d7_ALCCTRL1_D7_DUMMY, i_ALCCTRL1_Address);
            //ALCCTRL2 Register 
            IntField i_ALCCTRL2_Address = new IntField("ALCCTRL2 Address", true, 7);
            i_ALCCTRL2_Address.Data = 4;
            IntField d8_ALCCTRL2_D8_DUMMY = new IntField("ALCCTRL2_D8_DUMMY", true, 1);
            d8_ALCCTRL2_D8_DUMMY.Data = 0;
            BoolField d7_ALCCTRL2_D7_ALC_EN = new BoolField("ALCCTRL2_D7_ALC_EN", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d7_ALCCTRL2_D7_ALC_EN.Data = 0;
            // Four codes in 2 bits; Data 2 selects the entry marked as the default.
            IntListField d6d5_ALCCTRL2_D6D5_COMP = new IntListField("ALCCTRL2_D6D5_COMP", true, 2, new NameInt("00 = Limiter", 0), new NameInt("01 = Compression 1", 1), new NameInt("10 = Compression 2(default)", 2), new NameInt("11 = Compression 3", 3));
            d6d5_ALCCTRL2_D6D5_COMP.Data = 2;
            // Holds 0 or 1 through a two-entry list rather than a BoolField; it starts at 0, the
            // entry marked as the default.
            IntListField d4_ALCCTRL2_D4_ALCLV_FIX = new IntListField("ALCCTRL2_D4_ALCLV_FIX", true, 1, new NameInt("0 = Track Supply(default)", 0), new NameInt("1 = Fixed Level", 1));
            d4_ALCCTRL2_D4_ALCLV_FIX.Data = 0;
            // Sixteen entries cover every 4-bit code, and each label gives a percentage and a
            // second figure; Data 11 selects the entry marked as the default.
            IntListField d3d0_ALCCTRL2_D3D0_ALCLV = new IntListField("ALCCTRL2_D3D0_ALCLV", true, 4, new NameInt("0000 = 77% / 2.59", 0), new NameInt("0001 = 78.1% / 2.71", 1), new NameInt("0010 = 79.1% / 2.83", 2), new NameInt("0011 = 80.2% / 2.95", 3), new NameInt("0100 = 81.4% / 3.06", 4), new NameInt("0101 = 82.5% / 3.18", 5), new NameInt("0110 = 83.7% / 3.3", 6), new NameInt("0111 = 85% / 3.42", 7), new NameInt("1000 = 86.2% / 3.54", 8), new NameInt("1001 = 87.5% / 3.65", 9), new NameInt("1010 = 88.9% / 3.77", 10), new NameInt("1011 = 90.3% / 3.89(default)", 11), new NameInt("1100 = 91.7% / 4.01", 12), new NameInt("1101 = 93.2% / 4.13", 13), new NameInt("1110 = 94.7% / 4.25", 14), new NameInt("1111 = 96.3% / 4.36", 15));
            d3d0_ALCCTRL2_D3D0_ALCLV.Data = 11;

            _ALCCTRL2 = new Register(this, "ALCCTRL2 Register", specs.ALCCTRL2, d3d0_ALCCTRL2_D3D0_ALCLV, d4_ALCCTRL2_D4_ALCLV_FIX, d6d5_ALCCTRL2_D6D5_COMP, d7_ALCCTRL2_D7_ALC_EN, d8_ALCCTRL2_D8_DUMMY, i_ALCCTRL2_Address);
            //SDWN Register 
            IntField i_SDWN_Address = new IntField("SDWN Address", true, 7);
            i_SDWN_Address.Data = 5;
            // Seven placeholder bits, D8 to D2, held at 0, leaving D1 and D0 for the two 1-bit
            // fields below.
            IntField d8d2_SDWN_D8D2_DUMMY = new IntField("SDWN_D8D2_DUMMY", true, 7);
            d8d2_SDWN_D8D2_DUMMY.Data = 0;
            IntListField d1_SDWN_D1_STDNR = new IntListField("SDWN_D1_STDNR", true, 1, new NameInt("0 = Power Up", 0), new NameInt("1 = Power Down(default)", 1));
            // STDNR and STDNL both start at 1, the entries labelled Power Down(default).
            d1_SDWN_D1_STDNR.Data = 1;
            IntListField d0_SDWN_D0_STDNL = new IntListField("SDWN_D0_STDNL", true, 1, new NameInt("0 = Power Up", 0), new NameInt("1 = Power Down(default)", 1));
            d0_SDWN_D0_STDNL.Data = 1;

            _SDWN = new Register(this, "SDWN Register", specs.SDWN, d0_SDWN_D0_STDNL, d1_SDWN_D1_STDNR, d8d2_SDWN_D8D2_DUMMY, i_SDWN_Address);
            //ERROR Register 
            IntField i_ERROR_Address = new IntField("ERROR Address", true, 7);
            i_ERROR_Address.Data = 6;
            // Five placeholder bits above the four flags; every ERROR field starts at 0.
            IntField d8d4_ERROR_D8D4_DUMMY = new IntField("ERROR_D8D4_DUMMY", true, 5);
            d8d4_ERROR_D8D4_DUMMY.Data = 0;
            BoolField d3_ERROR_D3_OCR = new BoolField("ERROR_D3_OCR", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d3_ERROR_D3_OCR.Data = 0;
            BoolField d2_ERROR_D2_OCL = new BoolField("ERROR_D2_OCL", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d2_ERROR_D2_OCL.Data = 0;
            BoolField d1_ERROR_D1_OTW = new BoolField("ERROR_D1_OTW", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d1_ERROR_D1_OTW.Data = 0;
            BoolField d0_ERROR_D0_OTP = new BoolField("ERROR_D0_OTP", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d0_ERROR_D0_OTP.Data = 0;

            _ERROR = new Register(this, "ERROR Register", specs.ERROR, d0_ERROR_D0_OTP, d1_ERROR_D1_OTW, d2_ERROR_D2_OCL, d3_ERROR_D3_OCR, d8d4_ERROR_D8D4_DUMMY, i_ERROR_Address);
            //ERRCLR Register 
            IntField i_ERRCLR_Address = new IntField("ERRCLR Address", true, 7);
            i_ERRCLR_Address.Data = 7;
            // The whole 9-bit data part is a single IntField; it and RESET's field are the only
            // fields in this method built with false as the second argument.
            IntField d8d0_ERRCLR_D8D0_ERRCLRBITS = new IntField("ERRCLR_D8D0_ERRCLRBITS", false, 9);
            d8d0_ERRCLR_D8D0_ERRCLRBITS.Data = 0;

            _ERRCLR = new Register(this, "ERRCLR Register", specs.ERRCLR, d8d0_ERRCLR_D8D0_ERRCLRBITS, i_ERRCLR_Address);
            //RESET Register 
            IntField i_RESET_Address = new IntField("RESET Address", true, 7);
            i_RESET_Address.Data = 8;
            // Same layout as ERRCLR: one 9-bit IntField built with false, starting at 0, under
            // address index 8.
            IntField d8d0_RESET_D8D0_RESETBITS = new IntField("RESET_D8D0_RESETBITS", false, 9);
            d8d0_RESET_D8D0_RESETBITS.Data = 0;

            _RESET = new Register(this, "RESET Register", specs.RESET, d8d0_RESET_D8D0_RESETBITS, i_RESET_Address);
            //TEST1 Register 
            IntField i_TEST2_Address1 = new IntField("TEST2 Address", true, 7);
            // Address index 9, the next after RESET; this field is the address passed to the TEST1
            // register below.
            i_TEST2_Address1.Data = 9;
            IntField d8d7_TEST1_D8D7_DUMMY = new IntField("TEST1_D8D7_DUMMY", true, 2);
            d8d7_TEST1_D8D7_DUMMY.Data = 0;
            BoolField d6_TEST1_D6_LSB_OFF = new BoolField("TEST1_D6_LSB_OFF", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d6_TEST1_D6_LSB_OFF.Data = 0;
            // A 2-bit list running from 0, labelled min, to 3, labelled max; it starts at 0, the
            // entry marked as the default.
            IntListField d5d4_TEST1_D5D4_LPMODE = new IntListField("TEST1_D5D4_LPMODE", true, 2, new NameInt("00 = (min)(default)", 0), new NameInt("01 = reduce1", 1), new NameInt("10 = reduce2", 2), new NameInt("11 = reduce3(max)", 3));
            d5d4_TEST1_D5D4_LPMODE.Data = 0;
            BoolField d3_TEST1_D3_OTPOFF = new BoolField("TEST1_D3_OTPOFF", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d3_TEST1_D3_OTPOFF.Data = 0;
            BoolField d2_TEST1_D2_LPFOFF = new BoolField("TEST1_D2_LPFOFF", new NameInt("Disabled", 0), new NameInt("Enabled", 1));
            d2_TEST1_D2_LPFOFF.Data = 0;
            // Data 1 selects the entry marked as the default among the four labelled codes.
            IntListField d1d0_TEST1_D1D0_LPF = new IntListField("TEST1_D1D0_LPF", true, 2, new NameInt("00 = 3.8Hz", 0), new NameInt("01 = 10.5Hz(default)", 1), new NameInt("10 = 17.2Hz", 2), new NameInt("11 = 23.7Hz", 3));
            d1d0_TEST1_D1D0_LPF.Data = 1;

            _TEST1 = new Register(this, "TEST1 Register", specs.TEST1, d1d0_TEST1_D1D0_LPF, d2_TEST1_D2_LPFOFF, d3_TEST1_D3_OTPOFF, d5d4_TEST1_D5D4_LPMODE, d6_TEST1_D6_LSB_OFF, d8d7_TEST1_D8D7_DUMMY, i_TEST2_Address1);

            //TEST2 Register 
            IntField i_TEST2_Address = new IntField("TEST2 Address", true, 7);
            i_TEST2_Address.Data = 10;
            // Declared 7 bits wide, so with the 2-bit ITRIM field the TEST2 data widths total 7 +
            // 2 = 9.
            IntField d8d2_TEST2_D8D2_DUMMY = new IntField("TEST2_D8D2_DUMMY", true, 7);
            d8d2_TEST2_D8D2_DUMMY.Data = 0;
            // Two bits with four labelled codes; Data 0 is the entry marked as the default.
            IntListField d2d0_TEST2_D2D0_ITRIM = new IntListField("TEST2_D2D0_ITRIM", true, 2, new NameInt("00 (default)", 0), new NameInt("01 = -3.5%", 1), new NameInt("10 = -6.7%", 2), new NameInt("11 = -10%", 3));
            d2d0_TEST2_D2D0_ITRIM.Data = 0;

            // Last register built; once this line runs, all eleven register fields are assigned
            // and every _PROP getter returns a Register.
            _TEST2 = new Register(this, "TEST2 Register", specs.TEST2, d2d0_TEST2_D2D0_ITRIM, d8d2_TEST2_D8D2_DUMMY, i_TEST2_Address);
        }
        #endregion

        #region Register Properties

        /// <summary>
        /// Each getter returns the instance created in Initialize, the same object on every call;
        /// none has a setter, so callers cannot replace a register from outside.
        /// </summary>
        public Register LVOLCTRL_PROP
        {
            get { return _LVOLCTRL; }
        }
        public Register RVOLCTRL_PROP
        {
            get { return _RVOLCTRL; }
        }
        public Register MODECTRL_PROP
        {
            get { return _MODECTRL; }
        }
        public Register ALCCTRL1_PROP
        {
            get { return _ALCCTRL1; }
        }
        public Register ALCCTRL2_PROP
        {
            get { return _ALCCTRL2; }
        }
        public Register SDWN_PROP
        {
            get { return _SDWN; }
        }
        public Register ERROR_PROP
        {
            get { return _ERROR; }
        }
        public Register ERRCLR_PROP
        {
            get { return _ERRCLR; }
        }
        public Register RESET_PROP
        {
            get { return _RESET; }
        }
        public Register TEST1_PROP
        {
            get { return _TEST1; }
        }
        public Register TEST2_PROP
        {
            get { return _TEST2; }
        }
        #endregion
    }
}
#endregion
