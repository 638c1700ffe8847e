/*
 * Reuses TextField for a header-style cell whose text is centred both ways, passing the read flag
 * through as the display-only setting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	public class TitleField:TextField
	{
		public TitleField(Field owner, int width, string text, bool read):base(owner, width, text, read)
		{
			sf.Alignment = StringAlignment.Center;
		}
		
		public override void Paint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ActualLocation.X, this.ActualLocation.Y, this.Size.Width, this.Size.Height);
			// The frame is drawn whatever the base class's border flag holds.
			e.Graphics.DrawRectangle(new Pen(Color.FromKnownColor(KnownColor.ControlDark)),this.ActualLocation.X, this.ActualLocation.Y, this.Size.Width, this.Size.Height);
			// Text is laid out in clientrectangle, so the centre alignment applies within it.
			e.Graphics.DrawString(this.Text, ParentField.ParentControl.Font, Brushes.Black, clientrectangle, sf);
			Point s = new Point(clientrectangle.Left, clientrectangle.Top);
			Point p = new Point(clientrectangle.Right,  clientrectangle.Top);
			Point p2 = new Point(clientrectangle.Right,  clientrectangle.Bottom);
			Point s2 = new Point(clientrectangle.Left, clientrectangle.Bottom);

			// Edges go light on the top and right and darkest on the bottom and left, drawn on
			// clientrectangle over the ControlDark frame.
			e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.ControlLight)), s, p);
			e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.ControlLight)), p, p2);
			e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.ControlDarkDark)), p2, s2);
			e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.ControlDarkDark)), s2, s);
		}

	}
}
