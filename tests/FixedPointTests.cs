/*
 * Tests fixed-point numbers. FixInt32 is converted between doubles, byte arrays, raw
 * integer/fraction words and text. The single and array packages encode values into byte buffers
 * and decode bytes read back from the chip. Further cases cover negatives in full 32-bit and
 * integer-only formats, BitMover.BitsForce at edge bit counts, decimal format strings, and an
 * array element assigned from a value of another width.
 */
using Analog.BaseLib.IC;

namespace Tests
{
    public class FixedPointTests
    {
        [Fact]
        public void FixInt32RoundTripsBytesAndText()
        {
            FixIntSize size = FixIntSize.Fix5s23;
            byte[] bytes = new byte[4];
            new FixInt32(size, 0.5).GetBytes(ref bytes, 0);
            // With 23 fraction bits, 0.5 is 0x00400000, and the bytes are written most significant
            // first.
            Assert.Equal("00-40-00-00", BitConverter.ToString(bytes));
            new FixInt32(size, -1.5).GetBytes(ref bytes, 0);
            // -1.5 times 2^23 is -0xC00000, which is 0xFF400000 as a 32-bit two's-complement word.
            Assert.Equal("FF-40-00-00", BitConverter.ToString(bytes));
            FixInt32 back = new FixInt32(size);
            back.SetBytes(new byte[] { 0x00, 0x80, 0x00, 0x00 }, 0);
            Assert.Equal(1.0, back.DataFloat);
            Assert.Equal(1.0, FixInt32.IntFracToTruncated(size, 0x00800000));
            // The format is 28 bits wide (5+23), so bit 27 of 0x0F400000 is the sign.
            // Sign-extending gives 0xFF400000, which is -1.5.
            Assert.Equal(-1.5, FixInt32.IntFracToTruncated(size, 0x0F400000));
            // The text starts with a size prefix; the number after the space is the value.
            FixInt32 parsed = FixInt32.Parse("s5^23 0.75");
            Assert.Equal(size, parsed.Size);
            Assert.Equal(0.75, parsed.DataFloat);
            Assert.Equal("0.75", parsed.ToString());
            // A text equal to the starting value parses too.
            Assert.Equal(size, FixInt32.Parse("s5^23 0").Size);
            Assert.Equal(size, FixInt32.Parse(size, "0").Size);
            Assert.Equal(0.75, FixInt32.Parse(parsed, "0.75").DataFloat);
        }

        [Fact]
        public void PackagesEncodeAndReadBack()
        {
            FixInt32Package pack = new FixInt32Package(null, null, 0x40u, 5, 23);
            pack.DoubleValue = -1.5;
            Assert.Equal("FF-40-00-00", BitConverter.ToString(pack.values));
            // Bytes 00-80-00-00 fed back as if read from the chip decode to 2^23, which is 1.0.
            pack.ChipCallback(new byte[] { 0x00, 0x80, 0x00, 0x00 }, 0, 0);
            Assert.Equal(1.0, pack.TruncatedValue);

            FixInt32ArrayPackage arr = new FixInt32ArrayPackage(null, null, 0x40u, 5, 23, 2);
            arr.DoubleValues = new double[] { 0.5, -1.5 };
            Assert.Equal("00-40-00-00-FF-40-00-00", BitConverter.ToString(arr.values));
            // The second element 0x0FC00000 sign-extends from 28 bits to 0xFFC00000, which is
            // -0x400000, or -0.5.
            arr.SetBytes(new byte[] { 0x00, 0x80, 0x00, 0x00, 0x0F, 0xC0, 0x00, 0x00 }, 0, 0);
            Assert.Equal(new double[] { 1.0, -0.5 }, arr.TruncatedValues);
        }

        [Fact]
        public void ThirtyTwoBitFormatsReadNegativesBack()
        {
            FixIntSize size = new FixIntSize(true, 8, 24);
            FixInt32 back = new FixInt32(size);
            // In 8.24 all 32 bits are used, so 0xFE800000 is read directly as -0x01800000, which
            // is -1.5 times 2^24.
            back.SetBytes(new byte[] { 0xFE, 0x80, 0x00, 0x00 }, 0);
            Assert.Equal(-1.5, back.DataFloat);
            Assert.Equal(-1.5, FixInt32.IntFracToTruncated(size, unchecked((int)0xFE800000)));
            FixInt32Package pack = new FixInt32Package(null, null, 0x40u, 8, 24);
            pack.DoubleValue = -2.5;
            pack.ChipCallback(pack.values, 0, 0);
            Assert.Equal(-2.5, pack.TruncatedValue);
        }

        [Fact]
        public void IntegerOnlyFormatsReadNegativesBack()
        {
            FixInt32 back = new FixInt32(new FixIntSize(true, 8, 0));
            // With no fraction bits, the single byte 0xFD is read as the signed integer -3.
            back.SetBytes(new byte[] { 0xFD }, 0);
            Assert.Equal(-3.0, back.DataFloat);
        }

        [Fact]
        public void BitsForceOnAUintTakesZeroAndThirtyTwoBitsAsTheySay()
        {
            uint num = 0x12345678;
            // A count of 0 leaves the word unchanged, while counts of 32 and -32 with false both
            // clear it to 0.
            BitMover.BitsForce(ref num, 0, true);
            Assert.Equal(0x12345678u, num);
            BitMover.BitsForce(ref num, 32, false);
            Assert.Equal(0u, num);
            num = 0x12345678;
            BitMover.BitsForce(ref num, -32, false);
            Assert.Equal(0u, num);
        }

        [Fact]
        public void DecimalFormatsWithPrefixOrSeparatorShowTheValue()
        {
            // 12.3125 is 12 + 5/16, so with 4 fraction bits the fraction field is 5. "D|" prints
            // the two fields split by "|", and "TF2" prints the value to two decimals.
            FixInt32 value = new FixInt32(8, 4, 12.3125);
            Assert.Equal("12|5", value.ToString("D|", null));
            Assert.Equal("12.31", value.ToString("TF2", null));
        }

        [Fact]
        public void TextWithAnEqualSignAfterTheSizeParses()
        {
            Assert.Equal(-0.25, FixInt32.Parse("s5^23 = -0.25").DataFloat);
            // The text may carry its own size prefix and "=" even when a size or template value is
            // passed in.
            Assert.Equal(0.5, FixInt32.Parse(FixIntSize.Fix2s20, "s5^23 = 0.5").DataFloat);
            Assert.Equal(-0.25, FixInt32.Parse(new FixInt32(FixIntSize.Fix2s20), "s5^23= -0.25").DataFloat);
        }

        [Fact]
        public void ArrayElementSetFromOtherWidthsKeepsItsValue()
        {
            FixInt32Array arr = new FixInt32Array(FixIntSize.Fix5s23, 2);
            // The 8.24 value is stored in a 5.23 element and still reads back as 1.5.
            arr[0] = new FixInt32(8, 24, 1.5);
            arr.SetDataFloat(0.25, 1);
            Assert.Equal(new[] { 1.5, 0.25 }, (double[])arr);
        }
    }
}
