using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for MyNumericUpDown.
	/// </summary>
	[Category("RequiresMouseEvents")]
	public class MyNumericUpDown : System.Windows.Forms.NumericUpDown
	{
		private System.ComponentModel.Container components;

		public MyNumericUpDown()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			// The base dispose runs last, after the owned container is released.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Value is decimal, so both directions cast. Setting a double outside Minimum..Maximum
		/// throws from the base setter, and a NaN or infinite double throws on the cast to Decimal.
		/// </summary>
		public double ValueDouble
		{
			get{return (double)Value;}
			// Example: setting 2.5 stores 2.5m; reading back gives 2.5.
			set{Value = (Decimal)value;}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
	}
}
