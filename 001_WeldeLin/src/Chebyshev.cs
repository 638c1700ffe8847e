/*
 * Filter settings panel: a combo box picks "Low Pass" or "High Pass", and three spin controls hold
 * frequency, gain and ripple. A change from any of them goes through UpdateParams to the base
 * class's OnCoefficientChanged. Binary deserialization restores each control by its index in
 * Controls. LoadFilter reads a whole filter back from a stream through a FilterBinder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Design;
using WeldeLin;


namespace WeldeLin 
{
	[Serializable]  
	public class Chebyshev : FilterBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public WeldeLin.MyCombo myCombo1;
		public WeldeLin.MySpinText FreqCtl;
		public WeldeLin.MySpinText GainCtl;
		public WeldeLin.MySpinText RippleCtl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public Chebyshev()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Deserialization constructor: after building the controls, it reads one value per spin or
		/// combo control under the key "ArrayCtrlValue" + control index + Name. The Controls.Add
		/// order in InitializeComponent puts RippleCtl, GainCtl and FreqCtl at 3, 4 and 5 and
		/// myCombo1 at 6, so RippleCtl reads "ArrayCtrlValue3Chebyshev". Reordering the Add calls
		/// or renaming the control changes every key, and GetValue throws when a key is missing.
		/// </summary>
		public Chebyshev(SerializationInfo info, StreamingContext ctxt)
		{
			InitializeComponent();
			for(int i = 0;i < this.Controls.Count;i++)
			{
				// This is an exact type match, so a subclass of MySpinText or MyCombo is skipped.
				if (this.Controls[i].GetType() == typeof(MySpinText))
				{
					((MySpinText)this.Controls[i]).CurrentValue = (double)info.GetValue("ArrayCtrlValue"+i+this.Name,typeof(double));
				}
				if (this.Controls[i].GetType() == typeof(MyCombo))
				{
					((MyCombo)this.Controls[i]).SelectedIndex = (int)info.GetValue("ArrayCtrlValue"+i+this.Name,typeof(int));
				}
			}
		}
		public Chebyshev LoadFilter(FileStream fs)
		{
			Chebyshev MyFilt = new Chebyshev();
			BinaryFormatter formatter = new BinaryFormatter();
			// The binder decides which type each serialized type name resolves to during
			// Deserialize.
			formatter.Binder = new FilterBinder();

			MyFilt = (Chebyshev)formatter.Deserialize(fs);
			return MyFilt;
		}


		public double Frequency
		{
			get
			{return FreqCtl.CurrentValue;}
			set
			{FreqCtl.CurrentValue = value;}
		}
		public double Gain
		{
			get
			{return GainCtl.CurrentValue;}
			set
			{GainCtl.CurrentValue = value;}
		}
		public double Ripple
		{
			get
			{return RippleCtl.CurrentValue;}
			set
			{RippleCtl.CurrentValue = value;}
		}

		
		private void myCombo1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
		}

		private void UpdateParams()
		{
			this.OnCoefficientChanged();
		}
		public void SetDefault()
		{
			myCombo1.SelectedIndex = 0;
			FreqCtl.CurrentValue = 1000;
			RippleCtl.CurrentValue = 0.1;
		}

		private void ParamChange(object sender, System.EventArgs e)
		{
			this.UpdateParams();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.myCombo1 = new WeldeLin.MyCombo();
			this.FreqCtl = new WeldeLin.MySpinText();
			this.GainCtl = new WeldeLin.MySpinText();
			this.RippleCtl = new WeldeLin.MySpinText();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// myCombo1
			// 
			this.myCombo1.BackColor = System.Drawing.SystemColors.Info;
			this.myCombo1.FormattingEnabled = true;
			this.myCombo1.Items.AddRange(new object[] {
            "Low Pass",
            "High Pass"});
			this.myCombo1.Location = new System.Drawing.Point(22, 5);
			this.myCombo1.Name = "myCombo1";
			this.myCombo1.Size = new System.Drawing.Size(117, 21);
			this.myCombo1.TabIndex = 0;
			this.myCombo1.Text = "Filter Type";
			this.myCombo1.SelectedIndexChanged += new System.EventHandler(this.myCombo1_SelectedIndexChanged);
			// 
			// FreqCtl
			// 
			this.FreqCtl.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
			this.FreqCtl.CurrentValue = 1000;
			this.FreqCtl.Decimals = 1;
			this.FreqCtl.ForeColor = System.Drawing.Color.Gray;
			this.FreqCtl.Increment = 1;
			this.FreqCtl.Location = new System.Drawing.Point(4, 45);
			this.FreqCtl.Name = "FreqCtl";
			this.FreqCtl.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.FreqCtl.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.FreqCtl.SetInitialValue = 1000;
			this.FreqCtl.SetMax = 22000;
			this.FreqCtl.SetMin = 20;
			this.FreqCtl.SetSelectColor = System.Drawing.Color.Yellow;
			this.FreqCtl.SetSpeed = 1;
			this.FreqCtl.Size = new System.Drawing.Size(60, 20);
			this.FreqCtl.TabIndex = 1;
			this.FreqCtl.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.FreqCtl.ValueChanged += new System.EventHandler(this.ParamChange);
			// 
			// GainCtl
			// 
			this.GainCtl.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
			this.GainCtl.CurrentValue = 0;
			this.GainCtl.Decimals = 2;
			this.GainCtl.ForeColor = System.Drawing.Color.Gray;
			this.GainCtl.Increment = 0.01F;
			this.GainCtl.Location = new System.Drawing.Point(80, 45);
			this.GainCtl.Name = "GainCtl";
			this.GainCtl.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.GainCtl.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.GainCtl.SetInitialValue = 0;
			this.GainCtl.SetMax = 15;
			this.GainCtl.SetMin = -15;
			this.GainCtl.SetSelectColor = System.Drawing.Color.Lime;
			this.GainCtl.SetSpeed = 1;
			this.GainCtl.Size = new System.Drawing.Size(60, 20);
			this.GainCtl.TabIndex = 2;
			this.GainCtl.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.GainCtl.ValueChanged += new System.EventHandler(this.ParamChange);
			// 
			// RippleCtl
			// 
			this.RippleCtl.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
			this.RippleCtl.CurrentValue = 0.1;
			this.RippleCtl.Decimals = 1;
			this.RippleCtl.ForeColor = System.Drawing.Color.Gray;
			this.RippleCtl.Increment = 0.1;
			this.RippleCtl.Location = new System.Drawing.Point(4, 102);
			this.RippleCtl.Name = "RippleCtl";
			this.RippleCtl.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.RippleCtl.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.RippleCtl.SetInitialValue = 0.1;
			this.RippleCtl.SetMax = 5;
			this.RippleCtl.SetMin = 0.1;
			this.RippleCtl.SetSelectColor = System.Drawing.Color.Yellow;
			this.RippleCtl.SetSpeed = 1;
			this.RippleCtl.Size = new System.Drawing.Size(60, 20);
			this.RippleCtl.TabIndex = 3;
			this.RippleCtl.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.RippleCtl.ValueChanged += new System.EventHandler(this.ParamChange);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(2, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "Freq (Hz)";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(81, 31);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 15);
			this.label2.TabIndex = 5;
			this.label2.Text = "Gain (dB)";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(2, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 15);
			this.label3.TabIndex = 6;
			this.label3.Text = "Ripple";
			// 
			// Chebyshev
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.RippleCtl);
			this.Controls.Add(this.GainCtl);
			this.Controls.Add(this.FreqCtl);
			this.Controls.Add(this.myCombo1);
			this.Name = "Chebyshev";
			this.Size = new System.Drawing.Size(152, 175);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
