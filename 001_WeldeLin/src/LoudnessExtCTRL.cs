/*
 * Groups two knobs, two spin boxes and a numeric box under the labels LP, HP and SW Slew Rate.
 * Each child's value is exposed as a double property, and each child's ValueChanged is raised
 * again as this control's own event. Those events send this control with empty EventArgs, so
 * handlers must read the matching property to get the new value.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public class LoudnessExtCTRL : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		public NumericTextBox numericTextBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private WeldeLin.MySpinText mySpinText2;
		private WeldeLin.MySpinText mySpinText1;
		private WeldeLin.newknob newknob2;
		private WeldeLin.newknob newknob1;
		/// <summary>
		/// The base call disposes the child controls held in Controls.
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
		/// <summary>
		/// Sets each child's range, hooks its ValueChanged to a forwarding handler and loads the
		/// knob tick lists from this type's resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldeLin.LoudnessExtCTRL));
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.numericTextBox1 = new WeldeLin.NumericTextBox();
			this.mySpinText2 = new WeldeLin.MySpinText();
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.newknob2 = new WeldeLin.newknob();
			this.newknob1 = new WeldeLin.newknob();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.DarkGray;
			this.label3.Location = new System.Drawing.Point(8, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 18);
			this.label3.TabIndex = 18;
			this.label3.Text = "SW Slew Rate";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Location = new System.Drawing.Point(106, -2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(18, 12);
			this.label2.TabIndex = 16;
			this.label2.Text = "HP";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label1.Location = new System.Drawing.Point(42, -2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 12);
			this.label1.TabIndex = 15;
			this.label1.Text = "LP";
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 0;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.Color.DarkGray;
			this.numericTextBox1.Location = new System.Drawing.Point(46, 65);
			this.numericTextBox1.Maximum = 23;
			this.numericTextBox1.Minimum = 1;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(48, 18);
			this.numericTextBox1.Suffix = "";
			this.numericTextBox1.TabIndex = 17;
			this.numericTextBox1.Text = "12";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = 12;
			this.numericTextBox1.ValueChanged+=new EventHandler(numericTextBox1_ValueChanged);
			// 
			// mySpinText2
			// 
			this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText2.CurrentValue = 10000;
			this.mySpinText2.Decimals = 0;
			this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText2.Increment = 1;
			this.mySpinText2.Location = new System.Drawing.Point(62, 42);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText2.SetInitialValue = 10000;
			this.mySpinText2.SetMax = 20000;
			this.mySpinText2.SetMin = 7000;
			this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(60, 20);
			this.mySpinText2.TabIndex = 14;
			this.mySpinText2.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText2.ValueChanged+=new EventHandler(mySpinText2_ValueChanged);
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 10;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(-1, 42);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 10;
			this.mySpinText1.SetMax = 60;
			this.mySpinText1.SetMin = 10;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 13;
			this.mySpinText1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText1.ValueChanged+=new EventHandler(mySpinText1_ValueChanged);
			// 
			// newknob2
			// 
			this.newknob2.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob2.CanEdit = false;
			this.newknob2.CanEditMax = true;
			this.newknob2.CanEditMin = true;
			this.newknob2.CanEditRes = true;
			this.newknob2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob2.ForeColor = System.Drawing.Color.Gray;
			this.newknob2.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob2.Location = new System.Drawing.Point(61, -8);
			this.newknob2.MajorTickFrequency = 20;
			this.newknob2.MajorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob2.MajorTickPositions")));
			this.newknob2.MajorTicks = true;
			this.newknob2.MajorTickValues = ((System.Collections.ArrayList)(resources.GetObject("newknob2.MajorTickValues")));
			this.newknob2.Maximum = 100;
			this.newknob2.Minimum = 0;
			this.newknob2.MinorTickDivisions = 5;
			this.newknob2.MinorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob2.MinorTickPositions")));
			this.newknob2.MinorTicks = true;
			this.newknob2.Name = "newknob2";
			this.newknob2.Position = 2;
			this.newknob2.Resolution = 50;
			this.newknob2.ShowLabels = true;
			this.newknob2.Size = new System.Drawing.Size(56, 56);
			this.newknob2.TabIndex = 12;
			this.newknob2.ThumbRadiusFactor = 0.285;
			this.newknob2.ThumbWidthFactor = 0.15;
			this.newknob2.TickLengthRatio = ((System.Byte)(10));
			this.newknob2.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob2.Value = 4;
			this.newknob2.ValueChanged+=new EventHandler(newknob2_ValueChanged);
			// 
			// newknob1
			// 
			this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob1.CanEdit = false;
			this.newknob1.CanEditMax = true;
			this.newknob1.CanEditMin = true;
			this.newknob1.CanEditRes = true;
			this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob1.ForeColor = System.Drawing.Color.Gray;
			this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob1.Location = new System.Drawing.Point(-2, -8);
			this.newknob1.MajorTickFrequency = 20;
			this.newknob1.MajorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MajorTickPositions")));
			this.newknob1.MajorTicks = true;
			this.newknob1.MajorTickValues = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MajorTickValues")));
			this.newknob1.Maximum = 100;
			this.newknob1.Minimum = 0;
			this.newknob1.MinorTickDivisions = 5;
			this.newknob1.MinorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MinorTickPositions")));
			this.newknob1.MinorTicks = true;
			this.newknob1.Name = "newknob1";
			this.newknob1.Position = 18;
			this.newknob1.Resolution = 50;
			this.newknob1.ShowLabels = true;
			this.newknob1.Size = new System.Drawing.Size(56, 56);
			this.newknob1.TabIndex = 11;
			this.newknob1.ThumbRadiusFactor = 0.285;
			this.newknob1.ThumbWidthFactor = 0.15;
			this.newknob1.TickLengthRatio = ((System.Byte)(10));
			this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob1.Value = 36;
			this.newknob1.ValueChanged+=new EventHandler(newknob1_ValueChanged);
			// 
			// LoudnessExtCTRL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.newknob2);
			this.Controls.Add(this.newknob1);
			this.Name = "LoudnessExtCTRL";
			this.Size = new System.Drawing.Size(122, 84);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		public LoudnessExtCTRL()
		{
			InitializeComponent();
			// Runs after layout and replaces the starting value of 10000, inside the 7000..20000
			// range.
			mySpinText2.CurrentValue=14000;
		}
		#region public accessors
		public double LPknobVal { get { return newknob1.Value; } set { newknob1.Value=value;} }
		public double HPknobVal { get { return newknob2.Value; } set { newknob2.Value=value;} }
		public double LPspin { get { return mySpinText1.CurrentValue; } set { mySpinText1.CurrentValue=value;} }
		public double HPspin { get { return mySpinText2.CurrentValue; } set { mySpinText2.CurrentValue=value;} }
		/// <summary>
		/// Reads the numeric box, which is limited to 1..23 with no decimals.
		/// </summary>
		public double SWSlew { get { return numericTextBox1.Value; } set { numericTextBox1.Value=value;} }
		#endregion
		#region output events
		public event EventHandler LPKnobChanged;
		/// <summary>
		/// All five events follow this pattern: a null check skips raising when nothing is
		/// attached, and the method is virtual so a subclass can intercept it.
		/// </summary>
		protected virtual void OnLPKnobChanged()
		{
			EventArgs e=new EventArgs();
			if (LPKnobChanged!=null)
			{
				LPKnobChanged(this,e);
			}
		}
		private void newknob1_ValueChanged(object sender,EventArgs e)
		{
			OnLPKnobChanged(); 
		}
		public event EventHandler HPKnobChanged;
		protected virtual void OnHPKnobChanged()
		{
			EventArgs e=new EventArgs();
			if (HPKnobChanged!=null)
			{
				HPKnobChanged(this,e);
			}
		}
		private void newknob2_ValueChanged(object sender,EventArgs e)
		{
			OnHPKnobChanged(); 
		}
		public event EventHandler LPSpinChanged;
		protected virtual void OnLPSpinChanged()
		{
			EventArgs e=new EventArgs();
			if (LPSpinChanged!=null)
			{
				LPSpinChanged(this,e);
			}
		}
		private void mySpinText1_ValueChanged(object sender,EventArgs e)
		{
			OnLPSpinChanged(); 
		}
		public event EventHandler HPSpinChanged;
		protected virtual void OnHPSpinChanged()
		{
			EventArgs e=new EventArgs();
			if (HPSpinChanged!=null)
			{
				HPSpinChanged(this,e);
			}
		}
		private void mySpinText2_ValueChanged(object sender,EventArgs e)
		{
			OnHPSpinChanged(); 
		}
		public event EventHandler SWSlewChanged;
		protected virtual void OnSWSlewChanged()
		{
			EventArgs e=new EventArgs();
			if (SWSlewChanged!=null)
			{
				SWSlewChanged(this,e);
			}
		}
		private void numericTextBox1_ValueChanged(object sender,EventArgs e)
		{
			OnSWSlewChanged(); 
		}
		#endregion
	}
}
