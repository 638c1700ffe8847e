/*
 * Checks how bit fields pack into a register's bytes and read back, and how register groups track
 * their address range and contiguity as registers are added, removed or nested. A contiguous group
 * yields one package or one package per register; a group with a gap refuses to build a single
 * package. Also covers snapshots, a spec map's lookup and overlap check, and comparing packages
 * with read-back bytes.
 */
using Analog.BaseLib.IC;

namespace Tests
{
    public class RegisterTests
    {
        /// <summary>
        /// A register's memory field at one address, named after it; the group tests read one byte
        /// per such register.
        /// </summary>
        static MemoryField Mem(uint address) { return new MemoryField(address, 1, 1, "R" + address); }

        [Fact]
        public void FieldsPackIntoBytesAndReadBack()
        {
            BoolField mute = new BoolField("Mute");
            IntField gain = new IntField("Gain", true, 3);
            IntListField mode = new IntListField("Mode", false, "A", "B", "C");
            Register reg = new Register("Ctrl", Mem(0x10), mute, gain, mode);
            mute.PerformChange(true, false, false);
            // In three signed bits, -3 is 101.
            gain.Data = -3;
            mode.DataString = "B";
            Assert.Equal(1, mode.Data);
            byte[] bytes = new byte[1];
            reg.GetBytes(ref bytes, 0);
            Assert.Equal(0x1B, bytes[0]);   // the first field takes the lowest bits: 01 101 1

            // 0x2C reads back as mute 0, gain 110 (which is -2 in three signed bits) and mode 10,
            // index 2, which is "C".
            reg.DataReady(new PackageReturn { ReturnBytes = new byte[] { 0x2C } });   // 10 110 0
            Assert.Equal(0, mute.Data);
            Assert.Equal(-2, gain.Data);
            Assert.Equal("C", mode.DataString);
        }

        [Fact]
        public void FixInt32FieldReadsBackPositiveWord()
        {
            FixInt32Field coef = new FixInt32Field("Coef", FixIntSize.Fix5s23);
            Register reg = new Register("Coef", new MemoryField(0x20, 4, 4, "Coef"), coef);
            // Bytes are taken most significant first: 0x00800000 is 2^23, which in 5.23 fixed
            // point is 1.0.
            reg.SetBytes(new byte[] { 0x00, 0x80, 0x00, 0x00 }, 0);
            Assert.Equal(1.0, coef.Data);
            // 0xFF400000 is negative; its two's complement magnitude, 0x00C00000, divided by 2^23
            // gives -1.5.
            reg.SetBytes(new byte[] { 0xFF, 0x40, 0x00, 0x00 }, 0);
            Assert.Equal(-1.5, coef.Data);
        }

        [Fact]
        public void OwnedRegistersGiveGroupRangeAndBlockPackage()
        {
            RegisterGroup group = new RegisterGroup(null, "Amp");
            IntField a = new IntField("A", false, 8), b = new IntField("B", false, 8);
            new Register(group, "R1", Mem(0x10), a);
            new Register(group, "R2", Mem(0x11), b);
            a.Data = 5; b.Data = 7;
            // The group's range runs from its lowest register address to its highest.
            Assert.Equal(0x10u, group.MemField.Start);
            Assert.Equal(0x11u, group.MemField.Stop);
            Assert.True(group.Contiguous);
            Package pack = group.CreatePack("Chip", true);
            Assert.Equal(0x10u, pack.address);
            Assert.Equal(new byte[] { 5, 7 }, pack.values);
            // The array gives one package per register, the second at 0x11.
            Package[] packs = group.CreatePackArray("Chip", true);
            Assert.Equal(0x11u, packs[1].address);

            RegisterLooseGroup gap = new RegisterLooseGroup("Gap");
            gap.Add(new Register("R3", Mem(0x13), new IntField("C", false, 8)));
            // Adding the loose group at 0x13 stretches the range past the empty 0x12, so the group
            // is no longer contiguous and refuses a single package.
            Assert.True(group.Add(gap));
            Assert.Equal(0x13u, group.MemField.Stop);
            Assert.False(group.Contiguous);
            Assert.ThrowsAny<Exception>(() => group.CreatePack("Chip", true));
        }

        /// <summary>
        /// Builds a register with one 8-bit field holding value; a null owner is used where the
        /// register is passed to a group's constructor instead.
        /// </summary>
        static Register Reg(object owner, uint address, int value)
        {
            IntField f = new IntField("F", false, 8);
            f.Data = value;
            return new Register(owner, "R" + address, Mem(address), f);
        }

        [Fact]
        public void RemovingTheMiddleRegisterLeavesAGap()
        {
            RegisterGroup group = new RegisterGroup(null, "Amp");
            Reg(group, 0x20, 1);
            Register middle = Reg(group, 0x21, 2);
            Reg(group, 0x22, 3);
            // Removing 0x21 keeps the range at 0x20..0x22 but leaves a hole.
            group.Remove(middle);
            Assert.Equal(new[] { 0x20u, 0x22u }, new[] { group.MemField.Start, group.MemField.Stop });
            Assert.False(group.Contiguous);
            Assert.ThrowsAny<Exception>(() => group.CreatePack("Chip", true));
        }

        [Fact]
        public void RegistersAtZeroAndTwoAreNotContiguous()
        {
            // A gap at the bottom of the address space counts as well: 0x01 lies empty between
            // 0x00 and 0x02.
            RegisterGroup group = new RegisterGroup(null, "Amp");
            Reg(group, 0x00, 1);
            Reg(group, 0x02, 2);
            Assert.False(group.Contiguous);
            Assert.ThrowsAny<Exception>(() => group.CreatePack("Chip", true));
        }

