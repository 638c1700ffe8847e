/*
 * A user control that paints its whole client area in ForeColor, so it shows as a solid bar. Look
 * switches it between horizontal and vertical by swapping width and height. Any resize triggers a
 * repaint.
 */
namespace WeldeLin 
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class Line : System.Windows.Forms.UserControl
    {
		private System.ComponentModel.Container components = null;
		
		private directions look = directions.leftright;
		public directions Look
		{
			get{return look;}
			set
			{
				if (look == value) return;
				look = value;
				// Swapping width and height turns a 100×4 bar into a 4×100 one; this is skipped
				// when Look is set to its current value.
				this.Size = new System.Drawing.Size(this.Height, this.Width);
				this.Invalidate();
			}
		}

		public Line()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Default size is a horizontal bar 100 wide and 4 high.
			this.Size = new Size(100, 4);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.Name = "Line";
			this.Resize += new System.EventHandler(this.Line_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Line_Paint);

		}
		#endregion
		
		private void Line_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			e.Graphics.FillRectangle(new SolidBrush(this.ForeColor), ClientRectangle);
		}

		private void Line_Resize(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}
	}
}
