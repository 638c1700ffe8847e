/*
 * Combines a knob and a numeric text box into one control that keeps both showing the same clamped
 * value. Range, colour, ratio, suffix and resolution settings are stored here and forwarded to the
 * child that uses them. An edit in either child runs back through the Value setter. That setter
 * clamps to this control's own minimum and maximum, writes the result to both children with their
 * change handlers detached, and then raises ValueChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public class KnobPlusText : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		#region Fields
		public NumericTextBox numericTextBox1;
		private newknob newknob1;

		// mandatory define for .Net controls
		private System.ComponentModel.Container components = null;

		public event EventHandler ValueChanged; 

		private double minimum;
		private double maximum = 100;
		private double val;

		private bool showasratio = false;
		private string suffix;

		private int resolution = 100;

		private System.Drawing.Color tcolora;
		private System.Drawing.Color tcolori;
		#endregion
		
		#region Properties
		public double Minimum
		{
			get {return minimum;}
			set { 
				minimum = value;
				// Changing the range does not re-clamp the current value; that only happens on the
				// next Value set.
				newknob1.Minimum = value;
				numericTextBox1.Minimum = value;
			}
		}
		public double Maximum
		{
			get {return maximum;}
			set { 
				maximum = value;
				newknob1.Maximum = value;
				numericTextBox1.Maximum = value;
			}
		}
		public double Value
		{
			get { return val;}

			set { 
				// Clamps against this control's own fields; with a range of 0 to 100, a value of
				// 150 becomes 100 and -5 becomes 0.
				if (value < minimum)
					value = minimum;
				
				if (value > maximum)
					value = maximum;

				val = value;

				// Detaching the handler around the write keeps a change event raised by the child
				// from calling back into this setter and recursing.
				newknob1.ValueChanged -= new EventHandler(KnobChange);
				newknob1.Value = val;
				newknob1.ValueChanged += new EventHandler(KnobChange);

				numericTextBox1.ValueChanged -= new EventHandler(NTBChange);
				numericTextBox1.Value = val;
				numericTextBox1.ValueChanged += new EventHandler(NTBChange);
			
				// Raised on every set, including sets that leave the value unchanged and sets
				// started by an edit in a child.
				OnValueChanged();
			}
		}

		public bool ShowAsRatio
		{
			get	{return showasratio;}
			set {
				showasratio = value;
				numericTextBox1.ShowAsRatio = showasratio;
				numericTextBox1.Invalidate();
			}
		}

		public string Suffix
		{
			get	{return suffix;}
			set {
				suffix = value;
				numericTextBox1.Suffix = suffix;
				numericTextBox1.Invalidate();
				// Runs the current value back through the setter so the text box receives it again
				// with the new suffix; this also raises ValueChanged.
				Value = val;
			}

		}

		public System.Drawing.Color TColorA
		{
			get { return tcolora;}
			set
			{
				tcolora = value;
				newknob1.ActiveColor = tcolora;
				newknob1.Invalidate();
			}
		}
		public System.Drawing.Color TColorI
		{
			get { return tcolori;}
			set
			{
				tcolori = value;
				newknob1.InactiveColor = tcolori;
				newknob1.Invalidate();
			}
		}


		public int Resolution
		{
			get { return resolution;}
			set
			{
				resolution = value;
				newknob1.Resolution = value;
			}
		}

		#endregion

		#region Functions

		protected virtual void OnValueChanged()
		{
			EventArgs e = new EventArgs();

			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		public KnobPlusText()
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// to get the erasing right.
			newknob1.BackColor = Color.FromArgb(0, 0, 0, 0);
		}

		public virtual void SuspendUpdate(bool bSuspend)
		{
			newknob1.SuspendUpdate(bSuspend);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void KnobChange(object sender, EventArgs e)
		{
			// Going through Value clamps the knob's value and copies it into the text box.
			Value = newknob1.Value;
		}

		private void NTBChange(object sender, EventArgs e)
		{
			Value = numericTextBox1.Value;
		}
		
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.numericTextBox1 = new NumericTextBox();
			this.newknob1 = new newknob();
			this.SuspendLayout();
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 2;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.numericTextBox1.Location = new System.Drawing.Point(0, 43);
			this.numericTextBox1.Maximum = 100;
			this.numericTextBox1.Minimum = 0;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(48, 18);
			this.numericTextBox1.Suffix = "dB";
			this.numericTextBox1.TabIndex = 3;
			this.numericTextBox1.Text = "0";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = 0;
			this.numericTextBox1.ValueChanged += new System.EventHandler(this.NTBChange);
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
			this.newknob1.Location = new System.Drawing.Point(5, 1);
			this.newknob1.MajorTickFrequency = 10;
			this.newknob1.MajorTickPositions = null;
			this.newknob1.MajorTicks = false;
			this.newknob1.MajorTickValues = null;
			this.newknob1.Maximum = 100;
			this.newknob1.Minimum = 0;
			this.newknob1.MinorTickDivisions = 1;
			this.newknob1.MinorTickPositions = null;
			this.newknob1.MinorTicks = false;
			this.newknob1.Name = "newknob1";
			this.newknob1.Padding = 0;
			this.newknob1.Position = 0;
			this.newknob1.Resolution = 100;
			this.newknob1.ShowLabels = false;
			this.newknob1.Size = new System.Drawing.Size(39, 39);
			this.newknob1.TabIndex = 2;
			this.newknob1.ThumbRadiusFactor = 0.2849999964237213F;
			this.newknob1.ThumbWidthFactor = 0.15F;
			this.newknob1.TickLengthRatio = 10;
			this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob1.Value = 0;
			this.newknob1.ValueChanged += new System.EventHandler(this.KnobChange);
			// 
			// KnobPlusText
			// 
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.newknob1);
			this.Name = "KnobPlusText";
			this.Size = new System.Drawing.Size(49, 64);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
