/*
 * Draws a 12-pixel check box centred in a grid cell and toggles it when the mouse button is
 * released over that box. UpdateParams works out the box rectangle, its two gradient brushes, the
 * hit-test region and the check-mark polygon from the current location. It runs again whenever the
 * location changes, so Paint and the mouse handlers share one geometry. Mouse moves set a hover
 * flag that picks the brighter brush, and both the Checked setter and a click raise CheckedChanged
 * before repainting. Disabled fields draw hatched and grey, and display-only fields draw normally
 * but ignore hover and clicks.
 */
namespace WeldeLin.CustomGrid

{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;	

	public class CheckBoxField : Field
	{
		/// <summary>
		/// Set while the pointer is over the box and cleared on leave; it makes Paint fill the
		/// outer square with lgb2 instead of lgb.
		/// </summary>
		private bool hover2 = false;
		private bool click2 = false;
		/// <summary>
		/// Both brushes are built over the same 12x12 box rectangle in UpdateParams, so their
		/// gradients line up with the squares Paint fills.
		/// </summary>
		private LinearGradientBrush lgb;
		private LinearGradientBrush lgb2;
		private Region clickregion;
		/// <summary>
		/// Six vertices of the check mark, in the same absolute coordinates as the box.
		/// </summary>
		private Point[] checkpoints;
		private bool check = false;
		private bool border = true;

		public CheckBoxField(Field owner, int width, string text) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckBoxField_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CheckBoxField_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckBoxField_MouseMove);
			this.LocationChanged += new EventHandler(CheckBoxField_LocationChanged);
			this.MouseLeave += new EventHandler(CheckBoxField_MouseLeave);
				
