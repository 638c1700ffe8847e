/*
 * Drives the dynamics controls through their private controls and dialogs. A Graph button opens a
 * TableEditorRMS whose SyntaxEditor shows one value per line, and clicking Graph again or closing
 * the form takes the edited text back as the table. Saving and loading go through the editor's own
 * file dialogs, raised directly. Spins resize tables or set time constants, hold, decay,
 * thresholds and steps, each raising its own event.
 */
using ActiproSoftware.SyntaxEditor;
using WeldeLin.Compressor;
using static Tests.UserInput;

namespace Tests
{
    public class DynamicsTests
    {
        /// <summary>
        /// Single throws unless exactly one editor form is open.
        /// </summary>
        static TableEditorRMS OpenEditor() => Application.OpenForms.OfType<TableEditorRMS>().Single();

        static SyntaxEditor TextOf(TableEditorRMS editor) => editor.Controls.OfType<SyntaxEditor>().Single();

        static string[] Lines(TableEditorRMS editor)
        {
            DocumentLineCollection lines = TextOf(editor).Document.Lines;
            return Enumerable.Range(0, lines.Count).Select(i => lines[i].Text).ToArray();
        }

        [Fact]
        public void ShowTableEditsTheValuesAndSaveAndLoadGoThroughATextFile()
        {
            LookUpTableCTRL table = new LookUpTableCTRL();
            table.Values = new[] { 1, 2.5, 3 };
            int curves = 0;
            table.CurveChanged += delegate { curves++; };

            Click(table, "Graph");
            TableEditorRMS editor = OpenEditor();
            Assert.Equal(new[] { "1", "2.5", "3" }, Lines(editor));

            string file = Path.GetTempFileName();
            try
            {
                // The four lines typed in the editor are what the save writes, one value per line.
                TextOf(editor).Text = "4\n-0.5\n6\n7";
                SaveFileDialog save = Field<SaveFileDialog>(editor, "saveFileDialog1");
                save.FileName = file;
                // Raising OnFileOk on the private dialog runs the save handler without showing the
                // dialog.
                Raise(save, "OnFileOk", new System.ComponentModel.CancelEventArgs());
                Assert.Equal(new[] { "4", "-0.5", "6", "7" }, File.ReadAllLines(file));

                File.WriteAllText(file, "8\n9");
                OpenFileDialog open = Field<OpenFileDialog>(editor, "openFileDialog1");
                open.FileName = file;
                Raise(open, "OnFileOk", new System.ComponentModel.CancelEventArgs());
                // The second Graph click closes the editor and takes its text, now the loaded 8
                // and 9, as the table.
                Click(table, "Graph");
            }
            finally
            {
                File.Delete(file);
            }

            Assert.Empty(Application.OpenForms.OfType<TableEditorRMS>());
            Assert.True(curves > 0);
            Assert.Equal(new[] { 8.0, 9 }, table.Values);
            Assert.Equal(2, table.NumValues);
        }

        [Fact]
        public void LookUpTableSpinResizesTheTableRMSTableKeeps33PointsAndRMSMixerKeepsItsTwoTablesApart()
        {
            LookUpTableCTRL table = new LookUpTableCTRL();
            table.Values = new[] { 1, 2, 3.0 };
            table.TableDefaultVal = 0.25;
            int resized = 0;
            table.NumberOfPointsChanged += delegate { resized++; };
            Type(table, "mySpinText1", "5");
            // Growing to 5 points keeps the existing values and pads with TableDefaultVal, while
            // shrinking to 2 cuts from the end.
            Assert.Equal(new[] { 1, 2, 3, 0.25, 0.25 }, table.Values);
            Type(table, "mySpinText1", "2");
            Assert.Equal(new[] { 1, 2.0 }, table.Values);
            Assert.Equal(2, resized);

            // RMSTable keeps its 33 points whatever the editor hands back; a shorter table leaves zeros after it.
            RMSTable rms = new RMSTable();
            Click(rms, "Graph");
            TextOf(OpenEditor()).Text = string.Join("\n", Enumerable.Range(1, 35));
            Click(rms, "Graph");
            // 35 lines are cut to the first 33.
            Assert.Equal(Enumerable.Range(1, 33).Select(i => (double)i), rms.Values);
            Click(rms, "Graph");
            TextOf(OpenEditor()).Text = "4\n3\n2\n1";
            Click(rms, "Graph");
            // Four lines fill the first four points, and the other 29 are 0.
            Assert.Equal(new double[] { 4, 3, 2, 1 }.Concat(new double[29]), rms.Values);

            RMSMixer mixer = new RMSMixer();
            int first = 0, second = 0;
            mixer.CurveChangedEditor1 += delegate { first++; };
            mixer.CurveChangedEditor2 += delegate { second++; };
            Click(mixer, "Graph2");
            TextOf(OpenEditor()).Text = "0.1\n0.2";
            // Closing the form also takes its text. Only the second table and its event change,
            // and the first table stays at 0.5 everywhere.
            OpenEditor().Close();
            Assert.Equal(new[] { 0, 1 }, new[] { first, second });
            Assert.Equal(new[] { 0.1, 0.2 }.Concat(new double[31]), mixer.Values2);
            Assert.All(mixer.Values, v => Assert.Equal(0.5, v));
        }

