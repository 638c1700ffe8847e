/*
 * Tests that drive the bass, surround, loudness and midnight-mode controls through their text
 * boxes, spin boxes, switches, knobs, sliders and properties. Each handler appends a word to a
 * string or counts, so one comparison checks which events were raised, how often and in what
 * order. Then the values each control reports are compared with what was entered.
 */
using static Tests.UserInput;
namespace Tests
{
    public class BassLoudnessTests
    {
        [Fact]
        public void MaxxBassAndTruSurroundMapTheirKnobsAndChoicesToTheValuesTheyReport()
        {
            MaxxBassCtrl maxx = new MaxxBassCtrl();
            string raised = "";
            maxx.IntensityChanged += delegate { raised += "intensity "; };
            maxx.CutoffChanged += delegate { raised += "cutoff "; };
            maxx.CheckboxChanged += delegate { raised += "switch "; };
            // Typing 4 into the knob's text box should give 0.25 + 3 × 0.5 / 9 ≈ 0.4167, and
            // setting 0.75 should put the knob at 10; both fit a knob running 1 to 10 over an
            // intensity of 0.25 to 0.75.
            Type(Field<KnobPlusText>(maxx, "knobPlusText1").numericTextBox1, "4");
            Assert.Equal(0.25 + 3 * 0.5 / 9, maxx.Intensity, 9);
            maxx.Intensity = 0.75;
            Assert.Equal(10, Field<KnobPlusText>(maxx, "knobPlusText1").Value, 9);
            Type(maxx, "mySpinText1", "80");
            Press(Field<Switch>(maxx, "switch1"), 2, 30);
            // The second "intensity" shows that setting the Intensity property raises
            // IntensityChanged as typing does.
            Assert.Equal("intensity intensity cutoff switch ", raised);
            Assert.Equal(80, maxx.CutoffFreq);
            Assert.False(maxx.IsOn);

            TSXTCtrl srs = new TSXTCtrl();
            int changes = 0;
            srs.ValuesChanged += delegate { changes++; };
            // Each of these four edits, the two choices, the typed knob value and the ElevationAmt
            // setter, is expected to raise ValuesChanged exactly once.
            srs.cutoffChoice.SelectedIndex = 6;
            srs.modeChoice.SelectedIndex = 1;
            Type(Field<KnobPlusText>(srs, "knobPlusText1").numericTextBox1, "5");
            srs.ElevationAmt = 0.3;
            Assert.Equal(4, changes);
            Assert.Equal(300, srs.CutoffFreq);
            Assert.Equal("headphone", srs.ListenMode);
            // Both knobs scale by ten: typing 5 gives a TrubassAmt of 0.5, and an ElevationAmt of
            // 0.3 puts the second knob at 3.
            Assert.Equal(0.5, srs.TrubassAmt, 9);
            Assert.Equal(3, Field<KnobPlusText>(srs, "knobPlusText2").Value, 9);
        }

        [Fact]
        public void BassBoostPureBassAndPhatStereoPassEachEditOnAsTheirEvents()
        {
            BassBoost boost = new BassBoost();
            string raised = "";
            boost.CompressionRatioChangeEvent += delegate { raised += "ratio "; };
            boost.LowPassFreqChangedEvent += delegate { raised += "lowpass "; };
            boost.TimeConstantChangedEvent += delegate { raised += "tc "; };
            boost.ThresholdChangedEvent += delegate { raised += "threshold "; };
            boost.MinGainChangedEvent += delegate { raised += "mingain "; };
            boost.BoostGainChangeEvent += delegate { raised += "boost "; };
            Type(boost.ratio, "4.5");
            Type(boost.lowpass, "120");
            Type(boost.timeconstant, "250");
            Type(boost.threshold, "-60");
            Type(boost.mingain, "-10");
            boost.BassBoostBoost = 8;
            // The expected string shows that each edit raises only its own event, once, in the
            // order of the edits.
            Assert.Equal("ratio lowpass tc threshold mingain boost ", raised);
            Assert.Equal(4.5, Field<RatioView>(boost, "ratioView1").Ratio);
            // Both arrays are inferred as double[] because they hold doubles, so the whole numbers
            // compare as doubles.
            Assert.Equal(new[] { 4.5, 120, 250, -60, -10, 8 },
                new[] { boost.CompressionRatio, boost.LowPassFrequency, boost.TimeConstant, boost.Threshold, boost.MinimumGain, boost.BassBoostBoost });

            PureBassControl pure = new PureBassControl();
            PhatStereoCtrl phat = new PhatStereoCtrl();
            int changes = 0;
            pure.ParamChanged += delegate { changes++; };
            phat.ParamChanged += delegate { changes++; };
            Type(pure, "mySpinText1", "150");
            Type(pure, "mySpinText2", "0.5");
            pure.Boost = 6;
            Type(phat, "mySpinText1", "400");
            Type(Field<KnobPlusText>(phat, "knobPlusText1").numericTextBox1, "-12");
            // Three changes come from the pure-bass control and two from the phat-stereo control;
            // both feed the same counter.
            Assert.Equal(5, changes);
            Assert.Equal(new[] { 150, 0.5, 6, 400, -12 }, new[] { pure.CutoffFrequency, pure.HarmonicContent, pure.Boost, phat.CutoffFrequency, phat.Level });
        }