			// Paint and the mouse handlers read lgb, clickregion and checkpoints without null
			// checks, so they must exist before the first paint or mouse move.
			UpdateParams();
		}

		public CheckBoxField(Field owner, int width, string text, bool border) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.border = border;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckBoxField_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CheckBoxField_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckBoxField_MouseMove);
			this.LocationChanged += new EventHandler(CheckBoxField_LocationChanged);
			this.MouseLeave += new EventHandler(CheckBoxField_MouseLeave);
			UpdateParams();
		}

		public override void Paint (System.Windows.Forms.PaintEventArgs e)
		{
			// Smoothing is off so the 1-pixel box edges stay sharp; it is set to AntiAlias at the
			// end, whatever mode the Graphics had on entry.
			e.Graphics.SmoothingMode = SmoothingMode.None;
			if (_enabled)
			{
			
				// Example: location (0,0) and size 40x20 put the outer box at (14,4), sized 12x12,
				// which is the rectangle UpdateParams used for the brushes.
				if (hover2 & !_displayOnly)
					e.Graphics.FillRectangle(lgb2, actuallocation.X + (this.size.Width / 2) - 6, actuallocation.Y + (this.size.Height / 2) - 6, 12, 12);
				else
					e.Graphics.FillRectangle(lgb, actuallocation.X + (this.size.Width / 2) - 6, actuallocation.Y + (this.size.Height / 2) - 6, 12, 12);

				// The 7x7 inner square, at (17,7) in that example, always uses lgb, so on hover it
				// stays the plain gradient inside the brighter frame.
				e.Graphics.FillRectangle(lgb, actuallocation.X + (this.size.Width / 2) - 3, actuallocation.Y + (this.size.Height / 2) - 3, 7, 7);
				e.Graphics.DrawRectangle(System.Drawing.Pens.DimGray, actuallocation.X + (this.size.Width / 2) - 6, actuallocation.Y + (this.size.Height / 2) - 6, 12, 12);
	
				if (check)
					e.Graphics.FillPolygon(System.Drawing.Brushes.Red, this.checkpoints);
			}
			else
			{
				// Disabled: a hatched background over the whole client area and a grey box, with
				// the check in dark grey; hover is not shown.
				e.Graphics.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gainsboro, Color.White), this.ClientRectangle);
				e.Graphics.FillRectangle(Brushes.LightGray, actuallocation.X + (this.size.Width / 2) - 6, actuallocation.Y + (this.size.Height / 2) - 6, 12, 12);
				e.Graphics.DrawRectangle(Pens.DarkGray, actuallocation.X + (this.size.Width / 2) - 6, actuallocation.Y + (this.size.Height / 2) - 6, 12, 12);
				
				if (check)
					e.Graphics.FillPolygon(System.Drawing.Brushes.DarkGray, this.checkpoints);
			}

			// The border is drawn last so it lies over the hatch.
			if (border)
				e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlDark)), this.ClientRectangle);
	
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
		}

		/// <summary>
		/// A press does nothing; the toggle happens on release in CheckBoxField_MouseUp.
		/// </summary>
		private void CheckBoxField_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void UpdateParams()
		{

			System.Drawing.Rectangle r = new Rectangle(actuallocation.X + (this.size.Width / 2) - 6, actuallocation.Y + (size.Height / 2) - 6, 12, 12);
			this.lgb = new LinearGradientBrush(r, Color.LightGray, Color.AliceBlue, 45.0f);
			this.lgb2 = new LinearGradientBrush(r, Color.White, Color.CornflowerBlue, 90.0f);
			this.clickregion = new Region(r);
			this.checkpoints = new Point[6];
			// Traced for r at (14,4): (17,8), (19,11), (29,1), (29,4), (19,14), (17,11), a tick
			// whose long stroke runs past the right and top edges of the box.
			checkpoints[0] = new Point(r.X + 3, r.Y + 4);
			checkpoints[1] = new Point(r.X + 5, r.Y + 7);
			checkpoints[2] = new Point(r.X + 15, r.Y - 3);
			checkpoints[3] = new Point(r.X + 15, r.Y);
			checkpoints[4] = new Point(r.X + 5, r.Y + 10);
			checkpoints[5] = new Point(r.X + 3, r.Y + 7);
		}

		private void CheckBoxField_LocationChanged(object sender, EventArgs e)
		{
			UpdateParams();	
		}

		private void CheckBoxField_MouseMove (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Disabled or display-only fields never change hover state, so Paint keeps the plain
			// brush.
			if (!this._enabled | _displayOnly)
				return;
			if (this.clickregion.IsVisible(new Point(e.X, e.Y)))
			{
				// Invalidate runs only when the flag flips, so moving inside or outside the box
				// does not repaint on every event.
				if (!hover2)
				{
					hover2 = true;
					Invalidate();
				}
			}
			else
			{
				if (hover2)
				{
					hover2 = false;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the CheckBoxField is checked or not.
		/// </summary>
		public bool Checked
		{
			get {return check;}
			set 
			{
				// Assigning the current value does nothing and raises no event; on a change the
				// event fires before the repaint is requested.
				if (check != value)
				{
					this.check = value;
					OnCheckedChanged();
					Invalidate();
				}
			}
		}

		private void CheckBoxField_MouseUp (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!this._enabled | _displayOnly)
				return;
			// Only a release inside the box toggles, and the new value always differs from the old
			// one, so every such click raises CheckedChanged.
			if (this.clickregion.IsVisible(new Point(e.X, e.Y)))
			{
				if (!check) 
				{
					this.check = true;
					OnCheckedChanged();
					Invalidate();
					return;
				}

				check = false;
				OnCheckedChanged();
				Invalidate();
			}
		}

		/// <summary>
		/// Backing delegate for CheckedChanged; the public event only forwards add and remove to
		/// it.
		/// </summary>
		private event EventHandler cf;
		public event EventHandler CheckedChanged
		{
			add 	{this.cf += value;}
			remove 	{this.cf -= value;}
		}

		protected virtual void OnCheckedChanged() 
		{
			EventArgs e = new EventArgs();
			// The delegate is null when nobody has subscribed.
			if (cf != null)
				cf(this, e);
		}

		private void CheckBoxField_MouseLeave(object sender, EventArgs e)
		{
			// Cleared without checking the old state, so every leave repaints.
			this.hover2 = false;
			this.Invalidate();
		}
	}
}
