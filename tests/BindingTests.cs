/*
 * Checks the two-way bonds between data items and WinForms controls, where the items are UIData,
 * the typed fields BoolField, IntField and IntListField, or a caller's own IDataSource. Each test
 * binds an item to a control, either through a helper on the item or through one of the binding
 * classes and its EventAddBind. It then changes one side and asserts that the other followed.
 * Tests built on focus, and most built on the binding classes, place their controls on a form and
 * close it at the end. Others check that unbinding, suspending or disposing stops the flow, and
 * that unparsable text leaves the item as it was.
 */
using static Tests.UserInput;

namespace Tests
{
    public class BindingTests
    {
        [Fact]
        public void BindDataCarriesValuesBothWaysUntilUnbound()
        {
            UIData gain = new UIData(null, "Gain", 3m);
            NumericUpDown upDown = new NumericUpDown();
            // BindData pushes the item's current value, 3, into the control at once and returns a
            // handler, which the test hooks to ValueChanged so that a value set in the control is
            // written back to Data.
            upDown.ValueChanged += gain.BindData(upDown, "Value");
            Assert.Equal(3m, upDown.Value);
            gain.Data = 5m;
            Assert.Equal(5m, upDown.Value);
            upDown.Value = 7m;
            Assert.Equal(7m, gain.Data);
            // After Unbind the control no longer follows the item: Data moves to 9 while the
            // control keeps the 7 it last showed.
            gain.Unbind(upDown);
            gain.Data = 9m;
            Assert.Equal(7m, upDown.Value);
        }

        [Fact]
        public void BindDataStringWritesTypedTextToTheItem()
        {
            UIData level = new UIData(null, "Level", 1.5);
            TextBox box = new TextBox();
            // With the format F3 the double 1.5 appears as 1.500, and text typed into the box is
            // parsed back into a double.
            level.BindDataString(box, "F3");
            Assert.Equal("1.500", box.Text);
            box.Text = "2.5";
            Assert.Equal(2.5, level.Data);
            // Text that does not parse as a number throws nothing out of the setter here, and Data
            // stays at the last good value, 2.5.
            box.Text = "2.5x";
            Assert.Equal(2.5, level.Data);
        }

        [Fact]
        public void UnbindWithNoControlsRemovesEveryBond()
        {
            UIData gain = new UIData(null, "Gain", 3m);
            NumericUpDown first = new NumericUpDown(), second = new NumericUpDown();
            // The handlers BindData returns are not hooked here, since only the item-to-control
            // side matters to this test.
            gain.BindData(first, "Value");
            gain.BindData(second, "Value");
            // A null control removes every bond at once, so the count drops to zero and the second
            // control stays at 3 when Data changes to 4.
            gain.Unbind(null);
            Assert.Equal(0, gain.GetBonds().Count);
            gain.Data = 4m;
            Assert.Equal(3m, second.Value);
            // Rebinding one control and then calling Unbind with no argument must clear the list
            // as well.
            gain.BindData(first, "Value");
            gain.Unbind();
            Assert.Equal(0, gain.GetBonds().Count);
        }

        [Fact]
        public void RegisterFieldsBindToTheirControls()
        {
            BoolField mute = new BoolField("Mute");
            IntField gain = new IntField("Gain", false, 3);
            IntListField mode = new IntListField("Mode", false, "Off", "Low", "High");
            RadioButton button = new RadioButton();
            NumericUpDown upDown = new NumericUpDown();
            ComboBox combo = new ComboBox();
            // Each typed field has a helper for its kind of control: a bool goes to Checked, an
            // int goes through the decimal Value of the up-down, and a list index goes to the name
            // shown in the combo box.
            mute.BindDataBool(button);
            gain.BindDataDecimal(upDown);
            mode.BindDataName(combo);
            button.Checked = true;
            Assert.True(mute.DataBool);
            upDown.Value = 5;
            // The up-down's decimal 5 arrives in the IntField as the int 5.
            Assert.Equal(5, gain.Data);
            mode.Data = 2;
            // Index 2 of the list Off, Low, High is shown as High.
            Assert.Equal("High", combo.Text);
        }