        [Fact]
        public void TimeConstantHoldDecayStepThresholdAndRmsSpinsRaiseTheirEvents()
        {
            RMSTable rms = new RMSTable();
            PeakEnvCtrl peak = new PeakEnvCtrl();
            limiterCTRL limiter = new limiterCTRL();
            RMSMixer mixer = new RMSMixer();
            string raised = "";
            rms.TCChanged += delegate { raised += "tc "; };
            rms.HoldChanged += delegate { raised += "hold "; };
            rms.DecayChanged += delegate { raised += "decay "; };
            peak.HoldChanged += delegate { raised += "peakhold "; };
            peak.DecayChanged += delegate { raised += "peakdecay "; };
            limiter.RMSChanged += delegate { raised += "rms "; };
            limiter.ThreshChanged += delegate { raised += "thresh "; };
            limiter.DecayChanged += delegate { raised += "limdecay "; };
            mixer.TCChanged += delegate { raised += "mixtc "; };
            mixer.StepChanged += delegate { raised += "step"; };

            // Going by the events and values asserted below, mySpinText3 is the decay, mySpinText2
            // the hold and mySpinText1 the time constant.
            Type(rms, "mySpinText3", "50");
            Type(rms, "mySpinText2", "20");
            // Decay is capped by the time constant: lowering it below the decay pulls the decay down.
            Type(rms, "mySpinText1", "30");
            Type(peak, "mySpinText2", "15");
            Type(peak, "mySpinText3", "40");
            Type(limiter, "mySpinRMS", "200");
            Type(limiter, "mySpinThresh", "-6.25");
            Type(limiter, "mySpinDecay", "20");
            Type(mixer, "mySpinText1", "300");
            // The mixer's step is typed into its numeric text box.
            Type(mixer.numericTextBox1, "12");

            // Typing 30 into the time constant raises decay and then tc, as the decay of 50 comes
            // down to 30.
            Assert.Equal("decay hold decay tc peakhold peakdecay rms thresh limdecay mixtc step", raised);
            Assert.Equal(new[] { 30, 20, 30.0 }, new[] { rms.TimeConstant, rms.HoldTime, rms.Decay });
            Assert.Equal(new[] { 15, 40.0 }, new[] { peak.HoldTime, peak.Decay });
            Assert.Equal(new[] { 200, -6.25, 20 }, new[] { limiter.RMSvalue, limiter.Threshold, limiter.Decay });
            Assert.Equal(new[] { 300, 12.0 }, new[] { mixer.TimeConstant, mixer.Step });
        }

        [Fact]
        public void ALookUpTableBuiltWithItsCountStepsOnFromThatCount()
        {
            LookUpTableCTRL table = new LookUpTableCTRL(65);
            MySpinText spin = Field<MySpinText>(table, "mySpinText1");
            // Hosting the table on a form gives the spin a handle, which BeginInvoke needs.
            using (Form f = Host(table))
            {
                // The release is queued before the press is raised, so it runs only once the press
                // handler lets the message loop run, ending the press after one step.
                spin.BeginInvoke((MethodInvoker)delegate { Raise(spin, "OnMouseUp", Mouse(10, 5)); });
                Raise(spin, "OnMouseDown", Mouse(10, 5));
                // One step up from 65 gives 66 values, every one of them 1.0.
                Assert.Equal(Enumerable.Repeat(1.0, 66), table.Values);
            }
        }
    }
}
