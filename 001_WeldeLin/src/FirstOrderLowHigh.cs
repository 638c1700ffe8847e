/*
 * Edits the settings of two cascaded first order filters in one panel, each with a switch, type,
 * frequency and gain. Every edit from a check box, combo box or spin box goes through ParamChange
 * to OnCoefficientChanged. Saving stores the per-control values FilterBase writes plus both
 * switches. Restoring rebuilds the child controls and reads those values back by each child's
 * position in Controls, so the order in which InitializeComponent adds children must not change.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace WeldeLin
{
    /// <summary>
    /// Two cascaded first order filters, each switched on by its check box, with a type (low,
    /// high or all pass, as FirstOrderType), a frequency and a gain, as FirstOrder shows one.
    /// These are the parameters of FilterMath.FirstOrderFilters.
    /// </summary>
    [Serializable]
    public class FirstOrderLowHigh : WeldeLin.FilterBase
    {
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.CheckBox checkBox2;
        public WeldeLin.MyCombo comboBox1;
        public WeldeLin.MyCombo comboBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Frequency 1, 3 to 20000 Hz in whole steps; mySpinText3 is the same for filter 2.
        /// </summary>
        public WeldeLin.MySpinText mySpinText1;
        /// <summary>
        /// Gain 1, -40 to 20 dB in 0.01 steps; mySpinText4 is the same for filter 2.
        /// </summary>
        public WeldeLin.MySpinText mySpinText2;
        public WeldeLin.MySpinText mySpinText3;
        public WeldeLin.MySpinText mySpinText4;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public bool Active1
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }

        public FirstOrderType FilterType1
        {
            // The cast relies on the combo item order: index 1, "High Pass", becomes
            // FirstOrderType value 1.
            get { return (FirstOrderType)comboBox1.SelectedIndex; }
            set { comboBox1.SelectedIndex = (int)value; }
        }

        public double Frequency1
        {
            get { return mySpinText1.CurrentValue; }
            set { mySpinText1.CurrentValue = value; }
        }

        public double Gain1
        {
            get { return mySpinText2.CurrentValue; }
            set { mySpinText2.CurrentValue = value; }
        }

        public bool Active2
        {
            get { return checkBox2.Checked; }
            set { checkBox2.Checked = value; }
        }

        public FirstOrderType FilterType2
        {
            get { return (FirstOrderType)comboBox2.SelectedIndex; }
            set { comboBox2.SelectedIndex = (int)value; }
        }

        public double Frequency2
        {
            get { return mySpinText3.CurrentValue; }
            set { mySpinText3.CurrentValue = value; }
        }

        public double Gain2
        {
            get { return mySpinText4.CurrentValue; }
            set { mySpinText4.CurrentValue = value; }
        }

        public FirstOrderLowHigh()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Starts on "Low Pass" so no filter type is left unselected.
            comboBox1.SelectedIndex = 0;
            comboBox2.SelectedIndex = 0;
        }

        /// <summary>
        /// Restores a saved filter from the keys FilterBase.GetObjectData writes: "ArrayCtrlValue"
        /// plus the child's index in Controls plus Name, and the switches' keys GetObjectData adds below.
        /// </summary>
        public FirstOrderLowHigh(SerializationInfo info, StreamingContext ctxt)
        {
            // Must run before the loop, which walks the children it creates.
            InitializeComponent();
            // Keys use the child's index, so mySpinText1 at index 4 is read from "ArrayCtrlValue4"
            // + Name; labels and check boxes are skipped.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].GetType() == typeof(WeldeLin.MySpinText))
                {
                    ((WeldeLin.MySpinText)(Controls[i])).CurrentValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
                }
                // Setting SelectedIndex raises SelectedIndexChanged, so restoring also reports
                // coefficient changes.
                if (Controls[i].GetType() == typeof(WeldeLin.MyCombo))
                {
                    ((WeldeLin.MyCombo)(Controls[i])).SelectedIndex = (int)info.GetValue("ArrayCtrlValue" + i + Name, typeof(int));
                }
            }
            // Read with Name but written with GetType().Name; both are "FirstOrderLowHigh" only
            // while Name keeps the value InitializeComponent gives it.
            Active1 = info.GetBoolean("Active1" + Name);
            Active2 = info.GetBoolean("Active2" + Name);
        }

        /// <summary>
        /// FilterBase saves no check boxes, so the two switches are added here.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call writes the spin box and combo values first; the two switches are added
            // after it.
            base.GetObjectData(info, context);
            info.AddValue("Active1" + GetType().Name, Active1);
            info.AddValue("Active2" + GetType().Name, Active2);
        }

        public FirstOrderLowHigh LoadFilter(System.IO.FileStream fs)
        {
            FirstOrderLowHigh f = new FirstOrderLowHigh();
            BinaryFormatter b = new BinaryFormatter();
            // FilterBinder decides which type each serialized type name is resolved to.
            b.Binder = new FilterBinder();
            // Throws InvalidCastException if the stream holds some other filter type.
            f = (FirstOrderLowHigh)b.Deserialize(fs);
            return f;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new WeldeLin.MyCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.mySpinText2 = new WeldeLin.MySpinText();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.comboBox2 = new WeldeLin.MyCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mySpinText3 = new WeldeLin.MySpinText();
            this.mySpinText4 = new WeldeLin.MySpinText();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(7, 6);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(64, 18);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Filter 1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.ParamChange);
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
            this.comboBox1.Items.AddRange(new object[] {
                                                           "Low Pass",
                                                           "High Pass",
                                                           "All Pass"});
            this.comboBox1.Location = new System.Drawing.Point(72, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(76, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.Text = "Filter Type";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.ParamChange);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Freq (Hz)";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(86, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Gain (dB)";
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText1.CurrentValue = 1000;
            this.mySpinText1.Decimals = 0;
            this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText1.Increment = 1;
            this.mySpinText1.Location = new System.Drawing.Point(8, 46);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 1000;
            this.mySpinText1.SetMax = 20000;
            this.mySpinText1.SetMin = 3;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 4;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // mySpinText2
            // 
            this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText2.CurrentValue = 0;
            this.mySpinText2.Decimals = 2;
            this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText2.Increment = 0.01;
            this.mySpinText2.Location = new System.Drawing.Point(85, 46);
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText2.SetInitialValue = 0;
            this.mySpinText2.SetMax = 20;
            this.mySpinText2.SetMin = -40;
            this.mySpinText2.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText2.SetSpeed = 1;
            this.mySpinText2.Size = new System.Drawing.Size(60, 20);
            this.mySpinText2.TabIndex = 5;
            this.mySpinText2.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // checkBox2
            // 
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBox2.Location = new System.Drawing.Point(7, 90);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(64, 18);
            this.checkBox2.TabIndex = 6;
            this.checkBox2.Text = "Filter 2";
            this.checkBox2.CheckedChanged += new System.EventHandler(this.ParamChange);
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = System.Drawing.SystemColors.Info;
            this.comboBox2.Items.AddRange(new object[] {
                                                           "Low Pass",
                                                           "High Pass",
                                                           "All Pass"});
            this.comboBox2.Location = new System.Drawing.Point(72, 88);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(76, 21);
            this.comboBox2.TabIndex = 7;
            this.comboBox2.Text = "Filter Type";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.ParamChange);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(7, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Freq (Hz)";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(86, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Gain (dB)";
            // 
            // mySpinText3
            // 
            this.mySpinText3.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText3.CurrentValue = 1000;
            this.mySpinText3.Decimals = 0;
            this.mySpinText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText3.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText3.Increment = 1;
            this.mySpinText3.Location = new System.Drawing.Point(8, 130);
            this.mySpinText3.Name = "mySpinText3";
            this.mySpinText3.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.mySpinText3.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText3.SetInitialValue = 1000;
            this.mySpinText3.SetMax = 20000;
            this.mySpinText3.SetMin = 3;
            this.mySpinText3.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText3.SetSpeed = 1;
            this.mySpinText3.Size = new System.Drawing.Size(60, 20);
            this.mySpinText3.TabIndex = 10;
            this.mySpinText3.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // mySpinText4
            // 
            this.mySpinText4.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText4.CurrentValue = 0;
            this.mySpinText4.Decimals = 2;
            this.mySpinText4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText4.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText4.Increment = 0.01;
            this.mySpinText4.Location = new System.Drawing.Point(85, 130);
            this.mySpinText4.Name = "mySpinText4";
            this.mySpinText4.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText4.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText4.SetInitialValue = 0;
            this.mySpinText4.SetMax = 20;
            this.mySpinText4.SetMin = -40;
            this.mySpinText4.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText4.SetSpeed = 1;
            this.mySpinText4.Size = new System.Drawing.Size(60, 20);
            this.mySpinText4.TabIndex = 11;
            this.mySpinText4.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // FirstOrderLowHigh
            // 
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.mySpinText2);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mySpinText3);
            this.Controls.Add(this.mySpinText4);
            this.Name = "FirstOrderLowHigh";
            this.Size = new System.Drawing.Size(152, 175);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Every check box, type, frequency and gain change is reported as a coefficient change.
        /// </summary>
        private void ParamChange(object sender, System.EventArgs e)
        {
            OnCoefficientChanged();
        }
    }
}
