/*
 * Builds the volume, gain, polarity, de-emphasis, tracking filter, mixer, delay and flanger panels
 * without any host form. The tests change them through properties or by typing into their text
 * boxes, and record which events fire. Handlers append a word to a string, so a single equality
 * checks both which events were raised and their order. The values are then read back to show how
 * each input was limited or converted. The mixer test counts ValueChanged events instead,
 * including a single one for a suspended batch.
 */
using static Tests.UserInput;
namespace Tests
{
    public class VolumeMixerDelayTests
    {
        [Fact]
        public void VolumeGainPolarityAndTrackingPanelsRaiseTheirEventsWithinTheirLimits()
        {
            string raised = "";
            AdjustableVolumeCtrl volume = new AdjustableVolumeCtrl();
            volume.ParamsChanged += delegate { raised += "params "; };
            volume.IndirectParamsChanged += delegate { raised += "indirect "; };
            // The four settings below together raise three ParamsChanged and two
            // IndirectParamsChanged, in that order.
            volume.Level = -40;
            volume.CurveType = 2;
            volume.TimeConstant = 3;
            volume.LevelMin = -80;                 // the minimum and, keeping the 1 dB step, the resolution change

            SWAdjustableVolumeCtrl sw = new SWAdjustableVolumeCtrl();
            sw.ParamsChanged += delegate { raised += "swparams "; };
            sw.StepChanged += delegate { raised += "swstep "; };
            sw.Level = -20;
            // The typed 30 raises StepChanged, but StepSize reads back as 23.
            Type(sw.numericTextBox1, "30");

            ExtSlewVol slew = new ExtSlewVol();
            LinearGain gain = new LinearGain();
            Inverter inverter = new Inverter();
            DeEmphasis deemphasis = new DeEmphasis();
            slew.StepChanged += delegate { raised += "slew "; };
            gain.ValueChanged += delegate { raised += "gain "; };
            inverter.CheckedChanged += delegate { raised += "invert "; };
            deemphasis.DeEmphasisModeChanged += delegate { raised += "deemph "; };
            // The typed 0 isn't kept: StepSize reads back as 1.
            Type(slew.numericTextBox1, "0");
            Type(gain.numericTextBox1, "2.5");
            Raise(inverter.checkBox1, "OnClick", EventArgs.Empty);
            deemphasis.DeEmphasisMode = 2;

            TrackingFiltCTRL tracking = new TrackingFiltCTRL();
            tracking.GainChanged += delegate { raised += "tgain "; };
            tracking.PeakChanged += delegate { raised += "peak "; };
            tracking.QChanged += delegate { raised += "q"; };
            // After −20 is typed, GainVal reads back as −15.
            Type(tracking, "mySpinText1", "-20");
            tracking.PeakVal = 6;
            Type(Field<KnobPlusText>(tracking, "knobPlusText1").numericTextBox1, "2.5");

            // Every handler adds a trailing space except the last one, so the string ends in q.
            Assert.Equal("params params params indirect indirect swparams swstep slew gain invert deemph tgain peak q", raised);
            Assert.Equal(new[] { -40, 2, 3, -80.0 }, new[] { volume.Level, volume.CurveType, volume.TimeConstant, volume.LevelMin });
            Assert.Equal(new[] { -20, 23, 1, 2.5 }, new[] { sw.Level, sw.StepSize, slew.StepSize, gain.LGain });
            Assert.True(inverter.IsChecked);
            Assert.Equal(2, deemphasis.DeEmphasisMode);
            // PeakVal is compared after rounding to nine places, since the 6 that was set need not
            // come back exactly.
            Assert.Equal(new[] { -15, 6, 2.5 }, new[] { tracking.GainVal, Math.Round(tracking.PeakVal, 9), tracking.QVal });
        }

