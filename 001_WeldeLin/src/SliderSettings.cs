using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Settings window that a right click on a slider or a knob opens. It edits the owner's
	/// minimum, maximum and resolution; each value reaches the owner when it is typed and
	/// committed with Enter or by leaving the box. A field whose CanEdit... flag is off on the
	/// owner is read only.
	/// </summary>
	public class SliderSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private WeldeLin.NumericTextBox mintext;
		private WeldeLin.NumericTextBox maxtext;
		private WeldeLin.NumericTextBox restext;
		private System.ComponentModel.Container components = null;
		// Exactly one of the two owners is set.
		private MySliderEQ slider;
		private newknob knob;

		public SliderSettings(MySliderEQ slider)
		{
			InitializeComponent();
			this.slider = slider;
			// The slider's own limit boxes stop at MinMin and MaxMax; so do these.
			mintext.Minimum = slider.MinMin;
			maxtext.Maximum = slider.MaxMax;
			Fill(slider.MinimumY, slider.MaximumY, slider.Resolution, slider.CanEditMin, slider.CanEditMax, slider.CanEditRes);
		}

		public SliderSettings(newknob knob)
		{
			InitializeComponent();
			this.knob = knob;
			Fill(knob.Minimum, knob.Maximum, knob.Resolution, knob.CanEditMin, knob.CanEditMax, knob.CanEditRes);
		}

		/// <summary>
		/// Shows the owner's values. The handlers are attached afterwards, so filling the boxes
		/// changes nothing on the owner.
		/// </summary>
		private void Fill(double min, double max, int res, bool caneditmin, bool caneditmax, bool caneditres)
		{
			mintext.Value = min;
			maxtext.Value = max;
			restext.Value = res;
			mintext.ReadOnly = !caneditmin;
			maxtext.ReadOnly = !caneditmax;
			restext.ReadOnly = !caneditres;
			mintext.ValueChanged += new EventHandler(mintext_ValueChanged);
			maxtext.ValueChanged += new EventHandler(maxtext_ValueChanged);
			restext.ValueChanged += new EventHandler(restext_ValueChanged);
		}

		private double OwnerMinimum
		{
			get{return slider != null ? slider.MinimumY : knob.Minimum;}
		}

		private double OwnerMaximum
		{
			get{return slider != null ? slider.MaximumY : knob.Maximum;}
		}

		private double OwnerValue
		{
			get{return slider != null ? slider.Value : knob.Value;}
		}

		/// <summary>
		/// Changing a limit or the resolution changes what the thumb's step means, so the value
		/// taken before the change is assigned again, as the slider's own limit boxes do; a value
		/// outside the new range is clamped into it. A change of limit also recomputes the
		/// owner's resolution, which the resolution box then shows.
		/// </summary>
		private void Reapply(double hp)
		{
			if (slider != null)
			{
				slider.Value = hp;
				restext.Value = slider.Resolution;
			}
			else
			{
				knob.Value = hp;
				restext.Value = knob.Resolution;
			}
		}

		private void mintext_ValueChanged(object sender, EventArgs e)
		{
			// As in the slider's own limit box, a minimum at or above the maximum is refused and
			// the old one shown again.
			if (mintext.Value >= OwnerMaximum)
			{
				mintext.Value = OwnerMinimum;
				return;
			}
			double hp = OwnerValue;
			if (slider != null)
				slider.MinimumY = mintext.Value;
			else
				knob.Minimum = mintext.Value;
			Reapply(hp);
		}

		private void maxtext_ValueChanged(object sender, EventArgs e)
		{
			if (maxtext.Value <= OwnerMinimum)
			{
				maxtext.Value = OwnerMaximum;
				return;
			}
			double hp = OwnerValue;
			if (slider != null)
				slider.MaximumY = maxtext.Value;
			else
				knob.Maximum = maxtext.Value;
			Reapply(hp);
		}

		private void restext_ValueChanged(object sender, EventArgs e)
		{
			double hp = OwnerValue;
			if (slider != null)
				slider.Resolution = (int)restext.Value;
			else
				knob.Resolution = (int)restext.Value;
			Reapply(hp);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.mintext = new WeldeLin.NumericTextBox();
			this.maxtext = new WeldeLin.NumericTextBox();
			this.restext = new WeldeLin.NumericTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 16);
			this.label1.Text = "Minimum";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 16);
			this.label2.Text = "Maximum";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 16);
			this.label3.Text = "Resolution";
			// 
			// mintext
			// 
			this.mintext.BackColor = System.Drawing.SystemColors.Info;
			this.mintext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mintext.Decimals = 6;
			this.mintext.Location = new System.Drawing.Point(68, 4);
			this.mintext.Maximum = double.MaxValue;
			this.mintext.Minimum = -double.MaxValue;
			this.mintext.Name = "mintext";
			this.mintext.Size = new System.Drawing.Size(60, 20);
			this.mintext.TabIndex = 0;
			this.mintext.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// maxtext
			// 
			this.maxtext.BackColor = System.Drawing.SystemColors.Info;
			this.maxtext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.maxtext.Decimals = 6;
			this.maxtext.Location = new System.Drawing.Point(68, 28);
			this.maxtext.Maximum = double.MaxValue;
			this.maxtext.Minimum = -double.MaxValue;
			this.maxtext.Name = "maxtext";
			this.maxtext.Size = new System.Drawing.Size(60, 20);
			this.maxtext.TabIndex = 1;
			this.maxtext.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// restext
			// 
			this.restext.BackColor = System.Drawing.SystemColors.Info;
			this.restext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.restext.Decimals = 0;
			this.restext.Location = new System.Drawing.Point(68, 52);
			// Resolution is an int of at least 2 steps, the floor SetResolution keeps too.
			this.restext.Maximum = int.MaxValue;
			this.restext.Minimum = 2;
			this.restext.Name = "restext";
			this.restext.Size = new System.Drawing.Size(60, 20);
			this.restext.TabIndex = 2;
			this.restext.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// SliderSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(134, 78);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.mintext);
			this.Controls.Add(this.maxtext);
			this.Controls.Add(this.restext);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SliderSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Slider Settings";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