        [Fact]
        public void WinFormsBindingsFollowTheItem()
        {
            UIData gain = new UIData(null, "Gain", 3m);
            UIData level = new UIData(null, "Level", 0.25), trim = new UIData(null, "Trim", 0.25);
            level.DefaultFormat = "F1"; // FormatBinding swaps its own "F3" in while it reads
            NumericUpDown upDown = new NumericUpDown();
            TextBox box = new TextBox(), trimBox = new TextBox();
            CheckBox preset = new CheckBox();
            RadioButton muted = new RadioButton();
            ComboBox combo = new ComboBox();
            Form form = Host(upDown, box, trimBox, preset, muted, combo);
            new CtrlBinding("Value", gain, "Data").EventAddBind(upDown);
            // This binding's F3 wins over the item's F1, so the box shows 0.250 at first and 4.500
            // after the change.
            new FormatBinding("Text", level, "DataString", "F3").EventAddBind(box);
            // With an empty format the trim box shows the plain text of the value, 4.5 for 4.5.
            new TextBinding(trimBox, trim, "DataString", "").EventAddBind(trimBox);
            IntField mode = new IntField("Mode", false, 3);
            // The check box shows checked while mode holds 6, its preset, so setting Data to 6
            // ticks it.
            PresetBinding.Bind(preset, 6, mode);
            BoolField mute = new BoolField("Mute");
            new RadioButtonBinding(muted, mute, "DataBool").EventAddBind(muted);
            IntListField output = new IntListField("Output", false, "Off", "Low", "High");
            // The combo binding gets the field's own int list to show, and binds through the
            // DataName property.
            new ComboBinding(combo, output, output.GetIntList(), "DataName", "", false).EventAddBind(combo);
            // The bindings push the starting values as soon as they are made, before any item
            // changes.
            Assert.Equal(3m, upDown.Value);
            Assert.Equal("0.250", box.Text);
            gain.Data = 6m;
            level.Data = 4.5;
            trim.Data = 4.5;
            mode.Data = 6;
            mute.DataBool = true;
            output.Data = 2;
            Assert.Equal(6m, upDown.Value);
            Assert.Equal("4.500", box.Text);
            Assert.Equal("4.5", trimBox.Text);
            Assert.True(preset.Checked);
            Assert.True(muted.Checked);
            Assert.Equal("High", combo.Text);
            form.Close();
        }

        // Focus, click, then focus elsewhere, as a user does: each box validates as the focus leaves it.
        static void ClickAndLeave(Control c, Control other)
        {
            c.Focus();
            Click(c);
            other.Focus();
        }

        [Fact]
        public void ClickedPresetBoxesShowCheckedWhileTheirItemHoldsThePreset()
        {
            IntField mode = new IntField("Mode", false, 3);
            CheckBox box = new CheckBox();
            RadioButton radio = new RadioButton();
            TextBox other = new TextBox();
            Form form = Host(other, radio, box);
            // Two preset controls share one IntField, with the radio button standing for 3 and the
            // check box standing for 6.
            PresetBinding.Bind(radio, 3, mode);
            PresetBinding.Bind(box, 6, mode);
            ClickAndLeave(radio, other);
            Assert.Equal(3, mode.Data);
            Assert.True(radio.Checked);
            ClickAndLeave(box, other);
            Assert.Equal(6, mode.Data);
            Assert.True(box.Checked);
            // Moving Data to the box's preset unticks the radio, which shows checked only while
            // Data holds its own preset, 3.
            Assert.False(radio.Checked);
            ClickAndLeave(box, other); // unchecking never clears Data, so the box shows its preset again
            Assert.Equal(6, mode.Data);
            Assert.True(box.Checked);
            form.Close();
        }

        [Fact]
        public void AChangeSeenByTwoFormatBindingsRaisesDataChangedOnce()
        {
            UIData level = new UIData(null, "Level", 0.25);
            TextBox fine = new TextBox(), coarse = new TextBox();
            Form form = Host(fine, coarse);
            new FormatBinding("Text", level, "DataString", "F3").EventAddBind(fine);
            new FormatBinding("Text", level, "DataString", "F1").EventAddBind(coarse);
            int changes = 0;
            // The counter is hooked after both bindings have made their first read, so it counts
            // only the change below.
            level.DataChanged += delegate { changes++; };
            level.Data = 4.5;
            // Both bindings read and format the new value, and the test expects those reads, each
            // with its own format, to raise no DataChanged of their own.
            Assert.Equal(1, changes);
            Assert.Equal("4.500", fine.Text);
            Assert.Equal("4.5", coarse.Text);
            form.Close();
        }

        [Fact]
        public void RadioComboAndTextBindingsWriteTheControlIntoTheItem()
        {
            Form form = new Form();
            IntListField mode = new IntListField("Mode", false, "Off", "Low", "High");
            UIData level = new UIData(null, "Level", 0.25);
            ComboBox combo = new ComboBox();
            TextBox box = new TextBox();
            BoolField mute = new BoolField("Mute");
            RadioButton button = new RadioButton();
            form.Controls.AddRange(new Control[] { combo, box, button });
            // This form is shown by the test itself, and the bindings are made after it is shown.
            form.Show();
            new RadioButtonBinding(button, mute, "DataBool").EventAddBind(button);
            // Setting Checked in code is enough to write the radio button's state into the field.
            button.Checked = true;
            Assert.True(mute.DataBool);
            new ComboBinding(combo, mode, mode.GetIntList(), "DataName", "", false).EventAddBind(combo);
            new TextBinding(box, level, "DataString", "").EventAddBind(box);
            // Choosing index 2 writes that index into Data, and the typed text 0.5 is parsed into
            // the double.
            combo.SelectedIndex = 2;
            Assert.Equal(2, mode.Data);
            box.Text = "0.5";
            Assert.Equal(0.5, level.Data);
            form.Close();
        }

