/*
 * Draws a rounded, gradient-shaded push button inside a grid cell, with optional centred text, a
 * centred image and a triangular arrow, and raises ButtonPressed when a press is released over it.
 * UpdateParams turns the current size and ActualLocation into a 20-by-10 grid unit, the arrow
 * triangle and three gradient brushes. The property setters, the constructor and the resize and
 * move handlers all call it. The mouse handlers then swap the shared brushes and arrow points in
 * place to show hover and pressed looks, and Paint only reads that state. In push-on/push-off mode
 * each press flips IsOn; otherwise a press sets it true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;


namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// ButtonField.  This allows for simple, customizable buttons that can be
	/// added to your grid.
	/// </summary>
	public class ButtonField : Field
	{
		/// <summary>
		/// Enumeration for the ButtonField's ArrowDirection 
		/// </summary>
		public enum ArrowDirection
		{
			/// <summary>
			/// With Up, UpdateParams puts the triangle's tip on row 3 of the 10-row grid and its
			/// base on row 7; Down swaps the two rows.
			/// </summary>
			Up,
			Down
		}

		#region private member variables

		//Indicates whether or not the Arrow should be shown
		private bool showarrow = false;
		//Indicates whether or not the button is currently pressed
		private bool pressed = false;
		//Color associated with the button
		private Color buttoncolor = Color.AliceBlue;
		//Darker color associated with the button		
		private Color buttondark = Color.LightSteelBlue;
		//Indicates the direction in which the arrow will face		
		private ArrowDirection arrowupordown = ArrowDirection.Down;
		//Indicates whether or not the text will appear
		private bool showtext = true;
		//stores the text that will appear on the button
		private string text = "";
		//boolean value determines if push on/off functionality is turned on for a given button.
		private bool _pushOnPushOff = false;
		//boolean stores the state of whether the button is on or off.  It only is used in _pushOnPushOff == true.
		private bool isOn = false;
		/// <summary>
		/// Size of one grid unit: the button is split into 20 columns and 10 rows, measured over
		/// Width-1 and Height-1, and every arrow point is a multiple of these.
		/// </summary>
		private float xblock;
		private float yblock;
		/// <summary>
		/// Shared brushes rebuilt by UpdateParams and by each mouse handler; Paint uses lgb3 for
		/// the outer rim and the arrow, lgb for the middle ring and lgb2 for the inner face.
		/// </summary>
		private LinearGradientBrush lgb;
		private LinearGradientBrush lgb2;
		private LinearGradientBrush lgb3;
		private GraphicsPath gp;
		/// <summary>
		/// The arrow triangle, allocated once in the constructor and overwritten in place; it is in
		/// parent coordinates because each point includes ActualLocation.
		/// </summary>
		private PointF[] points;
		/// <summary>
		/// Centred on both axes in the constructor so Text sits in the middle of the drawing
		/// rectangle.
		/// </summary>
		private StringFormat sf = new StringFormat();
		private GraphicsPath gp2;
		public int count;
		private Font font1;

		#region
		//stores a pointer to an image file.
		private Image image;

		//Make the image property
		public Image Image
		{
			get{return image;}
			set{image = value;}
		}

		#endregion

		#endregion

		#region public member properties

		/// <summary>
		/// Each appearance setter from here on recomputes geometry and brushes through
		/// UpdateParams, then repaints NodeRegion, so the change shows at once.
		/// </summary>
		public Color ButtonColor
		{
			get{return buttoncolor;}
			set {buttoncolor = value; UpdateParams();Invalidate(NodeRegion);}  
		}

		public Color ButtonDark
		{
			get{return buttondark;}
			set {buttondark = value; UpdateParams();Invalidate(NodeRegion);}  
		}

		public ArrowDirection ArrowUpOrDown
		{
			get{return arrowupordown;}
			set {arrowupordown = value; UpdateParams();Invalidate(NodeRegion);}  
		}

		public bool ShowArrow
		{
			get{return showarrow;}
			set {showarrow = value; UpdateParams();Invalidate(NodeRegion);}  
		}

		public bool ShowText
		{
			get{return showtext;}
			set {showtext = value; UpdateParams();Invalidate(NodeRegion);}  
		}

		public string Text
		{
			get{return text;}
			set {text = value; UpdateParams();Invalidate(NodeRegion);}  
		}

		/// <summary>
		/// Only stores the flag; no brushes are rebuilt and nothing is repainted, so the new look
		/// appears on the next paint.
		/// </summary>
		public bool Pressed
		{
			get
			{
				return pressed;
			}
			set
			{
				pressed = value;
			}
		}

		/// <summary>
		/// Changing the mode leaves IsOn as it is.
		/// </summary>
		public bool PushOnPushOff
		{
			get
			{
				return _pushOnPushOff;
			}
			set
			{
				_pushOnPushOff = value;

			}

		}

		/// <summary>
		/// Setting is only allowed in push-on/push-off mode; otherwise the setter throws.
		/// </summary>
		public bool IsOn
		{
			get
			{ 
				return isOn;
			}
			set
			{ 
				if(this._pushOnPushOff)
				{
				// Stores the inverse because OnButtonPressed flips it back: setting true stores
				// false, the flip makes it true, and ButtonPressed is raised just as for a click.
				isOn = !value;
				OnButtonPressed();
				
				UpdateParams();
				Invalidate(NodeRegion);
				}
					else
					throw new Exception("Invalid entry not in pushOnPushOff"); 


			}

		}
		#endregion

		#region EventHandling private member variables

		//Group of private members for raising events
		//---------------------------------------------
		private EventHandler ce;

		#endregion

		#region Constructor
		/// <summary>
		/// Construct the ButtonField object.
		/// </summary>
		/// <param name="owner">Reference to the parent Field</param>
		/// <param name="width">Width of the button</param>
		/// <param name="text">The text that should appear as the button text, if any</param>
		public ButtonField( Field owner, int width, string text) : base(owner, new Point(0,0), new Size(width,owner.Size.Height))	
		{
			// The mouse handlers drive the hover and pressed looks; LocationChanged and Resize
			// keep the arrow points in step with ActualLocation and Size.
			this.MouseEnter += new EventHandler(this.ButtonField_MouseEnter);
			this.MouseLeave +=new EventHandler(this.ButtonField_MouseLeave);
			this.MouseDown +=new MouseEventHandler(this.ButtonField_MouseDown);
			this.MouseUp +=new MouseEventHandler(this.ButtonField_MouseUp);
			this.LocationChanged += new EventHandler(this.ButtonField_LocationChanged);
			this.Resize +=new EventHandler(this.ButtonField_Resize);
			this.sf.Alignment = StringAlignment.Center;
			this.sf.LineAlignment = StringAlignment.Center;
			// points must exist before Text is assigned below, since the Text setter calls
			// UpdateParams, which writes into this array.
			this.points = new PointF[3];
			this.gp2 = new GraphicsPath();
			// The font is read once here, so later changes to the parent control's font are not
			// picked up.
			this.font1 = this.parentfield.ParentControl.Font;
			this.Text = text;
			UpdateParams();
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Overrides the OnPaint method for the base Field class.
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		public override void Paint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Three nested rounded rectangles, each inset 2 pixels per side: for Width 40 the rim
			// spans 39 pixels from X, the ring 35 from X+2 and the face 31 from X+4, so each layer
			// leaves a 2-pixel border of the one beneath.
			g.FillPath(lgb3, GetRoundRect(new RectangleF(ActualLocation.X,ActualLocation.Y,this.Size.Width-1,this.Size.Height-1),2));
			g.FillPath(lgb,  GetRoundRect(new RectangleF(ActualLocation.X+2,ActualLocation.Y+2,this.Size.Width-5,this.Size.Height-5),2));
			g.FillPath(lgb2, GetRoundRect(new RectangleF(ActualLocation.X+4,ActualLocation.Y+4,this.Size.Width-9,this.Size.Height-9),2));

			if (this.ShowArrow)
			{
				// The arrow reuses the rim brush, so it changes with hover and press along with
				// the border.
				g.FillPolygon( lgb3, points);
			}

			if (this.ShowText)
			{
				if (pressed)
				{
					RectangleF r = this.ClientRectangle;
					// Shifting the text 1 pixel right and down while pressed gives a sunk-in look;
					// the image below is nudged the same way.
					r.X = r.X + 1;
					r.Y = r.Y + 1;
					g.DrawString(this.text, font1, Brushes.Black, r, sf);
				}
				else
				{

				g.DrawString(this.text, font1, Brushes.Black, this.ClientRectangle, sf);
				}
			
			}

			if (image != null)
			{
				if (pressed)
				{
					// Integer centring: for Width 40 and a 16-pixel-wide image the left edge lands
					// at ActualLocation.X + 20 - 8, plus 1 while pressed. The image is drawn at
					// its own size, not scaled.
					e.Graphics.DrawImageUnscaled(image, this.ActualLocation.X + this.size.Width /2 - this.image.Width /2 + 1,
						this.ActualLocation.Y + this.size.Height / 2 - this.image.Height/2+ 1);
				}else
				{
					e.Graphics.DrawImageUnscaled(image, this.ActualLocation.X + this.size.Width /2 - this.image.Width /2  ,
						this.ActualLocation.Y + this.size.Height / 2 - this.image.Height/2 );

				}

			}
		}

		#endregion


		#region private member methods

		private void ButtonField_MouseDown(object sender, MouseEventArgs e)
		{
			// Both flags are evaluated; a disabled or display-only button ignores the press
			// entirely.
			if (!_enabled|_displayOnly)
			{
				return;
			}
			this.pressed = true;
			// The pressed triangle is slightly smaller: its base spans columns 7.15 to 12.85
			// instead of 7 to 13, and its depth rows 3.15 to 6.85 instead of 3 to 7.
			if (ArrowUpOrDown == ArrowDirection.Down)
			{
				// Pressed arrow points carry the same ActualLocation offset that UpdateParams adds,
				// so they are in parent coordinates.
				points[0] = new PointF(this.ActualLocation.X + 7.15f * xblock,this.ActualLocation.Y + 3.15f * yblock);
				points[1] = new PointF(this.ActualLocation.X + 12.85f * xblock,this.ActualLocation.Y + 3.15f * yblock);
				points[2] = new PointF(this.ActualLocation.X + 10 * xblock,this.ActualLocation.Y + 6.85f * yblock);  
			}
			else
			{
				points[0] = new PointF(this.ActualLocation.X + 7.15f * xblock,this.ActualLocation.Y + 6.85f * yblock);
				points[1] = new PointF(this.ActualLocation.X + 12.85f * xblock,this.ActualLocation.Y + 6.85f * yblock);
				points[2] = new PointF(this.ActualLocation.X + 10 * xblock,this.ActualLocation.Y + 3.15f * yblock);  
			}

			// A 235-degree angle reverses the ring's shading compared with the 45 degrees used at
			// rest, so the button looks pushed in.
			lgb = new LinearGradientBrush(ClientRectangle, Color.LightGray, Color.FromArgb(75,75,75),235);
			lgb2 = new LinearGradientBrush(ClientRectangle, ButtonColor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.FromArgb(75,75,75), ButtonColor, 45);
			Invalidate(NodeRegion);

		}

		private void ButtonField_MouseUp(object sender, MouseEventArgs e)
		{
			if (!_enabled|_displayOnly)
			{
				return;
			}

			points[0] = new PointF(this.ActualLocation.X + 7f * xblock,this.ActualLocation.Y + 3f * yblock);
			points[1] = new PointF(this.ActualLocation.X + 13f * xblock,this.ActualLocation.Y + 3f * yblock);
			points[2] = new PointF(this.ActualLocation.X + 10 * xblock,this.ActualLocation.Y + 7f * yblock);   

			// Brushes return to the 45-degree rest shading; the rim here blends into ButtonColor
			// rather than the LightGray that UpdateParams uses.
			lgb = new LinearGradientBrush(ClientRectangle, Color.LightGray, Color.FromArgb(75,75,75),45);
			lgb2 = new LinearGradientBrush(ClientRectangle, ButtonColor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.FromArgb(75,75,75), ButtonColor, 45);
		
			// ButtonPressed fires only when this button saw the matching MouseDown, since only
			// that sets pressed; it is raised after the repaint request, with pressed already
			// cleared.
			if (this.pressed)
			{
				this.pressed = false;
				Invalidate(this.ClientRectangle);
			OnButtonPressed();
			}

		}


		/// <summary>
		/// Builds a closed outline clockwise from the top edge, joining the straight sides with
		/// quarter arcs of the given radius at the top-right (from 270 degrees), bottom-right (0),
		/// bottom-left (90) and top-left (180) corners. A new path is returned on every call.
		/// </summary>
		internal static GraphicsPath GetRoundRect(RectangleF rect, float radius)
		{
			float Width = rect.Width;
			float Height = rect.Height;
			GraphicsPath gp = new GraphicsPath();
			gp.AddLine(rect.X + radius, rect.Y + 0f, rect.X + Width - radius, rect.Y + 0f);
			gp.AddArc( rect.X + Width -2 * radius, rect.Y + 0f, radius * 2, radius * 2, 270, 90 );
			gp.AddLine( rect.X + Width, rect.Y + radius, rect.X + Width, rect.Y + Height- radius );
			gp.AddArc( rect.X + Width - 2 * radius, rect.Y + Height - radius * 2, radius * 2, radius * 2, 0, 90 );
			gp.AddLine( rect.X + Width - radius, rect.Y + Height, rect.X + radius, rect.Y + Height);
			gp.AddArc( rect.X + 0f, rect.Y + Height - radius * 2, radius * 2, radius * 2, 90, 90 );
			gp.AddLine( rect.X, rect.Y + Height - radius, rect.X, rect.Y + radius );
			gp.AddArc( rect.X + 0f, rect.Y + 0f, radius * 2, radius * 2, 180, 90);
			gp.CloseFigure();

			return gp;
		}
		
		/// <summary>
		/// NewButton_Resize method
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NewButton_Resize(object sender, EventArgs e)
		{
			UpdateParams();
			Invalidate(NodeRegion);
		}

		/// <summary>
		/// UpdateParams method - update the control parameters after processing the UI
		/// </summary>
		private void UpdateParams()
		{
			// Example: a 41-by-21 button gives xblock = 2 and yblock = 2, so a Down arrow has
			// points (X+14, Y+6), (X+26, Y+6) and tip (X+20, Y+14).
			xblock = (float)(this.Size.Width-1) / 20;
			yblock = (float)(this.Size.Height-1) / 10;

			if (ArrowUpOrDown == ArrowDirection.Down)
			{
				points[0] = new PointF(this.ActualLocation.X + 7f * xblock,this.ActualLocation.Y + 3f * yblock);
				points[1] = new PointF(this.ActualLocation.X + 13f * xblock,this.ActualLocation.Y + 3f * yblock);
				points[2] = new PointF(this.ActualLocation.X + 10 * xblock,this.ActualLocation.Y + 7f * yblock);  
			}
			else
			{
				points[0] = new PointF(this.ActualLocation.X + 7f * xblock,this.ActualLocation.Y + 7f * yblock);
				points[1] = new PointF(this.ActualLocation.X + 13f * xblock,this.ActualLocation.Y + 7f * yblock);
				points[2] = new PointF(this.ActualLocation.X + 10 * xblock,this.ActualLocation.Y + 3f * yblock);  
			}

			gp = new GraphicsPath();			
			gp.AddRectangle(ClientRectangle);


			// Rest brushes: LightGray to dark gray for the ring, ButtonColor to ButtonDark for the
			// face, and dark gray to LightGray for the rim, all at 45 degrees.
			lgb = new LinearGradientBrush(ClientRectangle, Color.LightGray, Color.FromArgb(75,75,75),45);
			lgb2 = new LinearGradientBrush(ClientRectangle, ButtonColor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.FromArgb(75,75,75), Color.LightGray, 45);
		}


		#region Mouse Event control members

		private void ButtonField_MouseEnter(object sender, EventArgs e)
		{
			// Only display-only mode blocks hover; unlike the press handlers, a disabled button
			// still shows the hover shading.
			if (_displayOnly)
			{
				return;
			}

			// Hover darkens the ring's far colour to 45,45,45 and switches the rim to DimGray into
			// ButtonColor.
			lgb = new LinearGradientBrush(ClientRectangle, Color.LightGray, Color.FromArgb(45,45,45),45);
			lgb2 = new LinearGradientBrush(ClientRectangle, ButtonColor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.DimGray, ButtonColor, 45);
	
			Invalidate(NodeRegion);

		}

		private void ButtonField_MouseLeave(object sender, EventArgs e)
		{
			if (_displayOnly)
			{
				return;
			}
			// Restores exactly the brushes UpdateParams builds, without recomputing the arrow.
			lgb = new LinearGradientBrush(ClientRectangle, Color.LightGray, Color.FromArgb(75,75,75),45);
			lgb2 = new LinearGradientBrush(ClientRectangle, ButtonColor, buttondark, 45);
			lgb3 = new LinearGradientBrush(ClientRectangle, Color.FromArgb(75,75,75), Color.LightGray, 45);

			Invalidate(NodeRegion);

		}
		#endregion
		#endregion


		#region Eventhandling  - Methods and handlers for Buttons
		//---------------------------------------

		public event EventHandler ButtonPressed
		{
			// Add and remove lock on the instance, so subscribing from several threads doesn't
			// lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {ce += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {ce -= value;} 

		}

		protected virtual void OnButtonPressed()
		{
			EventArgs e = new EventArgs();
			// In push mode each press toggles IsOn; otherwise it is set true, and nothing in this
			// class sets it false again outside push mode.
			if (_pushOnPushOff)
			{
			isOn = !isOn;
			}
			else
			{
				isOn = true;
			}

			if(ce != null)
			{
			ce(this,  e);
			}
		
		}		
		#endregion

		#region Location changed event

		private void ButtonField_LocationChanged(object sender, EventArgs e)
		{
			// Because the arrow points include ActualLocation, a move must rebuild them or the
			// arrow would be drawn at the old place.
			UpdateParams();
			Invalidate(NodeRegion);
		}

		#endregion

		#region Resize event

		private void ButtonField_Resize(object s, EventArgs e)
		{
			// Rebuilds geometry for the new size but does not request a repaint itself.
			UpdateParams();
		
			}

		#endregion

	}


}
