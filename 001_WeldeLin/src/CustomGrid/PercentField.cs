/*
 * Draws a grid cell as a horizontal bar that shows an integer percentage. UpdateParams builds the
 * paths and brushes from the field's size and ActualLocation, and it runs at construction and
 * again on every resize or move. The Percent setter rebuilds only the bar path, so it depends on
 * gp already existing. Paint layers the border, the background, the empty groove, the filled bar
 * and then the centred text, each drawn over the one before.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace WeldeLin.CustomGrid
{
	public class PercentField:Field
	{
		#region details
		/// <summary>
		/// Shown until Percent is first assigned; after that it stays within 0..100.
		/// </summary>
		private int percent=45;
		private Rectangle rect;
		private LinearGradientBrush lgb;
		private LinearGradientBrush lgb2;
		private LinearGradientBrush lgb3;
		private GraphicsPath gp;
		private GraphicsPath gp2;
		private StringFormat sf=new StringFormat();
		public int Percent
		{
			get {return percent;}
			set
			{
				// Out-of-range input is clamped instead of rejected, so 150 becomes 100 and -5
				// becomes 0.
				if (value>100)
				{
					value=100;
				}
				if (value<0)
				{
					value=0;
				}
				// Rebuilding and repainting happen only on a real change.
				if (percent!=value)
				{
					percent=value;
					// Leaves 3 px padding on each side plus 3 px for the caps; a width of 106 at
					// 45% gives 100*45/100-3 = 42, with integer truncation.
					int wid=(size.Width-6)*percent/100-3;
					rect=new Rectangle(ActualLocation.X+3,ActualLocation.Y+4,wid,size.Height-8);
					// Small values give a negative length (0% gives -3), so the path is emptied
					// and no bar is drawn.
					if (wid<1)
						gp.Reset();
					else
					{
						gp.Reset();
						// A left half-circle cap, the top edge, a right cap and the bottom edge
						// together form a pill shape of height size.Height-8.
						gp.AddArc(rect.X,rect.Y,3,size.Height-8,90,180);
						gp.AddLine(rect.X+3+rect.Width,rect.Y,rect.X+3,rect.Y);
						gp.AddArc(rect.X+rect.Width,rect.Y,3,size.Height-8,270,180);
						gp.AddLine(rect.X+3,rect.Y+rect.Height,rect.X+rect.Width,rect.Y+rect.Height);
					}
					this.Invalidate(ClientRectangle);
				}
			}
		}
		#endregion
		#region constructors and initialization
		public PercentField(Field owner,int width)
			: base (owner,new Point(0,0),new Size(width,owner.Size.Height))
		{
			this.Resize+=new EventHandler(PercentField_Resize);
			this.LocationChanged+=new EventHandler(PercentField_LocationChanged);
			sf.Alignment=StringAlignment.Center;
			sf.LineAlignment=StringAlignment.Center;
			UpdateParams();
		}
		#endregion
		#region paint
		public override void Paint(PaintEventArgs e)
		{
			#region border
			e.Graphics.DrawRectangle(new Pen(Color.FromKnownColor(KnownColor.ControlDark)),ActualLocation.X,ActualLocation.Y,Size.Width,Size.Height);
			#endregion
			#region area
			e.Graphics.FillRectangle(lgb2,ClientRectangle);
			#endregion
			#region seams
			e.Graphics.FillPath(lgb3,gp2);
			#endregion
			#region bar
			e.Graphics.FillPath(lgb,gp);
			#endregion
			#region text
			e.Graphics.DrawString(percent.ToString()+"%",ParentField.ParentControl.Font,Brushes.Black,ClientRectangle,sf);
			#endregion
		}
		#endregion
		#region update
		private void PercentField_Resize(object sender, System.EventArgs e)
		{
			UpdateParams();
		}

		private void PercentField_LocationChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
		}
		/// <summary>
		/// Rebuilds both paths and all three brushes; gp2 spans the full inner width
		/// (size.Width-9), which makes it the groove that gp fills.
		/// </summary>
		private void UpdateParams()
		{
			rect=new Rectangle(ActualLocation.X+3,ActualLocation.Y+4,(size.Width-6)*percent/100-3,size.Height-8);
			gp=new GraphicsPath();
			gp.AddArc(rect.X,rect.Y,3,size.Height-8,90,180);
			gp.AddLine(rect.X+3+rect.Width,rect.Y,rect.X+3,rect.Y);
			gp.AddArc(rect.X+rect.Width,rect.Y,3,size.Height-8,270,180);
			gp.AddLine(rect.X+3,rect.Y+rect.Height,rect.X+rect.Width,rect.Y+rect.Height);
			gp2=new GraphicsPath();
			gp2.AddArc(rect.X,rect.Y,3,size.Height-8,90,180);
			gp2.AddLine(rect.X+3+size.Width-9,rect.Y,rect.X+3,rect.Y);
			gp2.AddArc(rect.X+size.Width-9,rect.Y,3,size.Height-8,270,180);
			gp2.AddLine(rect.X+3,rect.Y+rect.Height,rect.X+size.Width-6,rect.Y+rect.Height);
			lgb2=new LinearGradientBrush(ClientRectangle,Color.Gainsboro,Color.DimGray,90);
			lgb3=new LinearGradientBrush(ClientRectangle,Color.Gray,Color.Gainsboro,90);
			// Angle 0 makes the gradient horizontal across the whole cell, so a longer bar reaches
			// further toward orange-red instead of stretching the colours.
			lgb=new LinearGradientBrush(ClientRectangle,Color.Yellow,Color.Red,0f);
			ColorBlend cb=new ColorBlend(4);
			cb.Positions=new float[] {0.0F, 0.5F, 0.9F, 1.0F };
			cb.Colors= new Color[] {Color.Lime,Color.Yellow,Color.Orange,Color.OrangeRed};
			lgb.InterpolationColors=cb;
		}
		#endregion

	}
}
