/*
 * Drives the settings-file menu as a user would, through saves with auto names, picks from the
 * recent files, the Options dialog shrinking the history, and the project manager's own directory.
 * It also stores trees holding a bool or an empty string through the XML and binary persistors.
 * Menu rebuilds the submenu before every pick, so the submenu reflects the files and history as
 * they stand. Recent reads the menu items that follow Options and the item after it. Each test
 * that writes files uses its own directory and deletes it.
 */
using System.Runtime.Serialization;
using Analog.Data.Persistor;
using Analog.Data.Win;

namespace Tests
{
    /// <summary>The settings-file menu as its user clicks it, and the XML persistor as the menu uses it.</summary>
    public class SettingsFileTests
    {
        static string NewDir()
        {
            // A GUID in the name keeps each test's files apart, so the auto names always start at
            // Amp_Set0.
            string dir = Path.Combine(Path.GetTempPath(), "set_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// SettingsSubMenus is called again for every pick, so each pick sees the current history.
        /// </summary>
        static MenuItem Menu(UISettingsFileManager files, UIGroup root) => files.SettingsSubMenus(new MenuItem("Settings"), root, null);

        static void Pick(MenuItem menu, string text) => menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text).PerformClick();

        static string[] Recent(MenuItem menu) =>
            menu.MenuItems.Cast<MenuItem>().SkipWhile(m => m.Text != "Options").Skip(2).Select(m => m.Text).ToArray();

        // Gain is saved as 0, 1, 2, ... into Amp_Set0, Amp_Set1, ...
        static UISettingsFileManager SavedFiles(string dir, UIGroup root, IUIData gain, int count)
        {
            // These options set no format, and the files are named .bin, as the tests that follow
            // expect.
            UISettingsFileManager files = new UISettingsFileManager("Amp", new SettingsFileOptions(dir, "Amp"));
            for (int i = 0; i < count; i++)
            {
                // Save i writes gain i, so Amp_Set1 holds 1.0 and so on.
                gain.Data = (double)i;
                Pick(Menu(files, root), "Save AutoName");
            }
            return files;
        }

        [Fact]
        public void HirachyXmlRecallsBoolItems()
        {
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Gain", 1.5);
            // Adds a bool item next to a double, to check that the XML format returns a bool as
            // true.
            IUIData mute = root.AddUIData(false, "Out.Mute", true);
            HirachyXml xml = new HirachyXml(new UIDataNavigator(false, root));
            StreamingContext context = new StreamingContext(StreamingContextStates.File, new SettingsFileOptions(Path.GetTempPath(), "Amp"));
            MemoryStream stream = new MemoryStream();
            xml.Save(stream, context);
            gain.Data = 0.0;
            mute.Data = false;
            xml.Recall(new MemoryStream(stream.ToArray()), context);
            Assert.Equal(1.5, gain.Data);
            Assert.Equal(true, mute.Data);
        }

        [Theory]
        [InlineData("xml")]
        [InlineData("bin")]
        public void RecallOfATreeHoldingAnEmptyString(string format)
        {
            UIGroup root = new UIGroup(null, "Amp");
            // The empty string comes before Gain, so both formats have to restore "" and still
            // read Gain correctly.
            IUIData note = root.AddUIData(false, "Note", "");
            IUIData gain = root.AddUIData(false, "Gain", 1.5);
            UIDataNavigator nav = new UIDataNavigator(false, root);
            PersistorBase persistor = format == "xml" ? new HirachyXml(nav) : (PersistorBase)new FlatBinary(nav);
            StreamingContext context = new StreamingContext(StreamingContextStates.File, new SettingsFileOptions(Path.GetTempPath(), "Amp"));
            MemoryStream stream = new MemoryStream();
            persistor.Save(stream, context);
            note.Data = "Hall";
            gain.Data = 0.0;
            persistor.Recall(new MemoryStream(stream.ToArray()), context);
            Assert.Equal("", note.Data);
            Assert.Equal(1.5, gain.Data);
        }

        [Fact]
        public void EachPickOfARecentFileRecallsThatFile()
        {
            string dir = NewDir();
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Gain", 0.0);
            UISettingsFileManager files = SavedFiles(dir, root, gain, 3);
            // The recent files are listed oldest first.
            Assert.Equal(new[] { "Amp_Set0.bin", "Amp_Set1.bin", "Amp_Set2.bin" }, Recent(Menu(files, root)));
            Pick(Menu(files, root), "Amp_Set0.bin");
            Assert.Equal(0.0, gain.Data);
            Pick(Menu(files, root), "Amp_Set1.bin");
            Assert.Equal(1.0, gain.Data);
            // A second pick of the same file is expected to recall it again.
            Pick(Menu(files, root), "Amp_Set1.bin");
            Assert.Equal(1.0, gain.Data);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ShrinkingTheHistoryKeepsTheNewestFiles()
        {
            string dir = NewDir();
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Gain", 0.0);
            UISettingsFileManager files = SavedFiles(dir, root, gain, 5);
            // The Options dialog is modal, so a timer answers it: it sets the last NumericUpDown,
            // the history size, to 2 and accepts.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                foreach (WinPerisitorFileOptions dialog in Application.OpenForms.OfType<WinPerisitorFileOptions>().ToArray())
                {
                    // The timer stops at the first dialog it finds, so the dialog is answered only
                    // once.
                    answer.Stop();
                    dialog.Controls.OfType<NumericUpDown>().Last().Value = 2;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            };
            answer.Start();
            Pick(Menu(files, root), "Options");
            // Shrinking the history to 2 keeps the two newest saves, Amp_Set3 and Amp_Set4.
            Assert.Equal(new[] { "Amp_Set3.bin", "Amp_Set4.bin" }, Recent(Menu(files, root)));
            Directory.Delete(dir, true);

            // The dialog on its own, as a caller shows it for a set of options.
            SettingsFileOptions options = new SettingsFileOptions(Path.GetTempPath(), "Amp");
            // Five history entries, cut to 2 through the dialog, leave the last two.
            options.SetHistory(new[] { "a.bin", "b.bin", "c.bin", "d.bin", "e.bin" });
            WinPerisitorFileOptions shown = new WinPerisitorFileOptions();
            shown.Init("Amp", null, options);
            shown.Show();
            shown.Controls.OfType<NumericUpDown>().Last().Value = 2;
            ((Button)shown.AcceptButton).PerformClick();
            Assert.Equal(new[] { "d.bin", "e.bin" }, options.GetHistory());
            // Options with no history yet take the smaller size too.
            SettingsFileOptions fresh = new SettingsFileOptions(Path.GetTempPath(), "Amp");
            // With no entries yet, the new maximum is still stored.
            fresh.SetMaxHistory(2);
            Assert.Equal(2, fresh.HistoryMax);
        }

        [Fact]
        public void ProjectManagerSavesAndRecallsInItsLocation()
        {
            string dir = NewDir();
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Out.Gain", 1.5);
            // Given only a directory, the manager is expected to save Amp_Set0.bin into it and
            // recall it from there.
            UISettingsFileManager files = new UISettingsFileManager("Amp", dir);
            Pick(Menu(files, root), "Save AutoName");
            Assert.Equal(new[] { "Amp_Set0.bin" }, Directory.GetFiles(dir).Select(Path.GetFileName).ToArray());
            gain.Data = 0.0;
            Pick(Menu(files, root), "Recall Last");
            Assert.Equal(1.5, gain.Data);
            Directory.Delete(dir, true);
        }
    }
}
