/*
 * Drives the state-machine, counter, beep and picture controls through the UserInput helpers. Each
 * test records which events a typed value, button step, mouse press or click raises, and in what
 * order. The last test loads a bitmap from the control library's embedded resources and compares
 * it with what two controls display.
 */
using System.Collections.Generic;
using static Tests.UserInput;

namespace Tests
{
    public class CounterBeepTests
    {
        /// <summary>
        /// Looks only at direct children and returns the first one of type T, or null if there is
        /// none.
        /// </summary>
        static T Child<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
                if (c is T t) return t;
            return null;
        }

        [Fact]
        public void StateMachineTypedTolerancesRaiseSpinChanged()
        {
            StateMachControl sm = new StateMachControl();
            int changes = 0;
            sm.SpinChanged += delegate { changes++; };
            Type(sm.mySpinText1.textbox1, "250");
            Type(sm.mySpinText2.textbox1, "-200000000");
            // A value far below the field's range comes back as -134217728, and both typed values
            // still raise SpinChanged.
            Assert.Equal(new[] { 250.0, -134217728 }, new[] { sm.Tolerance1, sm.Tolerance2 });
            Assert.Equal(2, changes);
        }

        [Fact]
        public void CounterStepInitMaxSwitchAndResetRaiseTheirEvents()
        {
            CounterCtrl counter = new CounterCtrl();
            List<string> events = new List<string>();
            counter.SpinChanged += delegate { events.Add("step"); };
            counter.InitValSpinChanged += delegate { events.Add("init"); };
            counter.MaxValueChanged += delegate { events.Add("max"); };
            counter.OnOffChanged += delegate { events.Add("switch"); };
            counter.ButtonClicked += delegate { events.Add("reset"); };

            Type(counter.mySpinText1.textbox1, "16");
            counter.InitValSpinText.UpButton();
            counter.MaxValue.DownButton();
            // The switch flips on a left mouse press; no release is sent.
            Raise(counter.switch1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 1, 0));
            // The reset is the first Button directly on the counter.
            Raise(Child<Button>(counter), "OnClick", EventArgs.Empty);

            Assert.Equal(new[] { "step", "init", "max", "switch", "reset" }, events);
            Assert.Equal(16, counter.Steps);
            // One up step and one down step leave 1 and 134217726.
            Assert.Equal(new[] { 1m, 134217726m }, new[] { counter.InitVal, counter.MaxCountValue });
            Assert.True(counter.OnOffSW);
        }

        [Fact]
        public void BeepFrequencyAndButtonRaiseTheirEvents()
        {
            Beep beep = new Beep();
            List<string> events = new List<string>();
            beep.FrequencyChanged += delegate { events.Add("freq"); };
            beep.ButtonDown += delegate { events.Add("down"); };
            beep.ButtonPressed += delegate { events.Add("pressed"); };
            beep.ButtonUp += delegate { events.Add("up"); };

            Type(Child<MySpinText>(beep).textbox1, "440");
            Assert.Equal(440, beep.Frequency);
            // One click raises down, pressed and up, in that order.
            Click(Child<NewButton>(beep));
            Assert.Equal(new[] { "freq", "down", "pressed", "up" }, events);
        }

        [Fact]
        public void BasicDspAndSlewBoxShowTheBitmapNamedByBitmapName()
        {
            // The reference picture is read straight from the library assembly's embedded
            // resource.
            Bitmap expected = new Bitmap(typeof(BasicDSP).Assembly.GetManifestResourceStream("WeldeLin.bitmaps.peak.bmp"));
            BasicDSP dsp = new BasicDSP();
            PicturewNumericTextBox slew = new PicturewNumericTextBox();
            dsp.BitmapName = slew.BitmapName = "peak.bmp";
            dsp.BitmapName = slew.BitmapName = "nosuch.bmp";   // an unknown name keeps the picture
            foreach (AlphaPictureBox box in new[] { dsp.PictureBox, slew.PictureBox })
            {
                Bitmap shown = (Bitmap)box.Image;
                Assert.Equal(expected.Size, shown.Size);
                // Every third column is sampled, on row x modulo the height, rather than every
                // pixel.
                for (int x = 0; x < expected.Width; x += 3)
                    Assert.Equal(expected.GetPixel(x, x % expected.Height), shown.GetPixel(x, x % expected.Height));
            }
        }
    }
}
