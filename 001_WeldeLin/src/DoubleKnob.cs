/*
 * Builds a two-stage dial. The control itself is the outer knob and steps in whole units. A
 * smaller knob in its centre steps in hundredths over 0..1. A change on either knob sets the
 * combined value to outer plus inner and raises DoubleValueChanged, and SumValue splits a combined
 * value back across the two knobs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace WeldeLin
{
	public class DoubleKnob : newknob
	{
		public newknob newknob1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public DoubleKnob()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Inner Knob is in a Resolution of 0.01
			SetResolution(1);
			// With CanEdit false on both knobs, a right-click does not open the settings window.
			CanEdit = false;
			newknob1.ValueChanged +=new EventHandler(InnerValueChanged);
			newknob1.CanEdit = false;
			newknob1.SetResolution(0.01);
			ValueChanged +=new EventHandler(OuterValueChanged);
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
			this.newknob1 = new newknob();
			this.SuspendLayout();
			// 
			// newknob1
			// 
			this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob1.BackColor = System.Drawing.Color.Gray;
			this.newknob1.CanEdit = false;
			this.newknob1.CanEditMax = true;
			this.newknob1.CanEditMin = true;
			this.newknob1.CanEditRes = true;
			this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob1.ForeColor = System.Drawing.Color.Gray;
			this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob1.Location = new System.Drawing.Point(40, 40);
			this.newknob1.MajorTickFrequency = 10;
			this.newknob1.MajorTicks = false;
			this.newknob1.Maximum = 1;
			this.newknob1.Minimum = 0;
			this.newknob1.MinorTickDivisions = 1;
			this.newknob1.MinorTicks = false;
			this.newknob1.Name = "newknob1";
			this.newknob1.Padding = 0;
			this.newknob1.Position = 0;
			this.newknob1.Resolution = 100;
			this.newknob1.ShowLabels = false;
			this.newknob1.Size = new System.Drawing.Size(60, 60);
			this.newknob1.TabIndex = 0;
			this.newknob1.ThumbRadiusFactor = 0.2849999964237213;
			this.newknob1.ThumbWidthFactor = 0.15000000596046448;
			this.newknob1.TickLengthRatio = 10;
			this.newknob1.TickStyle = newknob.ticks.linear;
			this.newknob1.Value = 0;
			// 
			// DoubleKnob
			// 
			this.Controls.Add(this.newknob1);
			this.Name = "DoubleKnob";
			this.Size = new System.Drawing.Size(200, 200);
			this.Resize += new System.EventHandler(this.DoubleKnob_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		public override void SuspendUpdate(bool bSuspend)
		{

		}
		private void DoubleKnob_Resize(object sender, System.EventArgs e)
		{
			// The inner knob is about 45% of the outer size and is centred, so 200x200 gives 90x90
			// at (55,55). Its Region is clipped to an ellipse so the outer dial shows at the
			// corners.
			newknob1.Size = new Size((int)(Size.Width/2.2),(int)(Size.Height/2.2));
			newknob1.Location = new Point(this.Size.Width/2 - newknob1.Width/2,
																this.Size.Height/2 - newknob1.Height/2);
		    GraphicsPath gp4 = new GraphicsPath();
			gp4.AddEllipse(0,0,newknob1.Width,newknob1.Height);
			newknob1.Region = new Region(gp4);
		}

		double sum;
		private void InnerValueChanged(object sender, EventArgs e)
		{sum = Value + newknob1.Value; OnDoubleValueChanged();}
		private void OuterValueChanged(object sender, EventArgs e)
		{sum = Value+newknob1.Value;OnDoubleValueChanged();}
		public double SumValue
		{get{return sum;}
			set{
				// The integer part goes to the outer knob and the rest to the inner one, so 3.47
				// gives Value 3 and inner 0.47. Each knob then rounds to its own step and raises
				// its event, which recomputes sum.
				sum = value; Value = (int)sum; newknob1.Value = value - Value;
			}
		}
		public event EventHandler DoubleValueChanged;
		protected virtual void OnDoubleValueChanged()
		{
			EventArgs e = new EventArgs();
			// check the update status
			if(DoubleValueChanged != null && _bSuspendUpdate == false)
				DoubleValueChanged(this, e);
		}
	}
}
