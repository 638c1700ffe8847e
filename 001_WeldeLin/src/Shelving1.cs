/*
 * User control holding a shelving filter's settings. A combo picks low or high shelf, spin boxes
 * set gain (-15 to 15) and frequency (20 to 60000), and knobs set slope (0 to 2) and boost (-15 to
 * 15). Every value or type change reaches OnCoefficientChanged from FilterBase. Saved instances
 * come back through LoadFilter, whose formatter calls the serialization constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO;

namespace WeldeLin
{
    [SerializableAttribute()]
    public class Shelving1 : FilterBase
    {
        /// <summary>
        /// Frequency is held by mySpinText2 and Gain by mySpinText1, the reverse of their
        /// numbering. Likewise, Boost is newknob2 and Slope is newknob1.
        /// </summary>
        public double Frequency
        {
            get
            {
                return mySpinText2.CurrentValue;
            }
            set
            {
                mySpinText2.CurrentValue = value;
            }
        }

        public double Boost
        {
            get
            {
                return newknob2.Value;
            }
            set
            {
                newknob2.Value = value;
            }
        }

        public double Gain
        {
            get
            {
                return mySpinText1.CurrentValue;
            }
            set
            {
                mySpinText1.CurrentValue = value;
            }
        }

        public double Slope
        {
            get
            {
                return newknob1.Value;
            }
            set
            {
                newknob1.Value = value;
            }
        }



        public Shelving1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs InitializeComponent first, so the controls and their change handlers exist before
        /// any value is restored.
        /// </summary>
        public Shelving1(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext ctxt)
        {

            InitializeComponent();

            // Only controls whose exact type matches a branch are restored. Each key joins a
            // prefix, the control's index in Controls and this.Name, which is now "Shelving1".
            // With the add order used here, newknob2 is index 1 and reads
            // "ArrayCtrlValue1Shelving1", and comboBox1 reads an int under
            // "ArrayCtrlValue3Shelving1". Reordering the adds changes these keys, and a missing
            // key makes GetValue throw.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].GetType() == typeof(WeldeLin.newknob))
                {
                    ((newknob)Controls[i]).Value = (double)info.GetValue("ArrayCtrlValue" + i + this.Name, typeof(double));
                }
                if (Controls[i].GetType() == typeof(WeldeLin.DoubleKnob))
                {
                    ((DoubleKnob)Controls[i]).SumValue = (double)info.GetValue("ArrayCtrlValue" + i + this.Name, typeof(double));
                }
                if (Controls[i].GetType() == typeof(WeldeLin.MySpinText))
                {
                    ((MySpinText)Controls[i]).CurrentValue = (double)info.GetValue("ArrayCtrlValue" + i + this.Name, typeof(double));
                }
                if (Controls[i].GetType() == typeof(WeldeLin.MyCombo))
                {
                    ((MyCombo)Controls[i]).SelectedIndex = (int)info.GetValue("ArrayCtrlValue" + i + this.Name, typeof(int));
                }
                if (Controls[i].GetType() == typeof(WeldeLin.MyNumericUpDown))
                {
                    ((MyNumericUpDown)Controls[i]).Value = (decimal)info.GetValue("ArrayCtrlValue" + i + this.Name, typeof(decimal));
                }
                // Slider controls are stored as two values, with y or x appended to the prefix.
                if (Controls[i].GetType() == typeof(MySliderEQ))
                {
                    ((MySliderEQ)Controls[i]).Value = (double)info.GetValue("ArrayCtrlValuey" + i + this.Name, typeof(double));
                    ((MySliderEQ)Controls[i]).XPosition = (double)info.GetValue("ArrayCtrlValuex" + i + this.Name, typeof(double));
                }
            }
        }

        /// <summary>
        /// Reads a Shelving1 from the stream's current position, with FilterBinder resolving types
        /// during Deserialize. A stream holding another type fails the cast.
        /// </summary>
        public Shelving1 LoadFilter(FileStream fs)
        {
            Shelving1 f = new Shelving1();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new FilterBinder();
            f = (Shelving1)formatter.Deserialize(fs);
            return f;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.mySpinText2 = new WeldeLin.MySpinText();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new WeldeLin.MyCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.newknob1 = new WeldeLin.newknob();
            this.newknob2 = new WeldeLin.newknob();
            this.label4 = new System.Windows.Forms.Label();
            
            
            this.SuspendLayout();
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText1.CurrentValue = 0.0;
            this.mySpinText1.Decimals = ((short)(2));
            this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText1.Increment = 0.01F;
            this.mySpinText1.Location = new System.Drawing.Point(72, 35);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 0.0;
            this.mySpinText1.SetMax = 15;
            this.mySpinText1.SetMin = -15;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 1;
            
            this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamsChanged);
            //
            // mySpinText2
            //
            this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText2.CurrentValue = 20.0;
            this.mySpinText2.Decimals = 0;
            this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText2.Increment = 1;
            this.mySpinText2.Location = new System.Drawing.Point(72, 57);
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText2.SetInitialValue = 20.0;
            this.mySpinText2.SetMax = 60000;
            this.mySpinText2.SetMin = 20;
            this.mySpinText2.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText2.SetSpeed = 5;
            this.mySpinText2.Size = new System.Drawing.Size(60, 20);
            this.mySpinText2.TabIndex = 2;
            this.mySpinText2.ValueChanged += new System.EventHandler(this.ParamsChanged); 
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Gain (dB)";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(22, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Freq (Hz)";
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
            this.comboBox1.Items.AddRange(new object[] {
            "Low Shelf Filter",
            "High Shelf Filter"});
            this.comboBox1.Location = new System.Drawing.Point(16, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(117, 21);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.Text = "Filter Type";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 15);
            this.label3.TabIndex = 7;
            this.label3.Text = "Slope";
             
            // 
            // newknob1
            // 
            this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob1.CanEdit = true;
            this.newknob1.CanEditMax = false;
            this.newknob1.CanEditMin = false;
            this.newknob1.CanEditRes = true;
            this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newknob1.ForeColor = System.Drawing.Color.Gray;
            this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob1.Location = new System.Drawing.Point(0, 99);
            this.newknob1.MajorTickFrequency = 0.5;
            this.newknob1.MajorTicks = true;
            this.newknob1.Maximum = 2;
            this.newknob1.Minimum = 0;
            this.newknob1.MinorTickDivisions = 5;
            this.newknob1.MinorTicks = true;
            this.newknob1.Name = "newknob1";
            this.newknob1.Padding = 15;
            this.newknob1.Position = 20;
            this.newknob1.Resolution = 20;
            this.newknob1.ShowLabels = true;
            this.newknob1.Size = new System.Drawing.Size(76, 76);
            this.newknob1.TabIndex = 5;
            this.newknob1.ThumbRadiusFactor = 0.285F;
            this.newknob1.ThumbWidthFactor = 0.15F;
            this.newknob1.TickLengthRatio = 20;
            this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob1.Value = 2;
            this.newknob1.ValueChanged += new System.EventHandler(this.ParamsChanged);
            //
            // newknob2
            //
            this.newknob2.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob2.CanEdit = true;
            this.newknob2.CanEditMax = false;
            this.newknob2.CanEditMin = false;
            this.newknob2.CanEditRes = true;
            this.newknob2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newknob2.ForeColor = System.Drawing.Color.Gray;
            this.newknob2.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob2.Location = new System.Drawing.Point(75, 99);
            this.newknob2.MajorTickFrequency = 5;
            this.newknob2.MajorTicks = true;
            this.newknob2.Maximum = 15;
            this.newknob2.Minimum = -15;
            this.newknob2.MinorTickDivisions = 5;
            this.newknob2.MinorTicks = true;
            this.newknob2.Name = "newknob2";
            this.newknob2.Padding = 15;
            this.newknob2.Position = 50;
            this.newknob2.Resolution = 60;
            this.newknob2.ShowLabels = true;
            this.newknob2.Size = new System.Drawing.Size(76, 76);
            this.newknob2.TabIndex = 8;
            this.newknob2.ThumbRadiusFactor = 0.285F;
            this.newknob2.ThumbWidthFactor = 0.15F;
            this.newknob2.TickLengthRatio = 17;
            this.newknob2.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob2.Value = 10;
            this.newknob2.ValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(82, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Boost";
             
            // 
            // Shelving1
            //
         
            this.Controls.Add(this.label4);
            this.Controls.Add(this.newknob2);
           
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.newknob1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mySpinText2);
            this.Controls.Add(this.mySpinText1);
            this.Name = "Shelving1";
            this.Size = new System.Drawing.Size(152, 175);
            this.ResumeLayout(false);

        }

        #endregion
        private WeldeLin.MySpinText mySpinText1;
        private WeldeLin.MySpinText mySpinText2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public WeldeLin.MyCombo comboBox1;
        private System.Windows.Forms.Label label3;
        public WeldeLin.newknob newknob1;
        public WeldeLin.newknob newknob2;
        private System.Windows.Forms.Label label4;
        private System.ComponentModel.Container components;
       
        private void UpdateParams()
        {
           
        }

        /// <summary>
        /// Shared by both spin boxes and both knobs, so each of them reports a change the same way
        /// a filter-type change does.
        /// </summary>
        private void ParamsChanged(object sender, EventArgs e)
        {
            
            UpdateParams();
            OnCoefficientChanged();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            UpdateParams();
            OnCoefficientChanged();
        }

        /// <summary>
        /// Resets to low shelf, 0 gain, 1000 Hz, slope 1 and boost 5, which differ from the
        /// designer's values of 20 Hz, slope 2 and boost 10.
        /// </summary>
        public void SetDefault()
        {
            comboBox1.SelectedIndex = 0;
            mySpinText1.CurrentValue = 0f;
      
            mySpinText2.CurrentValue = 1000f;
            newknob1.Value = 1f;
            newknob2.Value = 5f;
        }
    }
}