        [Fact]
        public void NestedGroupsGiveTheOuterGroupTheirRange()
        {
            RegisterGroup outer = new RegisterGroup(null, "Amp");
            RegisterGroup in1 = new RegisterGroup(outer, "In1");
            Reg(in1, 0x10, 5);
            Reg(in1, 0x11, 6);
            // This group takes the register through its constructor rather than as its owner.
            new RegisterGroup(outer, "In2", Reg(null, 0x12, 7));
            Assert.Equal(new[] { 0x10u, 0x12u }, new[] { outer.MemField.Start, outer.MemField.Stop });
            Assert.True(outer.Contiguous);
            Package pack = outer.CreatePack("Chip", true);
            Assert.Equal(0x10u, pack.address);
            // The package joins the nested groups' bytes in address order: 5 and 6 from In1, then
            // 7.
            Assert.Equal(new byte[] { 5, 6, 7 }, pack.values);
        }

        [Fact]
        public void AFirstNestedGroupWithAGapIsNotContiguous()
        {
            RegisterGroup outer = new RegisterGroup(null, "Amp");
            // The outer group holds only this group, so the inner gap at 0x11 makes the outer
            // group non-contiguous.
            RegisterGroup c1 = new RegisterGroup(outer, "C1");
            Reg(c1, 0x10, 1);
            Reg(c1, 0x12, 3);
            Assert.False(outer.Contiguous);
            Assert.ThrowsAny<Exception>(() => outer.CreatePack("Chip", true));
        }

        [Fact]
        public void RemovingFromANestedGroupReachesTheOuterGroup()
        {
            RegisterGroup outer = new RegisterGroup(null, "Amp");
            RegisterGroup d1 = new RegisterGroup(outer, "D1");
            Register first = Reg(d1, 0x10, 1);
            Reg(d1, 0x11, 2);
            new RegisterGroup(outer, "D2", Reg(null, 0x12, 3));
            // Dropping the lowest register moves both the outer start and the package address to
            // 0x11.
            d1.Remove(first);
            Assert.Equal(new[] { 0x11u, 0x12u }, new[] { outer.MemField.Start, outer.MemField.Stop });
            Assert.Equal(0x11u, outer.CreatePack("Chip", true).address);

            RegisterGroup e1 = new RegisterGroup(outer, "E1");
            Reg(e1, 0x13, 4);
            Register middle = Reg(e1, 0x14, 5);
            Reg(e1, 0x15, 6);
            Assert.True(outer.Contiguous);
            // A hole inside a later nested group also reaches the outer group's contiguity.
            e1.Remove(middle);
            Assert.False(outer.Contiguous);
        }

        [Fact]
        public void SettingASnapShotRestoresItsValue()
        {
            IntField level = new IntField("Level", false, 4);
            BoolField mute = new BoolField("Mute");
            Register reg = new Register("Ctrl", Mem(0x10), level, mute);
            level.Data = 5;
            mute.PerformChange(true, false, false);
            RegisterSnapShot snap = reg.GetSnapShot();
            // Level fills the low four bits and mute the next one: 5 + 16 = 21.
            Assert.Equal(21, snap.Value);
            level.Data = 2;
            mute.PerformChange(false, false, false);
            reg.SetToSnapShot(snap);
            Assert.Equal(new[] { 21, 5, 1 }, new[] { reg.DataInt, level.Data, mute.Data });
            level.Data = 2;
            RegisterGroup group = new RegisterGroup(null, "Amp");
            // This overload also moves the register under the given group, as the Owner check
            // shows.
            reg.SetToSnapShot(group, snap);
            Assert.Equal(new object[] { 21, group }, new[] { reg.DataInt, reg.Owner });
        }

        public class Map : BaseSpiSpecMap
        {
            public MemoryField Coefs = new MemoryField(0x0, 0x3, 4, 4, "CoefRam");
            public MemoryField Ctrl = new MemoryField(0x10, 2, 2, "CtrlRegister");
            public MemoryField Other = new MemoryField(0x20, 0x2F, 4, 4, "OtherRam");
        }

        [Fact]
        public void SpecMapFindsFieldsAndOverlaps()
        {
            Map map = new Map();
            Assert.Equal("CoefRam", map.GetMemoryField(0x2).Name);
            Assert.Equal("CtrlRegister", map.GetMemoryField(0x10).Name);
            // No field covers 0x11, so the lookup returns an empty field rather than null.
            Assert.False(map.GetMemoryField(0x11).IsNotEmpty);
            // The default map has no overlap, so this call must return without throwing.
            map.CheckForOverlap();
            // [0x2:0x5] overlaps CoefRam [0x0:0x3] in part.
            Assert.ThrowsAny<Exception>(() => new Map { Other = new MemoryField(0x2, 0x5, 4, 4, "OtherRam") }.CheckForOverlap());
        }

        [Fact]
        public void PackageCopiesAndComparesWithReadBack()
        {
            Package sent = new Package(null, null, 0x10u, 2);
            sent.values[1] = 0x35;
            Package copy = new Package(sent);
            // An empty string means every byte matched.
            Assert.Equal("", Package.Compare(sent, copy));
            copy.values[0] = 0x01;
            // The copy has its own values array, so changing it leaves the original alone.
            Assert.Equal(0x00, sent.values[0]);
            Assert.Contains("index :0", Package.Compare(sent, copy));
            // Comparing with read-back bytes follows the same rule: a match gives an empty string,
            // and a mismatch names the differing index.
            Assert.Equal("", Package.Compare(sent, new PackageReturn { ReturnBytes = new byte[] { 0x00, 0x35 } }));
            Assert.Contains("index :1", Package.Compare(sent, new PackageReturn { ReturnBytes = new byte[] { 0x00, 0x36 } }));
        }
    }
}
