/*
 * Round-trips a small settings tree through every way it can be stored: the binary, SOAP and XML
 * persistors, the content selections, and the file, copy-paste and preset menus. Each test builds
 * the tree, stores it through the piece under test, overwrites the values, restores them, and
 * asserts that the stored values came back. Persistors get their settings only through the
 * SettingsFileOptions carried as the StreamingContext's context object, and the same context is
 * passed to Save and to Recall. Menu tests rebuild the submenu before each pick.
 */
using static Tests.UserInput;
using System.Runtime.Serialization;
using System.Threading;
using Analog.Data.Persistor;
using Analog.Data.Win;

namespace Tests
{
    public class PersistenceTests
    {
        /// <summary>
        /// Besides the root, hands back both leaf items, so a test can clear them after a save and
        /// check them after a recall.
        /// </summary>
        static UIGroup Tree(out IUIData gain, out IUIData mode)
        {
            UIGroup root = new UIGroup(null, "Amp");
            gain = root.AddUIData(false, "Gain", 1.5);
            mode = root.AddUIData(false, "Out.Mode", 2);
            return root;
        }

        [Theory]
        [InlineData("bin")]
        [InlineData("soap")]
        [InlineData("xml")]
        public void SaveThenRecallRestoresEveryItem(string format)
        {
            IUIData gain, mode;
            UIDataNavigator nav = new UIDataNavigator(false, Tree(out gain, out mode));
            // The cast on the SOAP branch gives the nested conditional the common type
            // PersistorBase, which FlatBinary and HirachyXml then convert to.
            PersistorBase persistor = format == "bin" ? new FlatBinary(nav)
                : format == "soap" ? (PersistorBase)new FlatSoap(nav) : new HirachyXml(nav);
            SettingsFileOptions options = new SettingsFileOptions(Path.GetTempPath(), "Amp");
            options.Header = format != "soap"; // Mono's SoapFormatter cannot read back the header's DateTime
            // StreamingContextStates.File together with the options is the only way the settings
            // reach Save and Recall.
            StreamingContext context = new StreamingContext(StreamingContextStates.File, options);
            MemoryStream stream = new MemoryStream();
            persistor.Save(stream, context);
            // The values are cleared first, so the asserts can pass only if Recall writes the
            // saved values back.
            gain.Data = 0.0;
            mode.Data = 0;
            // A fresh stream over the saved bytes starts at position 0; the original stream is
            // left at its end after Save, so reading from it would find nothing.
            persistor.Recall(new MemoryStream(stream.ToArray()), context);
            Assert.Equal(1.5, gain.Data);
            Assert.Equal(2, mode.Data);
        }

        // Ten items, a number and a name in turn, holding their saved values or blanks.
        static UIGroup Channels(bool saved)
        {
            UIGroup root = new UIGroup(null, "Amp");
            for (int i = 0; i < 10; i++)
                root.AddUIData(false, "Ch" + i, i % 2 == 0 ? (object)(saved ? i + 0.5 : 0.0) : saved ? "In" + i : "");
            return root;
        }

        [Theory]
        [InlineData(ContentSelection.UIData)]
        [InlineData(ContentSelection.Values)]
        public void ContentRecallsIntoAFreshTreeOfTheSameShape(ContentSelection selection)
        {
            SettingsFileOptions options = new SettingsFileOptions(Path.GetTempPath(), "Amp");
            options.Content = new PersistorContent(selection, false);
            StreamingContext context = new StreamingContext(StreamingContextStates.File, options);
            MemoryStream stream = new MemoryStream();
            // Save and recall use two separate trees that have the same names in the same order,
            // so the recall has to map the stream onto items it did not write from.
            new FlatBinary(new UIDataNavigator(false, Channels(true))).Save(stream, context);
            UIGroup fresh = Channels(false);
            new FlatBinary(new UIDataNavigator(false, fresh)).Recall(new MemoryStream(stream.ToArray()), context);
            // The expected values come from a third tree built with saved values, compared item by
            // item in GetItems order.
            Assert.Equal(Channels(true).GetItems().Cast<IUIData>().Select(d => d.Data),
                fresh.GetItems().Cast<IUIData>().Select(d => d.Data));
        }

        [Fact]
        public void CustomContentKeepsOnlyTheListedItems()
        {
            IUIData gain, mode;
            FlatBinary persistor = new FlatBinary(new UIDataNavigator(false, Tree(out gain, out mode)));
            SettingsFileOptions options = new SettingsFileOptions(Path.GetTempPath(), "Amp");
            // Only Out.Mode is listed, so after recall Gain must keep the 0.0 it was cleared to,
            // while Out.Mode returns to 2.
            options.Content = new PersistorContent(ContentSelection.Custom, false, "Out.Mode");
            StreamingContext context = new StreamingContext(StreamingContextStates.File, options);
            MemoryStream stream = new MemoryStream();
            persistor.Save(stream, context);
            gain.Data = 0.0;
            mode.Data = 0;
            persistor.Recall(new MemoryStream(stream.ToArray()), context);
            Assert.Equal(0.0, gain.Data);
            Assert.Equal(2, mode.Data);
        }

