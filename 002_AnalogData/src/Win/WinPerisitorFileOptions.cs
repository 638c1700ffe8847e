/*
 * Edits one SettingsFileOptions object in a fixed-size modal dialog. Init stores the edited
 * options and the defaults, then fills the controls from the edited options. Defaults refills the
 * controls from the default options without writing to either object. OK copies the controls back
 * into the edited object through its reference, while Cancel leaves it untouched. AddRow lays the
 * rows out top to bottom in the order it is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Analog.Data.Persistor;

namespace Analog.Data.Win
{
    /// <summary>
    /// The "Options" dialog of the settings-file menu: shows and edits a SettingsFileOptions,
    /// and can reset it to the default options.
    /// </summary>
    public class WinPerisitorFileOptions : Form
    {
        /// <summary>
        /// Only read by the Defaults button; while it is null, that button does nothing.
        /// </summary>
        private SettingsFileOptions _defaultOptions;
        /// <summary>
        /// Held by reference, so the writes made by OK are seen by whoever passed it to Init.
        /// </summary>
        private SettingsFileOptions _options;
        internal TextBox txtLocation = new TextBox();
        internal TextBox txtSuffix = new TextBox();
        internal ComboBox cmbFormat = new ComboBox();
        internal ComboBox cmbOverWrite = new ComboBox();
        internal NumericUpDown numMaxAuto = new NumericUpDown();
        internal CheckBox chkHeader = new CheckBox();
        internal CheckBox chkHistoryActive = new CheckBox();
        internal ComboBox cmbHistoryName = new ComboBox();
        internal NumericUpDown numHistoryMax = new NumericUpDown();
        internal Button btnOK = new Button();
        internal Button btnCancel = new Button();
        internal Button btnDefaults = new Button();
        /// <summary>
        /// The count of rows added so far; each new row is placed 30 pixels below the previous one.
        /// </summary>
        private int _row;

        public WinPerisitorFileOptions()
        {
            Text = "Settings File Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 330);
            cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            // The lists hold the enum values themselves, so btnOK_Click can cast SelectedItem
            // straight back to its enum.
            cmbFormat.Items.AddRange(new object[] { PersistorFormat.FlatBinary, PersistorFormat.FlatSoap, PersistorFormat.HirachyXML });
            cmbOverWrite.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOverWrite.Items.AddRange(new object[] { PersistorOverWrite.AutoIncrement, PersistorOverWrite.Overwrite });
            cmbHistoryName.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHistoryName.Items.AddRange(new object[] { HistoryName.Short, HistoryName.Long });
            // Minimum stays at NumericUpDown's default of 0, which is why Show clamps negative
            // values up to 0. A value above these maxima would make setting Value throw
            // ArgumentOutOfRangeException.
            numMaxAuto.Maximum = 100000;
            numHistoryMax.Maximum = 1000;
            AddRow("Location", txtLocation);
            AddRow("Format", cmbFormat);
            AddRow("Suffix", txtSuffix);
            AddRow("Header", chkHeader);
            AddRow("Overwrite", cmbOverWrite);
            AddRow("Max auto names", numMaxAuto);
            AddRow("History active", chkHistoryActive);
            AddRow("History names", cmbHistoryName);
            AddRow("History size", numHistoryMax);
            btnOK.Text = "OK";
            // A click on OK both runs btnOK_Click and ends a modal ShowDialog with OK.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnDefaults.Text = "Defaults";
            btnDefaults.Click += new EventHandler(btnDefaults_Click);
            btnDefaults.Location = new Point(10, 290);
            btnOK.Location = new Point(190, 290);
            btnCancel.Location = new Point(275, 290);
            Controls.AddRange(new Control[] { btnDefaults, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Row n puts its label at y = 12 + 30n and its control at y = 10 + 30n. For example, the
        /// ninth row, History size (n = 8), lands at 252 and 250, which stays clear of the buttons
        /// at y = 290.
        /// </summary>
        private void AddRow(string label, Control control)
        {
            Label lbl = new Label();
            lbl.Text = label;
            lbl.Location = new Point(10, 12 + _row * 30);
            lbl.Size = new Size(110, 20);
            control.Location = new Point(125, 10 + _row * 30);
            control.Size = new Size(220, 20);
            Controls.Add(lbl);
            Controls.Add(control);
            _row++;
        }

        public void Init(string uisName, SettingsFileOptions defaultOptions, SettingsFileOptions options)
        {
            // Init must be called before the dialog is shown; without it the controls stay empty
            // and OK writes nothing.
            Text = "Options for " + uisName;
            _defaultOptions = defaultOptions;
            _options = options;
            Show(options);
        }

        private void Show(SettingsFileOptions options)
        {
            txtLocation.Text = options.Location;
            txtSuffix.Text = options.Suffix;
            // A format outside the three listed ones is appended to the list, so it can be
            // selected and written back unchanged.
            if (!cmbFormat.Items.Contains(options.Format)) cmbFormat.Items.Add(options.Format);
            cmbFormat.SelectedItem = options.Format;
            cmbOverWrite.SelectedItem = options.OverWrite;
            // A negative MaxAuto, for example -1, is shown as 0 and is saved as 0 if OK is
            // pressed.
            numMaxAuto.Value = Math.Max(0, options.MaxAuto);
            chkHeader.Checked = options.Header;
            chkHistoryActive.Checked = options.HistoryActive;
            cmbHistoryName.SelectedItem = options.HistoryNameSize;
            numHistoryMax.Value = Math.Max(0, options.HistoryMax);
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            // Only the controls change here, so pressing Defaults and then Cancel leaves the
            // options as they were.
            if (_defaultOptions != null) Show(_defaultOptions);
        }

        /// <summary>Writes the edited values into the options.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Before Init there is no object to write into.
            if (_options == null) return;
            _options.Location = txtLocation.Text;
            _options.Suffix = txtSuffix.Text;
            _options.Format = (PersistorFormat)cmbFormat.SelectedItem;
            _options.OverWrite = (PersistorOverWrite)cmbOverWrite.SelectedItem;
            _options.MaxAuto = (int)numMaxAuto.Value;
            _options.Header = chkHeader.Checked;
            _options.HistoryActive = chkHistoryActive.Checked;
            _options.HistoryNameSize = (HistoryName)cmbHistoryName.SelectedItem;
            // The history size goes through SetMaxHistory, and only when History is not null;
            // otherwise the edited size is dropped.
            if (_options.History != null) _options.SetMaxHistory((int)numHistoryMax.Value);
        }
    }
}
