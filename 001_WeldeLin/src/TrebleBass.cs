/*
 * Edits a treble and a bass shelf through four spin controls and turns every edit into one
 * coefficient-changed notification on the base filter. Each spin control's ValueChanged goes to
 * ParamChange, which calls OnCoefficientChanged, and SuspendUpdate passes its flag to
 * HoldCoefficientChanged. The four public properties read and write the controls directly, so the
 * controls hold the only copy of the values. A saved filter is rebuilt through BinaryFormatter and
 * the serialization constructor, which looks values up by each control's position in Controls.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Analog.Data;

namespace WeldeLin
{
    /// <summary>
    /// The tone control panel: a treble and a bass shelf, each with a corner frequency and a
    /// boost. These are Freq_T, Boost_T, Freq_B and Boost_B of FilterMath.TrebleBass.
    /// </summary>
    [Serializable]
    public class TrebleBass : WeldeLin.FilterBase, IUIControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public WeldeLin.MySpinText mySpinText1;
        public WeldeLin.MySpinText mySpinText2;
        public WeldeLin.MySpinText mySpinText3;
        public WeldeLin.MySpinText mySpinText4;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The controls are set up with 20 to 60000 Hz for both frequencies and -15 to 15 dB for
        /// both boosts.
        /// </summary>
        public double TrebleFrequency
        {
            get { return mySpinText1.CurrentValue; }
            set { mySpinText1.CurrentValue = value; }
        }

        public double TrebleBoost
        {
            get { return mySpinText2.CurrentValue; }
            set { mySpinText2.CurrentValue = value; }
        }

        public double BassFrequency
        {
            get { return mySpinText3.CurrentValue; }
            set { mySpinText3.CurrentValue = value; }
        }

        public double BassBoost
        {
            get { return mySpinText4.CurrentValue; }
            set { mySpinText4.CurrentValue = value; }
        }

        public TrebleBass()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Restores a saved filter from the keys FilterBase.GetObjectData writes: "ArrayCtrlValue"
        /// plus the child's index in Controls plus Name.
        /// </summary>
        public TrebleBass(SerializationInfo info, StreamingContext ctxt)
        {
            // InitializeComponent must run first so that the children exist and Name is
            // "TrebleBass". With the Controls.Add order in InitializeComponent, the spin controls
            // sit at indices 3, 4, 8 and 9, giving keys such as "ArrayCtrlValue3TrebleBass".
            // Reordering those Add calls moves saved values into different controls.
            InitializeComponent();
            for (int i = 0; i < Controls.Count; i++)
            {
                // The exact type match skips the labels, and it would also skip any subclass of
                // MySpinText.
                if (Controls[i].GetType() == typeof(WeldeLin.MySpinText))
                {
                    ((WeldeLin.MySpinText)(Controls[i])).CurrentValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
                }
            }
        }

        public TrebleBass LoadFilter(System.IO.FileStream fs)
        {
            TrebleBass f = new TrebleBass();
            BinaryFormatter b = new BinaryFormatter();
            b.Binder = new FilterBinder();
            // The binder assigned here is consulted when stored type names are resolved. A stream
            // holding any type other than TrebleBass makes the cast throw InvalidCastException.
            f = (TrebleBass)b.Deserialize(fs);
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.mySpinText2 = new WeldeLin.MySpinText();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.mySpinText3 = new WeldeLin.MySpinText();
            this.mySpinText4 = new WeldeLin.MySpinText();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Treble";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(7, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Freq (Hz)";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(86, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Boost (dB)";
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText1.CurrentValue = 10000;
            this.mySpinText1.Decimals = 1;
            this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText1.Increment = 1;
            this.mySpinText1.Location = new System.Drawing.Point(8, 42);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 10000;
            this.mySpinText1.SetMax = 60000;
            this.mySpinText1.SetMin = 20;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 3;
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
            this.mySpinText2.Location = new System.Drawing.Point(85, 42);
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText2.SetInitialValue = 0;
            this.mySpinText2.SetMax = 15;
            this.mySpinText2.SetMin = -15;
            this.mySpinText2.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText2.SetSpeed = 1;
            this.mySpinText2.Size = new System.Drawing.Size(60, 20);
            this.mySpinText2.TabIndex = 4;
            this.mySpinText2.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(7, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "Bass";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Freq (Hz)";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(86, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 16);
            this.label6.TabIndex = 7;
            this.label6.Text = "Boost (dB)";
            // 
            // mySpinText3
            // 
            this.mySpinText3.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText3.CurrentValue = 100;
            this.mySpinText3.Decimals = 1;
            this.mySpinText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText3.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText3.Increment = 1;
            this.mySpinText3.Location = new System.Drawing.Point(8, 114);
            this.mySpinText3.Name = "mySpinText3";
            this.mySpinText3.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.mySpinText3.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText3.SetInitialValue = 100;
            this.mySpinText3.SetMax = 60000;
            this.mySpinText3.SetMin = 20;
            this.mySpinText3.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText3.SetSpeed = 1;
            this.mySpinText3.Size = new System.Drawing.Size(60, 20);
            this.mySpinText3.TabIndex = 8;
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
            this.mySpinText4.Location = new System.Drawing.Point(85, 114);
            this.mySpinText4.Name = "mySpinText4";
            this.mySpinText4.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText4.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText4.SetInitialValue = 0;
            this.mySpinText4.SetMax = 15;
            this.mySpinText4.SetMin = -15;
            this.mySpinText4.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText4.SetSpeed = 1;
            this.mySpinText4.Size = new System.Drawing.Size(60, 20);
            this.mySpinText4.TabIndex = 9;
            this.mySpinText4.ValueChanged += new System.EventHandler(this.ParamChange);
            // 
            // TrebleBass
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.mySpinText2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.mySpinText3);
            this.Controls.Add(this.mySpinText4);
            this.Name = "TrebleBass";
            this.Size = new System.Drawing.Size(152, 175);
            this.ResumeLayout(false);
        }
        #endregion

        private void ParamChange(object sender, System.EventArgs e)
        {
            OnCoefficientChanged();
        }

        public void SetDefault()
        {
            // These match the designer's initial values: treble at 10000 Hz, bass at 100 Hz, and
            // both boosts at 0 dB.
            mySpinText1.CurrentValue = 10000;
            mySpinText2.CurrentValue = 0;
            mySpinText3.CurrentValue = 100;
            mySpinText4.CurrentValue = 0;
        }

        public void SuspendUpdate(bool bSuspend)
        {
            // The panel keeps no suspend state of its own; the flag goes straight to the base
            // class.
            HoldCoefficientChanged(bSuspend);
        }
    }
}
