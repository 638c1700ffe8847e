/*
 * A control for two parameters: a cutoff frequency in Hz (spin box, 20 to 20000, starting at 150)
 * and a level in dB (knob, −96 to 6, starting at −96). A change to either one raises the same
 * ParamChanged event, so subscribers must re-read both properties to learn the new state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for PhatStereoCtrl.
	/// </summary>
	public class PhatStereoCtrl : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		private MySpinText mySpinText1;
		private KnobPlusText knobPlusText1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The value is stored in the spin box, so reads give whatever the spin box currently
		/// holds.
		/// </summary>
		public double CutoffFrequency
		{
			get{return mySpinText1.CurrentValue;}
			set{mySpinText1.CurrentValue=value;}
		}

		public double Level
		{
			get{return knobPlusText1.Value;}
			set{knobPlusText1.Value = value;}
		}

		public PhatStereoCtrl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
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
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.knobPlusText1 = new WeldeLin.KnobPlusText();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 150;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1F;
			this.mySpinText1.Location = new System.Drawing.Point(-2, 11);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 150;
			this.mySpinText1.SetMax = 20000;
			this.mySpinText1.SetMin = 20F;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 0;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// knobPlusText1
			// 
			this.knobPlusText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.knobPlusText1.Location = new System.Drawing.Point(4, 41);
			this.knobPlusText1.Maximum = 6;
			this.knobPlusText1.Minimum = -96;
			this.knobPlusText1.Name = "knobPlusText1";
			this.knobPlusText1.Resolution = 96;
			this.knobPlusText1.ShowAsRatio = false;
			this.knobPlusText1.Size = new System.Drawing.Size(49, 64);
			this.knobPlusText1.Suffix = "dB";
			this.knobPlusText1.TabIndex = 1;
			this.knobPlusText1.TColorA = System.Drawing.Color.LightSkyBlue;
			this.knobPlusText1.TColorI = System.Drawing.Color.CornflowerBlue;
			this.knobPlusText1.Value = -96;
			this.knobPlusText1.ValueChanged += new System.EventHandler(this.knobPlusText1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(-2, -2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Cut Freq (Hz)";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(15, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Level";
			// 
			// PhatStereoCtrl
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.knobPlusText1);
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "PhatStereoCtrl";
			this.Size = new System.Drawing.Size(57, 103);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// One event for both inputs; the sender is this control, not the child that changed.
		/// </summary>
		public event EventHandler ParamChanged;
		protected virtual void OnParamChanged()
		{
			EventArgs e = new EventArgs();
			if (ParamChanged != null)
			{
				ParamChanged(this, e);
			}
		}

		private void knobPlusText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnParamChanged();
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnParamChanged();
		}
		/// <summary>
		/// Passes the suspend flag on to the knob only; the frequency spin box keeps updating as
		/// before.
		/// </summary>
		public virtual void SuspendUpdate(bool bSuspend)
		{
			knobPlusText1.SuspendUpdate(bSuspend);
		}
	}
}
