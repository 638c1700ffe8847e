/*
 * Packs a register made from a bool field and a signed three-bit int field into its bytes and
 * checks the single byte it produces.
 */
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
            // 0x0B is 1011 in binary, which matches the mute bit set in the lowest bit and -3 as
            // the three-bit value 101 above it.
            Xunit.Assert.Equal(new byte[] { 0x0B }, bytes);
        }
    }
}
