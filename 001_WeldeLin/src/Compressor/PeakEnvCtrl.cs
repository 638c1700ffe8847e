/*
 * Wraps two spin boxes, one for hold time in milliseconds and one for decay in dB per second, and
 * exposes them as HoldTime and Decay. Each box's ValueChanged is relayed outward as HoldChanged or
 * DecayChanged. The constructor must run InitializeComponent first, since both properties read the
 * spin boxes directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for PeakEnvCtrl.
	/// </summary>
	public class PeakEnvCtrl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private MySpinText mySpinText2;
		private MySpinText mySpinText3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private string ownername;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.mySpinText2 = new MySpinText();
			this.mySpinText3 = new MySpinText();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mySpinText2
			// 
			this.mySpinText2.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText2.CurrentValue = 0;
			this.mySpinText2.Decimals = 0;
			this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText2.Increment = 1;
			this.mySpinText2.Location = new System.Drawing.Point(-1, 10);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText2.SetInitialValue = 0;
			this.mySpinText2.SetMax = 2000;
			this.mySpinText2.SetMin = 0;
			this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(60, 20);
			this.mySpinText2.TabIndex = 6;
			this.mySpinText2.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);
			this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText2_ValueChanged);
			// 
			// mySpinText3
			// 
			this.mySpinText3.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText3.CurrentValue = 0;
			this.mySpinText3.Decimals = 0;
			this.mySpinText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText3.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText3.Increment = 1;
			this.mySpinText3.Location = new System.Drawing.Point(-1, 40);
			this.mySpinText3.Name = "mySpinText3";
			this.mySpinText3.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText3.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText3.SetInitialValue = 0;
			this.mySpinText3.SetMax = 1000;
			this.mySpinText3.SetMin = 0;
			this.mySpinText3.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText3.SetSpeed = 1;
			this.mySpinText3.Size = new System.Drawing.Size(60, 20);
			this.mySpinText3.TabIndex = 7;
			this.mySpinText3.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);
			this.mySpinText3.ValueChanged += new System.EventHandler(this.mySpinText3_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, -1);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "Hold (ms)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(3, 29);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 12);
			this.label4.TabIndex = 10;
			this.label4.Text = "Decay (db/s)";
			// 
			// PeakEnvCtrl
			// 
			this.Controls.Add(this.mySpinText3);
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "PeakEnvCtrl";
			this.Size = new System.Drawing.Size(61, 65);
			this.ResumeLayout(false);
			this.PerformLayout();
		
		}
		#endregion

		public PeakEnvCtrl()
		{
			InitializeComponent();
		}

		public string OwnerName { set { ownername=value; }}

		/// <summary>
		/// Keeps no copy of its own: it reads and writes mySpinText2, whose designer range is 0 to
		/// 2000.
		/// </summary>
		public double HoldTime
		{
			get { return mySpinText2.CurrentValue; } 
			set { mySpinText2.CurrentValue=value; }
		}

		/// <summary>
		/// Backed by mySpinText3, whose designer range is 0 to 1000.
		/// </summary>
		public double Decay
		{
			get { return mySpinText3.CurrentValue; } 
			set { mySpinText3.CurrentValue=value; }
		}

		public event EventHandler HoldChanged;
		/// <summary>
		/// A fresh, empty EventArgs is passed, and the null check skips raising when no handler is
		/// subscribed.
		/// </summary>
		protected virtual void OnHoldChanged()
		{
			EventArgs e=new EventArgs();
			if (HoldChanged!=null)
				HoldChanged(this,e);
		}
		
		public event EventHandler DecayChanged;
		protected virtual void OnDecayChanged()
		{
			EventArgs e=new EventArgs();
			if (DecayChanged!=null)
				DecayChanged(this,e);
		}


		/// <summary>
		/// Wired to mySpinText2 in InitializeComponent, so every hold change from the box surfaces
		/// as HoldChanged.
		/// </summary>
		private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
		{
			OnHoldChanged();
		}

		private void mySpinText3_ValueChanged(object sender, System.EventArgs e)
		{
			OnDecayChanged();
		}
	}
}