        [Fact]
        public void LoudnessPanelsRaiseTheirVolumeFrequencyAndLevelEvents()
        {
            string raised = "";
            Loudness loud = new Loudness();
            loud.VolChanged += delegate { raised += "vol "; };
            loud.FrequencyChanged += delegate { raised += "freq "; };
            loud.LevelChanged += delegate { raised += "level "; };
            loud.Volume = -20;
            Type(loud.mySpinText1, "30");
            loud.LevelL = 50;

            Loudness2 loud2 = new Loudness2();
            loud2.VolChanged += delegate { raised += "vol2 "; };
            loud2.FrequencyChanged += delegate { raised += "freq2 "; };
            loud2.LevelChanged += delegate { raised += "level2 "; };
            loud2.BandPassGainChanged += delegate { raised += "bp2 "; };
            loud2.mySliderSimple1.Value = -10;
            loud2.newknob1.Value = 40;
            Type(loud2.mySpinText1, "200");
            loud2.newknob2.Value = -6;

            LoudnessLH lh = new LoudnessLH();
            lh.VolChanged += delegate { raised += "volLH "; };
            lh.FrequencyChanged += delegate { raised += "freqLH "; };
            lh.LevelChanged += delegate { raised += "levelLH "; };
            lh.Volume = -30;
            Type(lh.LPSpin, "40");
            Type(lh.HPSpin, "9000");
            lh.LevelL = 20;
            lh.LevelH = 60;

            LoudnessExtCTRL ext = new LoudnessExtCTRL();
            ext.LPKnobChanged += delegate { raised += "lpknob "; };
            ext.HPKnobChanged += delegate { raised += "hpknob "; };
            ext.LPSpinChanged += delegate { raised += "lpspin "; };
            ext.HPSpinChanged += delegate { raised += "hpspin "; };
            ext.SWSlewChanged += delegate { raised += "slew"; };
            ext.LPknobVal = 20;
            ext.HPknobVal = 60;
            Type(ext, "mySpinText1", "40");
            Type(ext, "mySpinText2", "9000");
            Type(ext.numericTextBox1, "5");

            // LoudnessLH raises FrequencyChanged for each of its two spin boxes and LevelChanged
            // for each of LevelL and LevelH, hence the doubled words. "slew" has no trailing space
            // because its handler appends none.
            Assert.Equal("vol freq level vol2 freq2 level2 bp2 volLH freqLH freqLH levelLH levelLH lpknob hpknob lpspin hpspin slew", raised);
            Assert.Equal(new[] { -20, 30, 50.0 }, new[] { loud.Volume, loud.FrequencyL, loud.LevelL });
            Assert.Equal(new[] { -30, 40, 9000, 20, 60.0 }, new[] { lh.Volume, lh.FrequencyL, lh.FrequencyH, lh.LevelL, lh.LevelH });
            Assert.Equal(new[] { 20, 60, 40, 9000, 5.0 }, new[] { ext.LPknobVal, ext.HPknobVal, ext.LPspin, ext.HPspin, ext.SWSlew });
        }

        [Fact]
        public void MidnightModeSlidersAndSwitchRaiseTheirEventsAndItsEditorOpens()
        {
            MidnightModeControl midnight = new MidnightModeControl();
            string raised = "";
            midnight.InputChange += delegate { raised += "in "; };
            midnight.OutputChange += delegate { raised += "out "; };
            midnight.EnableOrDisable += delegate { raised += "enable"; };
            midnight.Input = -40;
            midnight.Output = 6;
            // After the press, Enable reads true and EnableOrDisable is raised once.
            Press(Field<Switch>(midnight, "switch1"), 2, 1);
            Assert.Equal("in out enable", raised);
            Assert.Equal(new[] { -40, 6.0 }, new[] { midnight.Input, midnight.Output });
            Assert.True(midnight.Enable);

            TextBox hidden = Field<TextBox>(midnight, "textBox1");
            hidden.Text = "edit";
            // Enter in the control's textBox1 is expected to open its MidnightModeEditor. Single
            // throws if no such form or more than one is open, so this also checks that exactly
            // one opened.
            Raise(hidden, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            try
            {
                Assert.Same(midnight.MME, Application.OpenForms.OfType<MidnightModeEditor>().Single());
            }
            finally
            {
                // The editor is closed even when the assertion fails, so it does not stay open
                // while the other tests run.
                midnight.MME.Close();
            }
        }
    }
}