        [Fact]
        public void FormattedAndCustomComboBindingsWriteTheControlIntoTheItem()
        {
            UIData level = new UIData(null, "Level", 0.25);
            IntListField mode = new IntListField("Mode", false, "Off", "Low", "High");
            TextBox box = new TextBox();
            // The combo box gets its items here from the field's int list, shown by the Name
            // member, with This as the value member.
            ComboBox combo = new ComboBox { DataSource = mode.GetIntList(), DisplayMember = "Name", ValueMember = "This" };
            Form form = Host(box, combo);
            // The handler returned by EventAddBind is hooked by the test to the control's change
            // event, as with BindData.
            box.TextChanged += new FormatBinding("Text", level, "DataString", "F3").EventAddBind(box);
            // This ComboBinding is given the property name SelectedValue instead of a control and
            // a list, and reads the selection through it.
            combo.SelectedIndexChanged += new ComboBinding("SelectedValue", mode, "DataName", "", false).EventAddBind(combo);
            box.Text = "2.5";
            Assert.Equal(2.5, level.Data);
            combo.SelectedIndex = 1;
            Assert.Equal(1, mode.Data);
            form.Close();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AnEmptiedBoxDoesNotEndItsBinding(bool textBinding)
        {
            UIData level = new UIData(null, "Level", 1.5);
            TextBox box = new TextBox();
            Form form = Host(box);
            // The theory runs once with a TextBinding and once with the item's BindDataString
            // helper, and both must behave alike.
            if (textBinding)
                new TextBinding(box, level, "DataString", "").EventAddBind(box);
            else
                level.BindDataString(box);
            box.Focus();
            // Record.Exception keeps any throw from the empty entry out of the test, because what
            // matters is that the bond survives it.
            Record.Exception(() => Enter(box, "")); // the item refuses an empty text
            Enter(box, "3.5");
            // The next good entry still reaches the item, so the failed entry did not end the
            // bond.
            Assert.Equal(3.5, level.Data);
            form.Close();
        }

        // Text typed into the focused box and ended with Return, whose key up ends the edit.
        static void Enter(TextBox box, string text)
        {
            box.Text = text;
            Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void InvertedAlarmBondTicksWhenTheDataLeavesTheAlarmValue()
        {
            UIData mode = new UIData(null, "Mode", 3);
            CheckBox box = new CheckBox();
            // With true and 3 as the last two arguments, the box is unchecked while Data is 3 and
            // ticks when Data moves to 4.
            box.CheckedChanged += mode.Bind(box, "Checked", "", true, 3);
            Assert.False(box.Checked);
            mode.Data = 4;
            Assert.True(box.Checked);
        }

        // A caller's own data source, which keeps no list of its bonds.
        class PlainSource : IDataSource
        {
            public event EventHandler DataChanged;
            /// <summary>
            /// DataReleased drops every handler given to it, so a bond never hears a release from
            /// this source.
            /// </summary>
            public event EventHandler DataReleased { add { } remove { } }
            public object Data { get; set; } = 3m;
            /// <summary>
            /// PerformChange ignores force and release, stores the value, raises DataChanged and
            /// reports success every time.
            /// </summary>
            public bool PerformChange(object val, bool force, bool release) { Data = val; DataChanged?.Invoke(this, EventArgs.Empty); return true; }
            /// <summary>
            /// Both comparisons report equal for any argument.
            /// </summary>
            public int CompareToData(object y) => 0;
            public int CompareTo(object y) => 0;
            public string Name => "Plain";
            public bool ReleaseOnChange { get; set; }
            public RangeData Range { get; set; }
            public object PresetValue { get; set; }
            public bool Preset { get; set; }
            public bool Freeze { get; set; }
            public bool SuspendEvents { get; set; }
            public bool UnSuspendEvents { set { } }
            public Type GridControl => null;
        }

        [Fact]
        public void ABondToAPlainDataSourceSuspendsAndEndsWithItsControl()
        {
            PlainSource source = new PlainSource();
            NumericUpDown upDown = new NumericUpDown();
            // The bond is made directly on the control's Value with an empty format, and Bind
            // hooks it up while the source holds 3.
            UIBinding bond = new UIBinding(upDown, "Value", source, "");
            bond.Bind(upDown);
            // While SuspendCtrl is set, changes to the source do not reach the control, and
            // clearing it brings the control up to the source's current value, 4.
            bond.SuspendCtrl = true;
            source.PerformChange(4m, false, false);
            Assert.Equal(3m, upDown.Value);
            bond.SuspendCtrl = false;
            Assert.Equal(4m, upDown.Value);
            // Once the control is disposed, the source can still change without error, and the
            // control keeps its last value, 4.
            upDown.Dispose();
            source.PerformChange(5m, false, false);
            Assert.Equal(4m, upDown.Value);
        }
    }
}
