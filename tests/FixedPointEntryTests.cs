/*
 * Checks the controls that take a fixed-point format split into integer bits (MSB) and fractional
 * bits (LSB). Typing either part must set the other so that the two fill the word length, which is
 * 28 by default in DCInput and ClipperCtrl and 24 in ReadBackCtrl unless its chip type is
 * Sigma200. Each typed entry must raise ValueChanged once. ReadBackCtrl must hand the read to its
 * host through RequestValue and show the answer as hex or as a scaled number.
 */
using System.Globalization;
using static Tests.UserInput;

namespace Tests
{
    public class FixedPointEntryTests
    {
        [Fact]
        public void DCInputTypedValueAndFormatRaiseValueChangedAndKeepTheWordLength()
        {
            DCInput dc = new DCInput();
            int changes = 0;
            dc.ValueChanged += delegate { changes++; };
            Type(dc.numericTextBox1, "0.25");
            Assert.Equal(0.25, dc.DCValue);
            Type(dc.numericTextBox2, "20");
            // 20 fractional bits leave 8 integer bits of the default 28.
            Assert.Equal(new[] { 8.0, 20 }, new[] { dc.FormatMSB, dc.FormatLSB });
            dc.DataLength = 24;
            Type(dc.numericTextBox3, "1");
            // With the word set to 24 bits, 1 integer bit leaves 23 fractional bits.
            Assert.Equal(new[] { 1.0, 23 }, new[] { dc.FormatMSB, dc.FormatLSB });
            // Three typed entries give three events; setting DataLength is not expected to add
            // one.
            Assert.Equal(3, changes);
        }

        [Fact]
        public void ClipperClickCyclesItsIconAndEveryEditRaisesValueChanged()
        {
            ClipperCtrl clip = new ClipperCtrl();
            int clicks = 0, changes = 0;
            clip.Clicked += delegate { clicks++; };
            clip.ValueChanged += delegate { changes++; };
            Click(clip.bitmapBox1);
            // One click raises Clicked once and moves the icon from index 0 to 1.
            Assert.Equal(new[] { 1, 1 }, new[] { clicks, clip.BitmapIndex });

            Type(clip.LSBnumTxtBox, "20");
            Assert.Equal(new[] { 8.0, 20 }, new[] { clip.MSBValue, clip.LSBValue });
            Type(clip.MSBnumTxtBox, "3");
            // Three integer bits leave 25 fractional bits, keeping the sum at 28.
            Assert.Equal(new[] { 3.0, 25 }, new[] { clip.MSBValue, clip.LSBValue });
            Type(clip.NumTxtClipUp, "0.5");
            Type(clip.NumTxtClipDwn, "-0.75");
            Assert.Equal(new[] { 0.5, -0.75 }, new[] { clip.ClipUpValue, clip.ClipDownValue });
            // Four typed values give four events, one each.
            Assert.Equal(4, changes);
        }

        [Fact]
        public void ReadBackAsksTheHostForTheValueAndShowsItInHexOrAsADouble()
        {
            ReadBackCtrl rb = new ReadBackCtrl();
            int raw = 0x0A0000;   // 1.25 in 5.19, the 24-bit default format
            // The handler stands in for the host and answers each request in the form the control
            // shows.
            rb.RequestValue += delegate
            {
                // The host reads the chosen display and format, then writes the number back.
                rb.returnnumber.Text = rb.radioButton1.Checked ? "0x" + raw.ToString("X6")
                    : (raw / Math.Pow(2, rb.numericTextBox2.Value)).ToString(CultureInfo.InvariantCulture);
            };
            Click(rb.newButton1);
            // By default the answer is scaled by 2 to the power of the fractional width, 19, so
            // 655360 / 524288 = 1.25.
            Assert.Equal("1.25", rb.returnnumber.Text);

            Raise(rb.radioButton1, "OnClick", EventArgs.Empty);
            // Choosing hex disables both format boxes, since a hex read doesn't use the format.
            Assert.False(rb.numericTextBox1.Enabled || rb.numericTextBox2.Enabled);
            Click(rb.newButton1);
            Assert.Equal("0x0A0000", rb.returnnumber.Text);
        }

        [Fact]
        public void ReadBackFormatSumsTo24OrTo28ForASigma200()
        {
            ReadBackCtrl rb = new ReadBackCtrl();
            Type(rb.numericTextBox2, "20");
            // Here the word is 24 bits: 20 fractional bits leave 4 integer bits.
            Assert.Equal(new[] { 4.0, 20 }, new[] { rb.numericTextBox1.Value, rb.numericTextBox2.Value });
            rb.ChipType = "Sigma200";
            Type(rb.numericTextBox2, "1");
            // After the chip type becomes Sigma200 the word is 28 bits, so 1 fractional bit leaves
            // 27 integer bits.
            Assert.Equal(new[] { 27.0, 1 }, new[] { rb.numericTextBox1.Value, rb.numericTextBox2.Value });
            Type(rb.numericTextBox1, "5");
            Assert.Equal(23, rb.numericTextBox2.Value);
        }

        [Fact]
        public void DCInputListenersSeeAFormatThatFillsTheWord()
        {
            DCInput dc = new DCInput();
            double seen = 0;
            // The sum is read inside the handler, so this shows the other part is already updated
            // when ValueChanged fires.
            dc.ValueChanged += delegate { seen = dc.FormatMSB + dc.FormatLSB; };
            Type(dc.numericTextBox2, "20");
            Assert.Equal(28, seen);
            Type(dc.numericTextBox3, "1");
            Assert.Equal(28, seen);
        }
    }
}