        [Fact]
        public void EachMixerKnobSetsItsChannelsGainAndValueReadsItBack()
        {
            TwoChanXMixerCtrl two = new TwoChanXMixerCtrl();
            ThreeChanXMixerCtrl three = new ThreeChanXMixerCtrl();
            EightChanXMixerCtrl eight = new EightChanXMixerCtrl();
            int changes = 0;
            two.ValueChanged += delegate { changes++; };
            three.ValueChanged += delegate { changes++; };
            eight.ValueChanged += delegate { changes++; };

            // Channel 1 is the upper knob (newknob2), channel 2 the one below it.
            two.newknob2.Value = -12;
            two.newknob1.Value = 3;
            Assert.Equal(new[] { -12, 3.0 }, new[] { two.Value(1), two.Value(2) });
            // Knob1Value is newknob1, the lower knob, so channel order and knob numbering run in
            // opposite directions.
            Assert.Equal(new[] { 3, -12.0 }, new[] { two.Knob1Value, two.Knob2Value });
            three.Knob2.Value = -1;
            // As with two, the first two knobs swap: Knob2 is channel 1 and Knob1 is channel 2.
            three.Knob1.Value = -2;
            three.Knob3.Value = 4;
            Assert.Equal(new[] { -1, -2, 4.0 }, new[] { three.Value(1), three.Value(2), three.Value(3) });
            // Value(i) reads the i-th knob from the top.
            double[] gains = { -29, -25, -20, -15, -10, -5, 0, 5 };
            // Sorting the knobs by Top gives their top-to-bottom order; the eight-channel Value
            // takes indexes from 0, not from 1.
            newknob[] knobs = eight.Controls.OfType<newknob>().OrderBy(k => k.Top).ToArray();
            for (int i = 0; i < 8; i++)
                knobs[i].Value = gains[i];
            Assert.Equal(gains, Enumerable.Range(0, 8).Select(i => eight.Value(i)));
            // One event for each knob setting: 2 + 3 + 8 = 13.
            Assert.Equal(2 + 3 + 8, changes);

            // A suspended batch reaches the host as one event when it ends.
            two.SuspendUpdate(true);
            two.Knob1Value = -6;
            two.Knob2Value = 0;
            two.SuspendUpdate(false);
            // Two settings while suspended give a single event on resume: 13 + 1.
            Assert.Equal(14, changes);
            // Value(1) reads Knob2Value, which is 0, and Value(2) reads Knob1Value, which is −6.
            Assert.Equal(new[] { 0, -6.0 }, new[] { two.Value(1), two.Value(2) });
        }

        [Fact]
        public void MaximumRebuildsTheDelayListAndDelayLfoAndMixRaiseTheirEvents()
        {
            string raised = "";
            Delay delay = new Delay();
            delay.MaximumChanged += delegate { raised += "max "; };
            delay.DelayChanged += delegate { raised += "delay "; };
            delay.Maximum = 8;
            // The two settings raise only one max event between them, and the list is rebuilt to
            // 1..5 from the last one.
            delay.Maximum = 5;
            Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, delay.ComboB.Items.Cast<object>());
            delay.ComboB.SelectedIndex = 2;
            // The committed choice raises DelayChanged; index 2 is the item 3.
            Raise(delay.ComboB, "OnSelectionChangeCommitted", EventArgs.Empty);
            Type(Field<MySpinText>(delay, "mySpinText1"), "10");
            // After 10 is typed into the spin box, DelayValue still reads 3, the item chosen.
            Assert.Equal(3, delay.DelayValue);

            FlangeCtrl flange = new FlangeCtrl();
            flange.MaximumChanged += delegate { raised += "fmax "; };
            flange.DelayChanged += delegate { raised += "fdelay "; };
            flange.LFOChanged += delegate { raised += "lfo "; };
            flange.WDMixChanged += delegate { raised += "mix"; };
            flange.Maximum = 4;
            Assert.Equal(new object[] { 1, 2, 3, 4 }, flange.ComboB.Items.Cast<object>());
            flange.ComboB.SelectedIndex = 3;
            // Index 3 is the item 4, the largest.
            Raise(flange.ComboB, "OnSelectionChangeCommitted", EventArgs.Empty);
            Type(flange.DelaySpin, "30");
            Type(flange, "LFOspin", "1.5");
            flange.WDMix = 50;

            Assert.Equal("max delay fmax fdelay lfo mix", raised);
            // Here the typed 30 is what DelayValue reads, with one fdelay event raised across the
            // commit and the typing.
            Assert.Equal(new[] { 30, 1.5, 50 }, new[] { flange.DelayValue, flange.LFOVal, flange.WDMix });
        }

        [Fact]
        public void TrackingFilterQIsTheKnobsValueFromTheStart()
        {
            TrackingFiltCTRL tracking = new TrackingFiltCTRL();
            KnobPlusText knob = Field<KnobPlusText>(tracking, "knobPlusText1");
            // Before anything is set, QVal already equals the knob's value.
            Assert.Equal(knob.Value, tracking.QVal);
            tracking.QVal = 0.707;
            // Setting QVal moves the knob as well.
            Assert.Equal(tracking.QVal, knob.Value);
        }
    }
}
