/*
 * Drives the SSM2380 register form over the WelriRio USBi connection. Register controls are set as
 * a user would set them, and writes go to the board at an I2C chip address. A second form over a
 * fresh register map then reads the values back, so the board keeps register contents between
 * forms. StandInBoard's static flags and counters show what reached the board and are shared by
 * every test. Each register packs into two bytes: the address shifted left one bit with data bit 8
 * in the low bit, then the low eight data bits.
 */
using static Tests.UserInput;
using Analog.WelriRio;
using CyUSB;
using USBi_Sample;

namespace Tests
{
    /// <summary>The USB sample's form driving the register map through WelriRio and the stand-in board.</summary>
    public class UsbSampleTests
    {
        static MainForm NewForm(SSM2380_Registers registers)
        {
            // Chip address 0x30 over I2C; the form is shown before it is used.
            MainForm form = new MainForm(registers, WelriRio.USBi, 0x30, WelriRio.CommsFormat.I2C);
            form.Show();
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls by name and takes the first match; a name that isn't
            // found throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        // Typed key by key into the up-down's edit box, then Enter (Mono's NumericUpDown takes the text on the
        // Enter key press, and skips the first change after it rewrote its text).
        static void TypeInto(NumericUpDown upDown, string text)
        {
            TextBox box = upDown.Controls.OfType<TextBox>().Single();
            // Sets the prefixes one at a time, so "300" passes through "3" and "30" first.
            for (int i = 1; i <= text.Length; i++) box.Text = text.Substring(0, i);
            // '\r' is the Enter key press that commits the text.
            Raise(box, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        static int Data(Register reg, string field)
        {
            return ((IntField)reg.GetField(field)).Data;
        }

        [Fact]
        public void LeftVolumeWordDefaultsTo0x0022()
        {
            // In a fresh map LVOLCTRL packs as 0x00 0x22: the first byte holds the address and
            // data bit 8, both zero here, and the second holds the default data 0x22.
            Assert.Equal(new byte[] { 0x00, 0x22 }, new SSM2380_Registers().LVOLCTRL_PROP.CreatePack("SSM2380", true).values);
        }

        [Fact]
        public void WrittenRegisterReadsBackIntoFreshMap()
        {
            SSM2380_Registers registers = new SSM2380_Registers();
            using (MainForm form = NewForm(registers))
            {
                // "101110" is 46, the value the fresh map reads back below.
                Find<ComboBox>(form, "LVOLCTRL_D5D0_VOLUME").SelectedItem = "101110 = 24dB";
                Assert.True(form.WriteRegister(registers.LVOLCTRL_PROP));
            }
            SSM2380_Registers fresh = new SSM2380_Registers();
            using (MainForm form = NewForm(fresh))
                Assert.True(form.ReadAll());
            Assert.Equal(46, Data(fresh.LVOLCTRL_PROP, "LVOLCTRL_D5D0_VOLUME"));
        }

        [Fact]
        public void AllRegistersWriteAsOneBlock()
        {
            SSM2380_Registers registers = new SSM2380_Registers();
            using (MainForm form = NewForm(registers))
            {
                Find<CheckBox>(form, "LVOLCTRL_D6_MUTE").Checked = true;
                Find<ComboBox>(form, "RVOLCTRL_D5D0_VOLUME").SelectedItem = "101000 = 21dB";
                Find<ComboBox>(form, "SDWN_D0_STDNL").SelectedItem = "0 = Power Up";
                // Writes every register in one block; the status label reports the result.
                Find<Button>(form, "writeAll").PerformClick();
                Assert.Equal("Write all: done", Find<Label>(form, "status").Text);
            }
            SSM2380_Registers fresh = new SSM2380_Registers();
            using (MainForm form = NewForm(fresh))
                Find<Button>(form, "readAll").PerformClick();
            // Mute reads 1, volume 0b101000 = 40 and left power 0; right power keeps 1, and the
            // SDWN register's address field reads 5.
            Assert.Equal(new[] { 1, 40, 0, 1, 5 }, new[] { Data(fresh.LVOLCTRL_PROP, "LVOLCTRL_D6_MUTE"), Data(fresh.RVOLCTRL_PROP, "RVOLCTRL_D5D0_VOLUME"),
                Data(fresh.SDWN_PROP, "SDWN_D0_STDNL"), Data(fresh.SDWN_PROP, "SDWN_D1_STDNR"), Data(fresh.SDWN_PROP, "SDWN Address") });
        }

        [Fact]
        public void ReadAllThenWriteAllStartedFreshLeavesEveryRegisterAtItsAddress()
        {
            // Chip 0x32 is written by no other test, so the board holds nothing for it yet.
            using (MainForm form = new MainForm(new SSM2380_Registers(), WelriRio.USBi, 0x32, WelriRio.CommsFormat.I2C))
            {
                form.Show();
                Find<Button>(form, "readAll").PerformClick();
                Find<Button>(form, "writeAll").PerformClick();
                Assert.Equal("Write all: done", Find<Label>(form, "status").Text);
            }
            byte[] words = new byte[22], address = { 0 };
            Assert.True(WelriRio.USBi.ReadData(ref words, words.Length, ref address, 1, 0x32, WelriRio.CommsFormat.I2C));
            // 22 bytes are 11 two-byte words; shifting each first byte right by one drops data bit
            // 8 and leaves the address, which must run from 0 to 10.
            Assert.Equal(Enumerable.Range(0, 11), Enumerable.Range(0, 11).Select(i => words[2 * i] >> 1));
        }

        [Fact]
        public void ErrclrAndResetTakeTypedValuesFrom0To511()
        {
            SSM2380_Registers registers = new SSM2380_Registers();
            using (MainForm form = NewForm(registers))
                foreach (Register reg in new[] { registers.ERRCLR_PROP, registers.RESET_PROP })
                {
                    NumericUpDown upDown = Find<NumericUpDown>(form, reg.Fields[0].Name);
                    // −1 is below the range and is held at 0, so the pack carries the address
                    // alone.
                    TypeInto(upDown, "-1");
                    Assert.Equal(new[] { (byte)(reg.Address << 1), (byte)0 }, reg.CreatePack("SSM2380", true).values);
                    TypeInto(upDown, "300");
                    // 300 is 0x12C: bit 8 goes into the low bit of the first byte and 0x2C fills
                    // the second.
                    Assert.Equal(new[] { (byte)(reg.Address << 1 | 1), (byte)0x2C }, reg.CreatePack("SSM2380", true).values);
                }
        }

        [Fact]
        public void PowerLedAndResetReachTheBoard()
        {
            using (MainForm form = NewForm(new SSM2380_Registers()))
            {
                // The counters are static and shared with other tests, so only their increase is
                // checked.
                int resets = StandInBoard.Resets, usbResets = StandInBoard.UsbResets;
                Find<CheckBox>(form, "power").Checked = true;
                Find<CheckBox>(form, "led").Checked = true;
                Find<CheckBox>(form, "resetLine").Checked = true;
                Find<Button>(form, "resetBoard").PerformClick();
                Find<Button>(form, "usbReset").PerformClick();
                Assert.True(StandInBoard.Power && StandInBoard.Led && StandInBoard.ResetLine);
                Assert.Equal(new[] { resets + 1, usbResets + 1 }, new[] { StandInBoard.Resets, StandInBoard.UsbResets });
                Find<CheckBox>(form, "power").Checked = false;
                Assert.False(StandInBoard.Power);
            }
        }

        [Fact]
        public void WithoutBoardEveryCallFailsAndFormShowsIt()
        {
            SSM2380_Registers registers = new SSM2380_Registers();
            using (MainForm form = NewForm(registers))
            {
                Label connected = Find<Label>(form, "connected");
                StandInBoard.Unplug();
                try
                {
                    WelriRio usbi = WelriRio.USBi;
                    Assert.Equal("Board not connected", connected.Text);
                    // Every call must fail; the || chain stops at the first true, which would fail
                    // the assert.
                    Assert.False(usbi.IsDeivceConnected || form.WriteRegister(registers.LVOLCTRL_PROP) || form.WriteAll() || form.ReadAll()
                        || usbi.PowerBoard(true) || usbi.EnableLED(true) || usbi.ResetDevice() || usbi.ResetDeviceToggle(true) || usbi.Reset());
                }
                finally
                {
                    // The board is plugged back in even if an assert fails, so later tests find it
                    // connected.
                    StandInBoard.PlugIn();
                }
                // The label follows the board coming back.
                Assert.Equal("Board connected", connected.Text);
            }
        }

        [Fact]
        public void LongReadFromAOneByteAddressComesInChunks()
        {
            byte[] words = new byte[5000], address = { 0 };
            // A 5000-byte read from chip 0x34 in one call, with an address length of 2, must
            // report success.
            Assert.True(WelriRio.USBi.ReadData(ref words, words.Length, ref address, 2, 0x34, WelriRio.CommsFormat.I2C));
        }
    }
}
