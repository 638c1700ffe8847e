/*
 * Tests for the named data tree built from a root UIGroup with a null owner. Dotted names create
 * nested subgroups, and a change to a leaf is heard at the root. Repeated names are numbered
 * automatically. Flat counts follow adds and removes at any depth, and Preset and Freeze set on a
 * group act on every item in it. Each test builds its own root, so no state is shared between
 * tests.
 */
namespace Tests
{
    public class DataTreeTests
    {
        [Fact]
        public void DottedNamesMakeSubgroupsAndChangesReachTheRoot()
        {
            UIGroup root = new UIGroup(null, "Root");
            // "Amp.Gain" creates an Amp subgroup that holds Gain. The item is then found by its
            // dotted path, and its local name relative to the root is that same full path.
            IUIData gain = root.AddUIData(false, "Amp.Gain", 1.0);
            int changes = 0;
            // The handler is attached after the add, so only the later Data assignment is counted
            // and the expected count is 1.
            root.DataChanged += delegate { changes++; };
            gain.Data = 2.0;
            Assert.True(root["Amp"] is IUIGroup);
            Assert.Same(gain, root["Amp.Gain"]);
            Assert.Equal(1, changes);
            // FlatCount counts only leaf items across subgroups, not the Amp group itself, so it
            // gives 1.
            Assert.Equal(1, root.FlatCount);
            Assert.Equal("Amp.Gain", root.GetLocalName(gain));
        }

        [Fact]
        public void DataStringParsesADecimalPoint()
        {
            UIData level = new UIData(null, "Level", 0.0);
            int changes = 0;
            level.DataChanged += delegate { changes++; };
            // The text is parsed into the double Data, and the change raises exactly one
            // DataChanged.
            level.DataString = "1.5";
            Assert.Equal(1.5, level.Data);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void NamesWithoutDigitsAreNumberedFromOneNeverMinusOne()
        {
            Assert.Equal("Amp", new NameInt("Amp").Name);
            Assert.Equal(4, new NameInt("channel 4").Data);
            UIGroup root = new UIGroup(null, "Root");
            // Three groups all named "Amp" under one root: the first keeps the name and the next
            // two get 1 and 2 appended.
            string[] names = Enumerable.Range(0, 3).Select(i => new UIGroup(root, "Amp").Name).ToArray();
            Assert.Equal(new[] { "Amp", "Amp1", "Amp2" }, names);
            // A settings file named without digits is not numbered -1 either.
            Analog.Data.Persistor.SettingsFileOptions options = new Analog.Data.Persistor.SettingsFileOptions(Path.GetTempPath(), "Night");
            options.OverWrite = Analog.Data.Persistor.PersistorOverWrite.Overwrite;
            Assert.Equal("Night_Set.bin", Path.GetFileName(options.GetNextFullFileName("bin")));
        }

        [Fact]
        public void FlatCountsFollowNestedAddsAndRemoves()
        {
            UIGroup root = new UIGroup(null, "Root");
            IUIData left = root.AddUIData(false, "Amp.Left.Gain", 1.0);
            root.AddUIData(false, "Amp.Right.Gain", 2.0);
            root.AddUIData(false, "Eq.Band1.Freq", 3.0);
            Assert.Equal(3, root.FlatCount);
            Assert.Equal(3, root.GetFlatList().Length);
            ((UIGroup)root["Amp.Left"]).Remove(left);
            Assert.Equal(new[] { 1, 2 }, new[] { ((UIGroup)root["Amp"]).FlatCount, root.FlatCount });
            Assert.Equal(2, root.GetFlatList().Length);
            // An item whose name is taken stays out of the group.
            UIData twin = new UIData(root["Amp.Right"], "Gain", 4.0);
            Assert.Null(twin.Owner);
            Assert.Equal(2, root.FlatCount);
        }

        [Fact]
        public void GroupPresetAndFreezeReachEveryItem()
        {
            UIGroup root = new UIGroup(null, "Root");
            UIData a = new UIData(root, "A", 1);
            UIData b = new UIData(root, "B", 2);
            a.PresetValue = 10;
            b.PresetValue = 20;
            // Setting Preset on the root copies each item's PresetValue into its Data, so a
            // becomes 10 and b becomes 20.
            root.Preset = true;
            Assert.Equal(10, a.Data);
            Assert.True(root.Preset);
            // Once frozen, later writes are held back: b.Data = 3 leaves b at the preset 20.
            root.Freeze = true;
            Assert.True(root.Freeze);
            b.Data = 3;
            Assert.Equal(20, b.Data);
        }
    }
}
