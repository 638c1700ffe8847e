/*
 * Tests text formats and ranges. BitMover writes a bit array using format strings (radix letter,
 * separators, bit ranges, fill and prefix suppression) and parses such text back. Also covered:
 * FixWord fields set from text, UIConverterHelper parsing numbers and arrays, NameInt formatting,
 * and RangeInt32 and RangeDouble membership, clipping, arithmetic, parsing and flipping.
 */
namespace Tests
{
    public class FormatAndRangeTests
    {
        [Fact]
        public void BitFormatsWriteAndRead()
        {
            BitArray word = new BitArray(16);
            BitMover.GetBits(ref word, 0, 0xA5C3, 0, 16);
            Func<string, string> show = f => { int at = 0; return BitMover.ConvertToString(f, ref at, word); };
            // "X_-_" gives a hex prefix, with "-" between bytes.
            Assert.Equal("x A5-C3", show("X_-_"));
            // Bits 15 down to 4 of 0xA5C3 are 1010 0101 1100. A dot is placed after the first
            // eight, and the prefix names the range.
            Assert.Equal("b15:4 10100101.1100", show("B_._[15:4]"));
            // Bits 19 to 16 lie outside the 16-bit array and print as "~". Bits 15 to 12 are A, or
            // 1010.
            Assert.Equal("b19:12 ~~~~1010", show("B[19:12]~"));
            // The trailing "!" drops the prefix, leaving only bits 3 to 0 of 0x3.
            Assert.Equal("0011", show("B[3:0]!"));
            BitArray back = new BitArray(16);
            int used = 0;
            Assert.True(BitMover.ConvertFromString("x A5-C3", 0, ref back, ref used, new RangeInt32(0, 15)));
            // Reading 8 bits starting at bit 8 gives back 0xA5, so the first parsed byte went into
            // the high half.
            Assert.Equal(0xA5, BitMover.SetBitsSigned(back, 8, 8, true));
            int value = 0;
            used = 0;
            // The eight parsed bits are placed at bits 11 to 4: 0xF0 shifted left by 4 is 0xF00.
            Assert.True(BitMover.ConvertFromString("b[11:4] 11110000", 0, ref value, ref used, new RangeInt32(0, 15)));
            Assert.Equal(0xF00, value);

            IntField a = new IntField("A", false, 4), b = new IntField("B", false, 4);
            FixWord w = new FixWord("W", a, b);
            w.DataString = "W = x C3";
            Assert.Equal("W = b 11000011", w.ToString("TB", null));
            // The word is 0101 1100, and the first field listed, A, takes the low group 1100,
            // which is 12.
            w.DataString = "b 0101;1100;";
            Assert.Equal(12, a.Data);
            Assert.Equal("W = 0101;1100;", w.ToString("TB;", null));
            IntField nine = new IntField("N", false, 9);
            // Two hex bytes fill a 9-bit field: 0x0102 is 258, which fits within 511.
            new FixWord("W9", nine).DataString = "W9 = x 01 02";
            Assert.Equal(0x102, nine.Data);

            object number = 0.0, list = new int[2];
            UIConverterHelper.ConvertFromString(ref number, "1.5", null, null);
            // The existing int[2] value decides that "{3,-4}" is parsed as an int array.
            UIConverterHelper.ConvertFromString(ref list, "{3,-4}", null, null);
            Assert.Equal(1.5, number);
            Assert.Equal(new[] { 3, -4 }, list);
            // A null value is shown as TBD.
            Assert.Equal("Key=Gain,Value=TBD", new UIData(null, "Entry", new DictionaryEntry("Gain", null)).ToString("", null));
        }

        [Fact]
        public void NameIntWithTShowsItsNameThenTheFormattedNumber()
        {
            // The "T" prefix puts the name and " = " before the number, which is formatted as bits
            // 3 to 0 of 5.
            Assert.Equal("Mode = b3:0 0101", string.Format("{0:TB[3:0]}", new NameInt("Mode", 5)));
        }

        [Fact]
        public void RangesTestClipJoinAndParse()
        {
            RangeInt32 r = new RangeInt32(2, 5);
            // Comparing an int to a range with == tests inclusive membership: 5 lies in 2..5, 6
            // does not.
            Assert.True(5 == r);
            Assert.False(6 == r);
            int v = 9;
            // Clip returns true when it moved the value, here from 9 down to 5.
            Assert.True(r.Clip(ref v));
            Assert.Equal(5, v);
            // + spans both ranges, 2..5 and 8..9, giving 2..9; ToString prints the high end first.
            Assert.Equal("9:2", (r + new RangeInt32(8, 9)).ToString());
            // - keeps the overlap of 2..5 and 4..9, which is 4..5.
            Assert.Equal("5:4", (r - new RangeInt32(4, 9)).ToString());
            // * scales about the centre: the centre 3.5 with half-width 1.5 times 3 gives -1..8.
            Assert.Equal("8:-1", (r * 3).ToString());
            // Here 0..8 % 2 yields 0..4.
            Assert.Equal("4:0", (new RangeInt32(0, 8) % 2).ToString());
            int used = 0;
            Assert.Equal(new RangeInt32(8, 15), RangeInt32.ConvertFromString("15:8]", 0, 5, ref used, new RangeInt32(0, 31)));
            // With no high end in the text, the high end is taken from the limit's maximum, 31.
            Assert.Equal(new RangeInt32(3, 31), RangeInt32.ConvertFromString(":3", 0, 2, ref used, new RangeInt32(0, 31)));
            RangeInt32 inverted = new RangeInt32(5, 2);
            // FlipAuto puts the ends in order, so an already ordered range stays as it is.
            inverted.FlipAuto();
            r.FlipAuto();
            Assert.Equal(new RangeInt32(2, 5), r);
            Assert.Equal(new RangeInt32(2, 5), inverted);
            // The array constructor takes the smallest and largest of the elements.
            Assert.Equal(new RangeInt32(-4, -1), new RangeInt32(new[] { -1, -4 }));

            RangeDouble d = new RangeDouble(-1.5, 2.5);
            Assert.True(2.5 == d);
            Assert.False(10.0 >= d);
            Assert.True(-1.5 >= d);
            // The centre 0.5 is kept and the half-width 2 is doubled to 4, giving -3.5..4.5.
            Assert.Equal(new RangeDouble(-3.5, 4.5), d * 2.0);
            // The ends become 2-2.5 = -0.5 and 2+1.5 = 3.5, stored in order.
            Assert.Equal(new RangeDouble(-0.5, 3.5), 2.0 - d);
            RangeDouble flipped = new RangeDouble(2.5, -1.5);
            flipped.FlipAuto();
            d.FlipAuto();
            Assert.Equal(new RangeDouble(-1.5, 2.5), d);
            Assert.Equal(new RangeDouble(-1.5, 2.5), flipped);
            Assert.Equal(new RangeDouble(1.5, 4.0), new RangeDouble(new[] { 4.0, 1.5 }));
            double x = -7;
            Assert.True(d.Clip(ref x));
            Assert.Equal(-1.5, x);
            // Through the RangeData base, objects are compared and clipped: 3.0 lies outside, and
            // 5.0 is clipped to 2.5.
            RangeData data = d;
            Assert.True((object)3.0 != data);
            Assert.False((object)2.5 != data);
            object o = 5.0;
            Assert.True(data.Clip(ref o));
            Assert.Equal(2.5, o);
        }
    }
}
