/*
 * Provides the settings panel for a Bessel or Butterworth low-pass or high-pass filter: a type
 * list, a frequency spin in Hz and a gain spin in dB from -15 to 15 in 0.01 steps. Changing the
 * type or either spin calls UpdateParams, which raises the inherited coefficient-changed
 * notification. The serialization constructor restores values by reading one entry per child
 * control, keyed by its index. LoadFilter rebuilds a whole instance from a binary stream.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;

namespace WeldeLin {
    [Serializable]
    public class BesselButter : WeldeLin.FilterBase {
        public WeldeLin.MyCombo comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        public WeldeLin.MySpinText mySpinText2;
        public WeldeLin.MySpinText mySpinText1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public double Frequency {
            get {
                return mySpinText2.CurrentValue;
            }
            set {
                mySpinText2.CurrentValue = value;
            }
        }
        public double Gain {
            get {
                return mySpinText1.CurrentValue;
            }
            set {
                mySpinText1.CurrentValue = value;
            }
        }

        public BesselButter() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        // BesselButter(SerializationInfo info, StreamingContext ctxt)
        // from ISerializable
        public BesselButter(SerializationInfo info, StreamingContext ctxt) {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Keys are "ArrayCtrlValue" plus the child index plus Name, which InitializeComponent
            // has already set to "BesselButter". With the Add order above, mySpinText2 is index 2
            // and reads "ArrayCtrlValue2BesselButter", mySpinText1 is index 3 and comboBox1 is
            // index 4. Reordering the Controls.Add calls therefore changes which stored value each
            // control receives, and a missing key makes GetValue throw SerializationException.
            for (int i = 0; i < this.Controls.Count; i++) {
                // GetType() equality matches exact types only, so subclasses of these controls are
                // skipped.
                if (this.Controls[i].GetType() == typeof(WeldeLin.newknob)) {
                    ((WeldeLin.newknob)this.Controls[i]).Value
                        = (double)info.GetValue("ArrayCtrlValue" + i
                                                + this.Name, typeof(double));
                }

                if (this.Controls[i].GetType() == typeof(WeldeLin.DoubleKnob)) {
                    ((WeldeLin.DoubleKnob)this.Controls[i]).SumValue
                        = (double)info.GetValue("ArrayCtrlValue" + i
                                                + this.Name, typeof(double));
                }
                if (this.Controls[i].GetType() == typeof(WeldeLin.MySpinText)) {
                    ((WeldeLin.MySpinText)this.Controls[i]).CurrentValue
                        = (double)info.GetValue("ArrayCtrlValue" + i
                                                + this.Name, typeof(double));
                }
                if (this.Controls[i].GetType() == typeof(WeldeLin.MyCombo)) {
                    ((WeldeLin.MyCombo)this.Controls[i]).SelectedIndex
                        = (int)info.GetValue("ArrayCtrlValue" + i
                                                + this.Name, typeof(int));
                }
                if (this.Controls[i].GetType() == typeof(MyNumericUpDown)) {
                    ((MyNumericUpDown)this.Controls[i]).Value
                        = (decimal)info.GetValue("ArrayCtrlValue"
                                                 + i + this.Name, typeof(decimal));
                }

                // Slider entries use two keys, with "y" for Value and "x" for XPosition placed
                // before the index.
                if (this.Controls[i].GetType() == typeof(WeldeLin.MySliderEQ)) {
                    ((WeldeLin.MySliderEQ)this.Controls[i]).Value
                        = (double)info.GetValue("ArrayCtrlValuey" + i
                                                + this.Name, typeof(double));
                    ((WeldeLin.MySliderEQ)this.Controls[i]).XPosition
                        = (double)info.GetValue("ArrayCtrlValuex" + i
                                                + this.Name, typeof(double));
                }
            }
        }

        /// <summary>
        /// Returns a new object read from the stream's current position and leaves this instance
        /// untouched. FilterBinder resolves the stored type names, and the cast throws
        /// InvalidCastException if the root object is not a BesselButter.
        /// </summary>
        public BesselButter LoadFilter(System.IO.FileStream fs) {
            BesselButter cs = new BesselButter();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter form1
                    = new System.Runtime.Serialization.Formatters.Binary.
                        BinaryFormatter();

            form1.Binder = new FilterBinder();
            cs = (BesselButter)form1.Deserialize(fs);
            return cs;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.comboBox1 = new WeldeLin.MyCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mySpinText2 = new WeldeLin.MySpinText();
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
            this.comboBox1.Items.AddRange(new object[] {
                                                           "Bessel Low Pass",
                                                           "Bessel High Pass",
                                                           "Butterworth Low Pass",
                                                           "Butterworth High Pass"});
            this.comboBox1.Location = new System.Drawing.Point(17, 5);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(117, 21);
            this.comboBox1.TabIndex = 18;
            this.comboBox1.Text = "Filter Type";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 16);
            this.label1.TabIndex = 23;
            this.label1.Text = "Freq (Hz)";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(86, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 22;
            this.label3.Text = "Gain (dB)";
            // 
            // mySpinText2
            // 
            this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText2.CurrentValue = 20;
            this.mySpinText2.Decimals = 1;
            this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText2.Increment = 1;
            this.mySpinText2.Location = new System.Drawing.Point(8, 64);
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText2.SetInitialValue = 20;
            this.mySpinText2.SetMax = 60000;
            this.mySpinText2.SetMin = 20;
            this.mySpinText2.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText2.SetSpeed = 2;
            this.mySpinText2.Size = new System.Drawing.Size(60, 20);
            this.mySpinText2.TabIndex = 21;
            this.mySpinText2.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText1.CurrentValue = 0;
            this.mySpinText1.Decimals = 2;
            this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText1.Increment = 0.01f;
            this.mySpinText1.Location = new System.Drawing.Point(85, 64);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 0;
            this.mySpinText1.SetMax = 15;
            this.mySpinText1.SetMin = -15;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 20;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // BesselButter
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mySpinText2);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.comboBox1);
            this.Name = "BesselButter";
            this.Size = new System.Drawing.Size(152, 175);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// All four types set the frequency minimum to 3, lowering it from the designer's 20. An
        /// index of -1 matches no case, yet UpdateParams still runs.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e) {
            switch (comboBox1.SelectedIndex) {
                case 0: //LPF
                    this.mySpinText2.SetMin = 3;
                    break;
                case 1: //HPF
                    this.mySpinText2.SetMin = 3;
                    break;
                case 2: //LPF
                    this.mySpinText2.SetMin = 3;
                    break;
                case 3: //HPF
                    this.mySpinText2.SetMin = 3;
                    break;
            }

            UpdateParams();
        }

        private void ParamChange(object sender, System.EventArgs e) {
            UpdateParams();
        }

        private void UpdateParams() {
            OnCoefficientChanged();
        }

        /// <summary>
        /// Selecting index 0 runs the handler above first, so the minimum is already 3 when the
        /// frequency becomes 1000; the gain is left as it is.
        /// </summary>
        public void SetDefault() {
            comboBox1.SelectedIndex = 0;
            mySpinText2.CurrentValue = 1000;
        }
    }
}
