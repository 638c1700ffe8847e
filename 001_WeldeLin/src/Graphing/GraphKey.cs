using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// The legend of a Graph: one row per curve, a short line in the curve's colour and dash
	/// style followed by its name. The Graph hands over its curves whenever they change.
	/// </summary>
	public class GraphKey : System.Windows.Forms.UserControl
	{
		private MyCurveCollection curves;

		public GraphKey()
		{
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.BackColor = Color.White;
		}

		public MyCurveCollection Curves
		{
			get { return curves; }
			set
			{
				curves = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (curves == null)
				return;
			int h = Font.Height + 2;
			int y = 2;
			foreach (MyCurve c in curves)
			{
				Pen p = new Pen(c.CurveColor, 2);
				p.DashStyle = c.LineStyle;
				e.Graphics.DrawLine(p, 4, y + h / 2, 24, y + h / 2);
				e.Graphics.DrawString(c.Name, Font, new SolidBrush(c.CurveColor), 28, y);
				y += h;
			}
		}
	}
}
