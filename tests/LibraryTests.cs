using System;
using Analog.Data;
using Analog.FixInt;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void RangeInt32ClipsIntoRange()
        {
            RangeInt32 range = new RangeInt32(-4, 3);
            object value = 9;
            Assert.True(((RangeData)range).Clip(ref value));
            Assert.Equal(3, Convert.ToInt32(value));
        }

        [Fact]
        public void FixInt32WritesMostSignificantByteFirst()
        {
            byte[] bytes = new byte[4];
            new FixInt32(FixIntSize.Fix5s23, 0.5).GetBytes(ref bytes, 0);
            Assert.Equal("00-40-00-00", BitConverter.ToString(bytes));
            new FixInt32(FixIntSize.Fix5s23, -1.5).GetBytes(ref bytes, 0);
            Assert.Equal("FF-40-00-00", BitConverter.ToString(bytes));
        }
    }
}
namespace Tests
{
    public class ReadmeExampleTests
    {
        [Xunit.Fact]
        public void RegisterFromFieldsGivesBytes()
        {
            Analog.FixInt.BoolField mute = new Analog.FixInt.BoolField("Mute");
            Analog.FixInt.IntField gain = new Analog.FixInt.IntField("Gain", true, 3);
            Analog.FixInt.Register reg = new Analog.FixInt.Register("Ctrl", new Analog.Data.MemoryField(0x10, 1, 1, "Ctrl"), mute, gain);
            mute.PerformChange(true, false, false);
            gain.Data = -3;
            byte[] bytes = new byte[reg.BytesCount];
            reg.GetBytes(ref bytes, 0);
            Xunit.Assert.Equal(new byte[] { 0x0B }, bytes);
        }
    }
}
