/*
 * Shows an amplifier's register map next to a USB interface board. The constructor lists each
 * register with its current word and builds one hidden panel of bound field controls per register;
 * only the selected register's panel is shown. Each register's DataChanged rewrites its own list
 * line, so the list follows both panel edits and reads from the chip. The toolbar's check boxes
 * and buttons call the board, and Report shows whether each call succeeded. The connection label
 * follows the board's plug-and-play event, which is detached on dispose because the board object
 * lives on after the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Analog.BaseLib.IC;
using Analog.FixInt;
using Analog.WelriRio;

namespace USBi_Sample
{
    /// <summary>
    /// Lists the amplifier's registers with their words; the fields of the selected register are
    /// bound to controls. Registers are written to and read from the chip through the USB board.
    /// </summary>
    class MainForm : Form
    {
        readonly SSM2380_Registers _registers;
        readonly WelriRio _usbi;
        /// <summary>
        /// The chip address and bus go with every read and write to the board.
        /// </summary>
        readonly int _chipAddress;
        readonly WelriRio.CommsFormat _bus;
        readonly ListBox _list = new ListBox();
        readonly Panel _fields = new Panel();
        readonly Label _connected = new Label();
        readonly Label _status = new Label();

        public MainForm(SSM2380_Registers registers, WelriRio usbi, int chipAddress, WelriRio.CommsFormat bus)
        {
            _registers = registers;
            _usbi = usbi;
            _chipAddress = chipAddress;
            _bus = bus;
            Text = "SSM2380 over USBi (chip 0x" + chipAddress.ToString("X2") + ", " + bus + ")";
            ClientSize = new Size(900, 420);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.AutoSize = true;
            _connected.Name = "connected";
            _connected.AutoSize = true;
            _connected.Margin = new Padding(3, 8, 12, 3);
            buttons.Controls.Add(_connected);
            AddCheckBox(buttons, "power", "Board power", delegate(bool on) { return _usbi.PowerBoard(on); });
            AddCheckBox(buttons, "led", "LED", delegate(bool on) { return _usbi.EnableLED(on); });
            AddCheckBox(buttons, "resetLine", "Reset line", delegate(bool on) { return _usbi.ResetDeviceToggle(on); });
            AddButton(buttons, "resetBoard", "Reset board", delegate { return _usbi.ResetDevice(); });
            AddButton(buttons, "usbReset", "USB reset", delegate { return _usbi.Reset(); });
            // With nothing selected (index -1), the request is false without touching the board
            // and is reported as failed.
            AddButton(buttons, "writeRegister", "Write register", delegate { return _list.SelectedIndex >= 0 && WriteRegister(_registers[_list.SelectedIndex]); });
            AddButton(buttons, "writeAll", "Write all", WriteAll);
            AddButton(buttons, "readAll", "Read all", ReadAll);

            _list.Dock = DockStyle.Left;
            _list.Width = 220;
            _list.Font = new Font(FontFamily.GenericMonospace, 9);
            _fields.Dock = DockStyle.Fill;
            _status.Name = "status";
            _status.Dock = DockStyle.Bottom;
            Controls.Add(_fields);
            Controls.Add(_list);
            Controls.Add(buttons);
            Controls.Add(_status);

            for (int i = 0; i < _registers.Count; i++)
            {
                Register reg = _registers[i];
                // A for loop has a single variable shared by all iterations. Capturing i directly
                // would make every DataChanged handler write to index Count, so each iteration
                // takes its own copy.
                int index = i;
                _list.Items.Add(ItemText(reg));
                reg.DataChanged += delegate { _list.Items[index] = ItemText(reg); };
                // Panels are added in register order, so a panel's index in _fields equals its
                // register's list index; the selection handler relies on this.
                _fields.Controls.Add(FieldsPanel(reg));
            }
            _list.SelectedIndexChanged += delegate
            {
                for (int i = 0; i < _fields.Controls.Count; i++) _fields.Controls[i].Visible = i == _list.SelectedIndex;
            };
            // Selecting the first register makes its panel visible from the start.
            if (_list.Items.Count > 0) _list.SelectedIndex = 0;

            // The label is set once here; after that it changes only when the board raises
            // PnPCallbackEvent.
            ShowConnected(_usbi.IsDeivceConnected);
            _usbi.PnPCallbackEvent += ShowConnected;
            // Removing the handler stops the board from updating labels of a disposed form.
            Disposed += delegate { _usbi.PnPCallbackEvent -= ShowConnected; };
        }

        /// <summary>Writes one register's word to the chip.</summary>
        internal bool WriteRegister(Register reg)
        {
            // The whole packed word goes out in one write, with the same length in both size
            // arguments.
            byte[] bytes = reg.CreatePack(_registers.Name, true).values;
            return _usbi.WriteData(ref bytes, bytes.Length, bytes.Length, _chipAddress, _bus);
        }

        /// <summary>Writes every register to the chip as one block.</summary>
        internal bool WriteAll()
        {
            byte[] bytes = _registers.CreatePack(_registers.Name, true).values;
            // Unlike WriteRegister, the second size argument is the first register's BytesWrite
            // rather than the whole block's length.
            return _usbi.WriteData(ref bytes, bytes.Length, _registers[0].MemField.BytesWrite, _chipAddress, _bus);
        }

        /// <summary>Reads every register back from the chip into its fields.</summary>
        internal bool ReadAll()
        {
            for (int i = 0; i < _registers.Count; i++)
            {
                Register reg = _registers[i];
                byte[] address = { (byte)reg.Address };
                byte[] bytes = new byte[reg.MemField.BytesRead];
                // The first failing read stops the loop: earlier registers keep their new words
                // and later ones keep their old ones.
                if (!_usbi.ReadData(ref bytes, bytes.Length, ref address, bytes.Length, _chipAddress, _bus)) return false;
                PackageReturn ret = new PackageReturn();
                // The word's top 7 bits are the register's address: it keeps its own (a register never
                // written reads back as 0).
                bytes[0] = (byte)(reg.Address << 1 | bytes[0] & 1u);
                // For example, Address 0x05 with a first byte read as 0x01 becomes 0x0B: 0x05
                // shifted left one bit is 0x0A, and the read's low bit 1 is kept.
                ret.ReturnBytes = bytes;
                // The patched bytes are handed to the register as if they were the board's reply.
                reg.DataReady(ret);
            }
            return true;
        }

        static string ItemText(Register reg)
        {
            byte[] bytes = new byte[reg.BytesCount];
            reg.GetBytes(ref bytes, 0);
            // For example, a two-byte register holding 0x0A and 0x1F shows its name padded to 18
            // characters, followed by "0x0A1F".
            return reg.Name.PadRight(18) + "0x" + BitConverter.ToString(bytes).Replace("-", "");
        }

        static Control FieldsPanel(Register reg)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            table.ColumnCount = 2;
            table.Visible = false;
            // From the top bit down, as a data sheet shows them.
            for (int i = reg.Fields.Length - 1; i >= 0; i--)
            {
                BaseBitsField field = reg.Fields[i];
                Control ctrl;
                if (field is BoolField)
                {
                    CheckBox check = new CheckBox();
                    // The check box text is the name of the entry at index 1 of the field's
                    // GetIntList.
                    check.Text = ((BoolField)field).GetIntList()[1].Name;
                    check.CheckedChanged += ((BoolField)field).BindDataBool(check, "Checked");
                    ctrl = check;
                }
                else if (field is IntListField)
                {
                    ComboBox combo = new ComboBox();
                    combo.Width = 220;
                    ((IntListField)field).BindDataName(combo);
                    ctrl = combo;
                }
                else
                {
                    // Every field that is neither a BoolField nor an IntListField must be an
                    // IntField; for any other type this cast throws.
                    IntField intField = (IntField)field;
                    NumericUpDown upDown = new NumericUpDown();
                    upDown.Minimum = intField.Range.Min;
                    upDown.Maximum = intField.Range.Max;
                    intField.BindDataDecimal(upDown);
                    ctrl = upDown;
                }
                ctrl.Name = field.Name;
                Label label = new Label();
                label.Text = field.Name;
                label.AutoSize = true;
                label.Margin = new Padding(3, 6, 3, 3);
                table.Controls.Add(label);
                table.Controls.Add(ctrl);
            }
            return table;
        }

        void AddCheckBox(Control parent, string name, string text, Func<bool, bool> request)
        {
            CheckBox check = new CheckBox();
            check.Name = name;
            check.Text = text;
            check.AutoSize = true;
            // Each change of the checked state is sent to the board. A failed request leaves the
            // box as clicked and only the status line reports it.
            check.CheckedChanged += delegate { Report(text, request(check.Checked)); };
            parent.Controls.Add(check);
        }

        void AddButton(Control parent, string name, string text, Func<bool> request)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.AutoSize = true;
            button.Click += delegate { Report(text, request()); };
            parent.Controls.Add(button);
        }

        void Report(string what, bool ok)
        {
            _status.Text = what + (ok ? ": done" : ": failed");
        }

        void ShowConnected(bool connected)
        {
            _connected.Text = connected ? "Board connected" : "Board not connected";
            _connected.ForeColor = connected ? Color.DarkGreen : Color.Red;
        }
    }
}
