using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Text box that holds a number between Minimum and Maximum, rounded to Decimals places and
	/// shown with an optional Suffix (e.g. "3 dB") or as a ratio (e.g. "4:1"). Typed text is taken
	/// on Enter or on focus loss.
	/// </summary>
	public class NumericTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private double val;
		private double minimum;
		private double maximum = 100;
		private int decimals;
		private bool showasratio;
		private string suffix;

		/// <summary>
		/// Clamped into Minimum..Maximum and rounded to Decimals, then written to the text.
		/// ValueChanged fires only when the stored number changes, so setting the same value again,
		/// or one that clamps to it, raises nothing.
		/// </summary>
		public double Value
		{
			get
			{
				return val;
			}
			set
			{
				if (value < minimum)
					value = minimum;
				if (value > maximum)
					value = maximum;
				value = Math.Round(value, decimals);
				double previous = val;
				val = value;
				UpdateText();
				if (val != previous)
					OnValueChanged();
			}
		}

		/// <summary>
		/// The bounds apply to the next value set or typed; the stored value is left as it is.
		/// </summary>
		public double Minimum
		{
			get{return minimum;}
			set{minimum = value;}
		}

		public double Maximum
		{
			get{return maximum;}
			set{maximum = value;}
		}

		public int Decimals
		{
			get{return decimals;}
			set{decimals = value;}
		}

		/// <summary>
		/// Shows the value as "value:1", the way a compression ratio is written.
		/// </summary>
		public bool ShowAsRatio
		{
			get{return showasratio;}
			set{showasratio = value; UpdateText();}
		}

		/// <summary>
		/// Unit written after the number, e.g. "dB"; null or empty shows the number alone.
		/// </summary>
		public string Suffix
		{
			get{return suffix;}
			set{suffix = value; UpdateText();}
		}

		/// <summary>
		/// Both Enter and focus loss commit the typed text through Value.
		/// </summary>
		public NumericTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.KeyDown += new KeyEventHandler(NumericTextBox_KeyDown);
			this.LostFocus += new EventHandler(NumericTextBox_LostFocus);
		}

		private void UpdateText()
		{
			string s = val.ToString();
			if (showasratio)
				s = s + ":1";
			if (suffix != null && suffix.Length > 0)
				s = s + " " + suffix;
			this.Text = s;
		}

		/// <summary>
		/// Reads the number from the text, with or without the suffix and the ":1" of a ratio.
		/// Text that does not parse puts the current value back.
		/// </summary>
		private void Commit()
		{
			string s = this.Text.Trim();
			if (suffix != null && suffix.Length > 0 && s.EndsWith(suffix))
				s = s.Substring(0, s.Length - suffix.Length).Trim();
			int colon = s.IndexOf(':');
			if (colon >= 0)
				s = s.Substring(0, colon);
			double typed;
			// "NaN" parses but has no place between the bounds.
			if (!double.TryParse(s, out typed) || double.IsNaN(typed))
			{
				UpdateText();
				return;
			}
			Value = typed;
		}

		private void NumericTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
				Commit();
		}

		private void NumericTextBox_LostFocus(object sender, EventArgs e)
		{
			Commit();
		}

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged()
		{
			EventArgs e = new EventArgs();
			if (ValueChanged != null)
				ValueChanged(this, e);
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