        [Theory]
        [InlineData(PersistorFormat.FlatBinary, "bin")]
        [InlineData(PersistorFormat.HirachyXML, "xml")]
        public void FileMenuSavesAutoNamedFilesAndRecallsTheLast(PersistorFormat format, string extension)
        {
            // A new directory for each run makes the first auto-save Amp_Set0 and leaves this
            // test's file as the only one there.
            string dir = Path.Combine(Path.GetTempPath(), "libb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            IUIData gain, mode;
            UIGroup root = Tree(out gain, out mode);
            SettingsFileOptions options = new SettingsFileOptions(dir, "Amp");
            options.Format = format;
            UISettingsFileManager files = new UISettingsFileManager("Amp", options);
            // The submenu is built against root, so its clicks save and recall that tree through
            // the options set above.
            MenuItem menu = files.SettingsSubMenus(new MenuItem("Settings"), root, null);
            Assert.Equal(new[] { "Open", "Save", "SaveAs", "-", "Save AutoName", "Recall Last", "-", "Options" },
                menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
            menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "Save AutoName").PerformClick();
            Assert.Equal(new[] { "Amp_Set0." + extension }, Directory.GetFiles(dir).Select(Path.GetFileName).ToArray());
            gain.Data = 0.0;
            // The menu is rebuilt after the save, and Recall Last is expected to be enabled once a
            // file exists.
            menu = files.SettingsSubMenus(new MenuItem("Settings"), root, null);
            MenuItem recallLast = menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "Recall Last");
            Assert.True(recallLast.Enabled);
            recallLast.PerformClick();
            Assert.Equal(1.5, gain.Data);
            // Overwriting the last file with text that neither format can parse drives the recall
            // down its failure path.
            File.WriteAllText(Path.Combine(dir, "Amp_Set0." + extension), "damaged");
            using (Form f = Host())
            {
                System.Windows.Forms.Timer closer = CloseNextDialog(f);
                files.SettingsSubMenus(new MenuItem("Settings"), root, null).MenuItems.Cast<MenuItem>().First(m => m.Text == "Recall Last").PerformClick();
                // The test expects the click to return with the closer timer already stopped.
                Assert.False(closer.Enabled);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CopyThenPasteRestoresTheItems()
        {
            Exception failure = null;
            // Asserts run inside the thread, so any exception is stored and checked on the test
            // thread; an exception left uncaught there would not report through the test.
            Thread sta = new Thread(delegate ()
            {
                try
                {
                    IUIData gain, mode;
                    UIGroup root = Tree(out gain, out mode);
                    UISettingsCopyPaste clip = new UISettingsCopyPaste("Amp");
                    MenuItem menu = clip.SettingsSubMenus(new MenuItem("Edit"), root, null);
                    menu.MenuItems[0].PerformClick();
                    gain.Data = 0.0;
                    // A second UISettingsCopyPaste instance does the paste, so the copied settings
                    // must be held outside the first instance.
                    menu = new UISettingsCopyPaste("Amp").SettingsSubMenus(new MenuItem("Edit"), root, null);
                    Assert.True(menu.MenuItems[1].Enabled);
                    menu.MenuItems[1].PerformClick();
                    Assert.Equal(1.5, gain.Data);
                }
                catch (Exception e) { failure = e; }
            });
            // The apartment state has to be set before Start; it cannot be changed once the thread
            // is running.
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();
            Assert.Null(failure);
        }

        [Fact]
        public void PresetsSaveAndRecallByName()
        {
            IUIData gain, mode;
            UIGroup root = Tree(out gain, out mode);
            UISettingsPresets presets = new UISettingsPresets("Amp");
            // Update hands the tree to the presets before Save, and Recall later writes into that
            // same tree.
            presets.Update(root);
            presets.Save("Loud", null);
            gain.Data = 0.0;
            presets.Recall("Loud");
            Assert.Equal(1.5, gain.Data);
        }

        [Fact]
        public void OptionsDialogWritesTheDefaultsIntoTheOptions()
        {
            string dir = Path.GetTempPath();
            SettingsFileOptions defaults = new SettingsFileOptions(dir, "Amp");
            defaults.Format = PersistorFormat.HirachyXML;
            SettingsFileOptions options = new SettingsFileOptions(dir, "Amp");
            WinPerisitorFileOptions dialog = new WinPerisitorFileOptions();
            dialog.Init("Amp", defaults, options);
            // Showing the dialog lets PerformClick work, because Button.PerformClick does nothing
            // on a control that cannot be selected.
            dialog.Show();
            dialog.Controls.OfType<Button>().First(b => b.Text == "Defaults").PerformClick();
            ((Button)dialog.AcceptButton).PerformClick();
            // Clicking Defaults and then accepting is expected to copy the defaults' HirachyXML
            // format into options.
            Assert.Equal(PersistorFormat.HirachyXML, options.Format);
        }
    }
}
