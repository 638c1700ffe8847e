using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Owner-drawn push button with a bevelled rounded face, an optional arrow and an optional
	/// text. ButtonPressed fires when a press that started on the button is released.
	/// </summary>
	public class NewButton : System.Windows.Forms.Control
	{
		#region private member variables

		private System.ComponentModel.Container components = null;
		//Indicates whether or not the Arrow should be shown
		private bool showarrow = false;
		//Indicates whether or not the button is currently pressed
		private bool pressed = false;
		//Color associated with the button
		private Color buttoncolor = Color.AliceBlue;
		//Darker color associated with the button
		private Color buttondark = Color.LightSteelBlue;
		//Lighter color of the bevel around the face
		private Color buttonlight = Color.LightGray;
		//Indicates the direction in which the arrow will face
		private ArrowDirection arrowupordown = ArrowDirection.Down;
		//Indicates whether or not the text will appear
		private bool showtext = true;
		//stores the text that will appear on the button
		private string text = "";
		/// <summary>
		/// One twentieth of the width and one tenth of the height, the grid the arrow triangle is
		/// laid out on.
		/// </summary>
		private float xblock;
		private float yblock;
		private LinearGradientBrush lgb;
		private LinearGradientBrush lgb2;
		private LinearGradientBrush lgb3;
		private PointF[] points = new PointF[3];
		private StringFormat sf = new StringFormat();

		#endregion

		#region public member properties

		public Color ButtonColor
		{
			get{return buttoncolor;}
			// Each appearance setter rebuilds the brushes and arrow, then repaints, so a new value
			// shows at once.
			set {buttoncolor = value; UpdateParams();Invalidate();}  
		}

		public Color ButtonDark
		{
			get{return buttondark;}
			set {buttondark = value; UpdateParams();Invalidate();}  
		}

		public Color ButtonLight
		{
			get{return buttonlight;}
			set {buttonlight = value; UpdateParams();Invalidate();}  
		}

		public ArrowDirection ArrowUpOrDown
		{
			get{return arrowupordown;}
			set {arrowupordown = value; UpdateParams();Invalidate();}  
		}

		public bool ShowArrow
		{
			get{return showarrow;}
			set {showarrow = value; UpdateParams();Invalidate();}  
		}

		public bool ShowText
		{
			get{return showtext;}
			set {showtext = value; UpdateParams();Invalidate();}  
		}

		public string BText
		{
			get{return text;}
			set {text = value; UpdateParams();Invalidate();}  
		}

		/// <summary>
		/// Setting this does not repaint or rebuild brushes; the next paint picks it up.
		/// </summary>
		public bool Pressed
		{
			get{return pressed;}
			set{pressed = value;}
		}

		#endregion

		#region Constructor

		public NewButton()
		{
			InitializeComponent();
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.sf.Alignment = StringAlignment.Center;
			this.sf.LineAlignment = StringAlignment.Center;
			UpdateParams();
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
			this.Name = "NewButton";
			this.Size = new System.Drawing.Size(41, 21);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.NewButton_Paint);
			this.MouseEnter += new System.EventHandler(this.NewButton_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.NewButton_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NewButton_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NewButton_MouseUp);
			this.Resize += new System.EventHandler(this.NewButton_Resize);
		}

		#endregion

		#region private member methods

		private void NewButton_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Three nested rounded fills inset by 2 pixels each give the bevel: outer frame,
			// shading ring, then button face.
			g.FillPath(lgb3, CustomGrid.ButtonField.GetRoundRect(new RectangleF(0,0,this.Size.Width-1,this.Size.Height-1),2));
			g.FillPath(lgb,  CustomGrid.ButtonField.GetRoundRect(new RectangleF(2,2,this.Size.Width-5,this.Size.Height-5),2));
			g.FillPath(lgb2, CustomGrid.ButtonField.GetRoundRect(new RectangleF(4,4,this.Size.Width-9,this.Size.Height-9),2));

			if (this.ShowArrow)
			{
				g.FillPolygon(lgb3, points);
			}

			if (this.ShowText)
			{
				RectangleF r = this.ClientRectangle;
				if (pressed)
				{
					// When pressed, the text shifts one pixel down and right to look pushed in.
					r.X = r.X + 1;
					r.Y = r.Y + 1;
				}
				g.DrawString(this.text, this.Font, new SolidBrush(this.ForeColor), r, sf);
			}
		}

		private void NewButton_MouseDown(object sender, MouseEventArgs e)
		{
			this.pressed = true;
			if (ArrowUpOrDown == ArrowDirection.Down)
			{
				points[0] = new PointF(7.15f * xblock,3.15f * yblock);
				points[1] = new PointF(12.85f * xblock,3.15f * yblock);
				points[2] = new PointF(10 * xblock,6.85f * yblock);  
			}
			else
			{
				points[0] = new PointF(7.15f * xblock,6.85f * yblock);
				points[1] = new PointF(12.85f * xblock,6.85f * yblock);
				points[2] = new PointF(10 * xblock,3.15f * yblock);  
			}

			// Angle 235 flips the shading ring gradient so the bevel looks sunken.
			lgb = new LinearGradientBrush(ClientRectangle, buttonlight, Color.FromArgb(75,75,75),235);
			lgb2 = new LinearGradientBrush(ClientRectangle, buttoncolor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.FromArgb(75,75,75), buttoncolor, 45);
			Invalidate();
		}

		private void NewButton_MouseUp(object sender, MouseEventArgs e)
		{
			UpdateParams();
			// ButtonPressed fires only when the press started on this button; a release without a
			// prior press just restores the look.
			if (this.pressed)
			{
				this.pressed = false;
				Invalidate();
				OnButtonPressed();
			}
		}

		private void NewButton_Resize(object sender, EventArgs e)
		{
			UpdateParams();
			Invalidate();
		}

		/// <summary>
		/// Rebuilds the arrow and the brushes of the raised look from the size and colours.
		/// </summary>
		private void UpdateParams()
		{
			// Width - 1 matches the outer frame drawn at Size - 1. A 41 by 21 button gives xblock 2
			// and yblock 2.
			xblock = (float)(this.Size.Width-1) / 20;
			yblock = (float)(this.Size.Height-1) / 10;

			if (ArrowUpOrDown == ArrowDirection.Down)
			{
				// Arrow spans x 7..13 and y 3..7 grid units.
				points[0] = new PointF(7f * xblock,3f * yblock);
				points[1] = new PointF(13f * xblock,3f * yblock);
				points[2] = new PointF(10 * xblock,7f * yblock);  
			}
			else
			{
				points[0] = new PointF(7f * xblock,7f * yblock);
				points[1] = new PointF(13f * xblock,7f * yblock);
				points[2] = new PointF(10 * xblock,3f * yblock);  
			}

			// A zero-sized rectangle cannot hold a gradient; the brushes wait for a real size.
			if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
				return;
			lgb = new LinearGradientBrush(ClientRectangle, buttonlight, Color.FromArgb(75,75,75),45);
			lgb2 = new LinearGradientBrush(ClientRectangle, buttoncolor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.FromArgb(75,75,75), buttonlight, 45);
		}

		#region Mouse Event control members

		private void NewButton_MouseEnter(object sender, EventArgs e)
		{
			// Hover darkens the shading ring end color from 75 to 45 gray to highlight the button.
			lgb = new LinearGradientBrush(ClientRectangle, buttonlight, Color.FromArgb(45,45,45),45);
			lgb2 = new LinearGradientBrush(ClientRectangle, buttoncolor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.DimGray, buttoncolor, 45);
			Invalidate();
		}

		private void NewButton_MouseLeave(object sender, EventArgs e)
		{
			UpdateParams();
			Invalidate();
		}
		#endregion
		#endregion

		#region Eventhandling

		public event EventHandler ButtonPressed;

		protected virtual void OnButtonPressed()
		{
			EventArgs e = new EventArgs();
			if(ButtonPressed != null)
			{
				ButtonPressed(this, e);
			}
		}
		#endregion
	}
}
