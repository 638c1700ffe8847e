/*
 * Checks UI presets, snapshots that survive binary serialization, the two history buffers, the
 * string collection editor's check on OK, and the row list of the fixed-word grid popup. Copy
 * sends a value out and back through BinaryFormatter, so the snapshot tests only see what
 * serialization keeps. The history test follows a single sequence of calls in which each assert
 * depends on the calls before it.
 */
using Analog.Data.Persistor;

namespace Tests
{
    public class PresetHistoryTests
    {
        /// <summary>
        /// Serializes into memory and reads the object back. The stream is rewound to 0 first,
        /// because Deserialize reads from the current position. A type that is not serializable
        /// makes Serialize throw.
        /// </summary>
        static T Copy<T>(T value)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, value);
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }

        [Fact]
        public void PresetOfATreeSetsItBack()
        {
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Gain", 1.5);
            IUIData mode = root.AddUIData(false, "Out.Mode", 2);
            UIDataNavigator nav = new UIDataNavigator(false, root);
            UIPresetList list = new UIPresetList();
            list.Add(nav.GetUIPreset("Loud", true, PersistorContent.Default));
            // There is one name-value pair for each of the two items in the tree.
            Assert.Equal(2, list[0].UINameValues.Length);
            gain.Data = 0.0;
            mode.Data = 0;
            nav.SetToUIPreset(list[0]);
            Assert.Equal(1.5, gain.Data);
            Assert.Equal(2, mode.Data);
            // A preset built from bare values in item order, then named from root, is expected to
            // set Gain to 0.5 and Out.Mode to 1.
            nav.SetToUIPreset(new UIPreset("Quiet", false, new object[] { 0.5, 1 }).SetUINames(root));
            Assert.Equal(0.5, gain.Data);
            Assert.Equal(1, mode.Data);
            foreach (ContentSelection naming in new[] { ContentSelection.NameValues, ContentSelection.Values })
            {
                // The preset is taken from the current values, 0.5 and 1, before they are cleared,
                // so each naming scheme has to restore them.
                UIPreset preset = nav.GetUIPreset("Soft", false, new PersistorContent(naming, false));
                gain.Data = 0.0;
                mode.Data = 0;
                nav.SetToUIPreset(preset);
                Assert.Equal(0.5, gain.Data);
                Assert.Equal(1, mode.Data);
            }
        }

        [Fact]
        public void PresetSavedAgainReplacesTheOldOne()
        {
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Gain", 1.5);
            UISettingsPresets presets = new UISettingsPresets("Amp");
            presets.Update(root);
            presets.Save("Loud", null);
            gain.Data = 3.0;
            // Saving again under "Loud" is expected to replace the first preset, so the recall
            // gives 3.0 and not 1.5.
            presets.Save("Loud", null);
            gain.Data = 0.0;
            presets.Recall("Loud");
            Assert.Equal(3.0, gain.Data);
        }

        [Fact]
        public void SnapShotsKeepTheirValues()
        {
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Gain", 1.5);
            UIDataNavigator nav = new UIDataNavigator(false, root);
            // The snapshot is recalled from its serialized copy, not from the object that was
            // built, so its values and name must survive serialization.
            UIGroupSnapShot snap = Copy(new UIGroupSnapShot(new UIGroupInfo("Amp"), nav.GetLocalUIs(PersistorContent.UISerialization)));
            gain.Data = 0.0;
            nav.SetToLocalUIs(snap.LocalUIs, PersistorContent.UISerialization);
            Assert.Equal(1.5, gain.Data);
            Assert.Equal("Amp", snap.Info.Name);

            IntField level = new IntField("Level", false, 4);
            Register reg = new Register("Ctrl", new MemoryField(0x10, 1, 1, "Ctrl"), level);
            level.Data = 5;
            // With Level set to 5, the register's snapshot, after a serialization round trip, is
            // expected to report a Value of 5.
            RegisterSnapShot regSnap = Copy(reg.GetSnapShot());
            Assert.Equal(5, regSnap.Value);
            Assert.Equal("Ctrl", regSnap.Info.Name);
        }

        [Fact]
        public void HistoryBrowsesBackAndForthAndShrinks()
        {
            History history = new History(10, false);
            HistoryGen<int> gen = new HistoryGen<int>(10, false);
            // After ten updates the current entry is 10, so the history steps back to 9, then 8,
            // and forward to 9 again, while HistoryGen jumps three back from 10 to 7.
            for (int i = 1; i <= 10; i++) { history.Update(i, false); gen.Update(i, false); }
            Assert.Equal(9, history.BackInPast());
            Assert.Equal(8, history.BackInPast());
            Assert.Equal(9, history.ForwardInPast());
            Assert.Equal(7, gen.BackInPast(3));
            // Shrinking to 3 is expected to keep the three newest entries, 8, 9 and 10, even with
            // the history browsed back to 9.
            history.Size = 3;
            gen.Size = 3;
            Assert.Equal(new object[] { 8, 9, 10 }, history.GetArray());
            Assert.Equal(new[] { 8, 9, 10 }, gen.GetArray());
            // Flush is expected to leave only the newest entry, 10.
            history.Flush();
            gen.Flush();
            Assert.Equal(new object[] { 10 }, history.GetArray());
            Assert.Equal(new[] { 10 }, gen.GetArray());
            // A cyclical history starts at its last item, 3, steps back through 2 and 1, and then
            // wraps round to 3.
            History cyclical = new History(3, true, 1, 2, 3);
            Assert.Equal(2, cyclical.BackInPast());
            Assert.Equal(1, cyclical.BackInPast());
            Assert.Equal(3, cyclical.BackInPast());
        }

        [Fact]
        public void StringCollectionEditorClosesOnlyOnVerifiedText()
        {
            WinStringCollectionEditor editor = new WinStringCollectionEditor();
            editor.SetText(new[] { "Low", "High" });
            string[] seen = null;
            bool stayed = false;
            // Returning false refuses the text, and seen records what the editor passed in for
            // checking.
            editor.CheckText = delegate (object sender, string[] text) { seen = text; return false; };
            Timer user = new Timer { Interval = 200 };
            user.Tick += delegate
            {
                // One click a tick, so the dialog's loop runs after the refused OK, as for a user.
                if (seen == null) { ((Button)editor.AcceptButton).PerformClick(); return; }
                user.Stop();
                // Visible is read after the refused OK, to show that the dialog stayed open.
                stayed = editor.Visible;
                // With the check removed, the next OK is expected to close the dialog with
                // DialogResult.OK.
                editor.CheckText = null;
                ((Button)editor.AcceptButton).PerformClick();
            };
            user.Start();
            // ShowDialog runs its own loop until the dialog closes, and the timer ticks inside
            // that loop.
            DialogResult result = editor.ShowDialog();
            user.Stop();
            Assert.Equal(DialogResult.OK, result);
            Assert.True(stayed);
            Assert.Equal(new[] { "Low", "High" }, seen);
        }

        [Fact]
        public void FixWordGridPopupRowsFollowTheTree()
        {
            // Two registers, each with two fields, give the tree two top nodes with two children
            // each.
            Register ctrl = new Register("Ctrl", new MemoryField(0x10, 1, 1, "Ctrl"), new BoolField("Mute"), new IntField("Gain", true, 3));
            Register tone = new Register("Tone", new MemoryField(0x11, 1, 1, "Tone"), new IntField("Bass", false, 4), new BoolField("Loud"));
            FixWordGridPopup popup = new FixWordGridPopup(new FixWord[] { ctrl, tone });
            TreeView tree = popup.Controls.OfType<TreeView>().First();
            ListBox list = popup.Controls.OfType<ListBox>().First();
            // Builds the expected rows: each word's DataString, followed by its fields'
            // DataStrings only when that word is in expanded.
            string[] Rows(params FixWord[] expanded) => new FixWord[] { ctrl, tone }.SelectMany(w =>
                new[] { w.DataString }.Concat(expanded.Contains(w) ? w.Fields.Select(f => f.DataString) : new string[0])).ToArray();
            // After each expand or collapse, the list is expected to match the rows of the nodes
            // that are open.
            tree.Nodes[0].Expand();
            Assert.Equal(Rows(ctrl), list.Items.Cast<string>());
            tree.Nodes[1].Expand();
            Assert.Equal(Rows(ctrl, tone), list.Items.Cast<string>());
            tree.Nodes[0].Collapse();
            Assert.Equal(Rows(tone), list.Items.Cast<string>());
            tree.Nodes[0].Expand();
            tree.Nodes[1].Collapse();
            Assert.Equal(Rows(ctrl), list.Items.Cast<string>());
        }
    }
}
