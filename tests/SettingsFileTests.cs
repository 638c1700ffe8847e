using System.Runtime.Serialization;
using Analog.Data.Persistor;
using Analog.Data.Win;

namespace Tests
{
    /// <summary>The settings-file menu as its user clicks it, and the XML persistor as the menu uses it.</summary>
    public class SettingsFileTests
    {
        [Fact]
        public void HirachyXmlRecallsBoolItems()
        {
            UIGroup root = new UIGroup(null, "Amp");
            IUIData gain = root.AddUIData(false, "Gain", 1.5);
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
    }
}
