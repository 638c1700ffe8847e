/*
 * Draws a number in a grid cell next to a round spin button and lets the user change it by holding
 * the button or by typing in an inline editor. Pressing inside the button's ellipse starts a
 * timer. Each tick steps the value up or down, depending on whether the pointer is above or below
 * the field's vertical middle. Dragging further from that middle shortens the interval and
 * enlarges the step. A click outside the button's 20x20 square raises EditAreaClicked, and with
 * AutoStartEdit set this first opens a NumericTextBox over the text area on the parent control.
 * Every change goes through the Value setter, which clamps to the range, rounds to Decimals and
 * raises ValueChanged only on a real change. UpdateParams rebuilds the arrow polygon and hit
 * regions whenever the field moves or resizes, so Paint and MouseDown both rely on it having run.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Grid field showing a number with a spin button and an inline editor.
	/// </summary>
	public class NumericControlField : Field, IEditField
	{
		#region Members
		
        /// <summary>
        /// Inline editor created by StartEdit and added to the parent control's Controls; null
        /// until the first edit starts.
        /// </summary>
        private NumericTextBox numericbox;

        /// <summary>
        /// Centres the value text both ways inside the text rectangle; its alignment is set in each
        /// constructor.
        /// </summary>
        private StringFormat sf = new StringFormat();
        protected bool _autoStartEdit = true;

        /// <summary>
        /// Backing delegates for the explicit ValueChanged and EditAreaClicked accessors.
        /// </summary>
        private EventHandler ValueChangedEvent;
        private EventHandler EditAreaClickedEvent;

        /// <summary>
        /// The ten vertices of the double-headed arrow drawn on the button, rebuilt by SetArrowDir
        /// from the current location.
        /// </summary>
        private PointF[] points;

        private float xblock;
        private float yblock;

        /// <summary>
        /// Ellipse path matching the drawn button; reg is built from it and decides whether a press
        /// starts spinning.
        /// </summary>
        private GraphicsPath gp;
        private Region reg;

        private bool border=true;
        /// <summary>
        /// Set from a MouseDown inside the ellipse until the next MouseUp; MouseMove only retunes
        /// the timer while it is set, and Paint draws the pressed look from it.
        /// </summary>
        private bool buttondown;
        private Point hitpoint;
        /// <summary>
        /// Signed pointer offsets from the field's centre in pixels; a positive ydist means above
        /// the middle and makes ticks increase the value.
        /// </summary>
        int xdist;
        int ydist;

        /// <summary>
        /// With the first constructor, the range is therefore 0 to 10000.
        /// </summary>
        private double maxval = 10000;

        //timer controlled buttons
        private LinearGradientBrush lgb1;
        private LinearGradientBrush lgb2;
        /// <summary>
        /// Each tick calls TimerEventProcessor2; it starts at 100 ms and MouseMove shortens it
        /// while the button is held.
        /// </summary>
        private System.Windows.Forms.Timer myTimer;
        /// <summary>
        /// Multiplier applied to the larger tick steps; the Speed setter keeps it within 1 to 10.
        /// </summary>
        private int speed = 1;

        private double minval;
        private double increment = 1;
        /// <summary>
        /// Number of fractional digits the Value setter rounds to; Increment derives it.
        /// </summary>
        private int decimals = 2;
        private double val;
        /// <summary>
        /// 20x20 square around the button that separates button presses from edit-area clicks.
        /// </summary>
        private Region clickregion;

        public SolidBrush buttoncolor = new SolidBrush(Color.LightSteelBlue);
        public SolidBrush selectcolor = new SolidBrush(Color.Yellow);
        #endregion
        #region Constructors
        /// <summary>
        /// Builds the field at (0,0) with the given width and the owner's height, leaving the range
        /// at its defaults.
        /// </summary>
        public NumericControlField(Field owner, int width, double val, bool readOnly)
			: base(owner, new Point(0, 0), new Size(width, owner.Size.Height))
		{
            this.val = val;
            // A read-only field still paints but ignores presses in MouseDown and refuses
            // StartEdit.
            _displayOnly = readOnly;
            this.LocationChanged += new EventHandler(NumericField_LocationChanged);
            this.Resize += new EventHandler(NumericField_Resize);
            this.MouseEnter += new EventHandler(NumericControlField_MouseEnter);
            this.MouseLeave += new EventHandler(NumericControlField_MouseLeave);
            this.MouseDown += new MouseEventHandler(NumericControlField_MouseDown);
            this.MouseUp += new MouseEventHandler(NumericControlField_MouseUp);
            this.MouseMove += new MouseEventHandler(NumericControlField_MouseMove);

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            //timer for button
            myTimer = new System.Windows.Forms.Timer();

            // Adds the event and the event handler for the method that will 
            // process the timer event to the timer. 

            myTimer.Tick += new EventHandler(TimerEventProcessor2);

            myTimer.Interval = 100;

            // UpdateParams writes into points and gp, so both must exist before it is called.
            points = new PointF[10];
            gp = new GraphicsPath();
            UpdateParams();

	    }
        /// <summary>
        /// Same setup with an explicit range; val is stored as given and is not clamped to min or
        /// max here.
        /// </summary>
        public NumericControlField(Field owner, int width, double val, bool readOnly, double min, double max)
            : base(owner, new Point(0, 0), new Size(width, owner.Size.Height))
        {
            this.minval = min;
            this.maxval = max;
            this.val = val;
            _displayOnly = readOnly;
            this.LocationChanged += new EventHandler(NumericField_LocationChanged);
            this.Resize += new EventHandler(NumericField_Resize);
            this.MouseEnter += new EventHandler(NumericControlField_MouseEnter);
            this.MouseLeave += new EventHandler(NumericControlField_MouseLeave);
            this.MouseDown += new MouseEventHandler(NumericControlField_MouseDown);
            this.MouseUp += new MouseEventHandler(NumericControlField_MouseUp);
            this.MouseMove += new MouseEventHandler(NumericControlField_MouseMove);

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            //timer for button
            myTimer = new System.Windows.Forms.Timer();

            // Adds the event and the event handler for the method that will 
            // process the timer event to the timer. 

            myTimer.Tick += new EventHandler(TimerEventProcessor2);

            myTimer.Interval = 100;



            points = new PointF[10];
            gp = new GraphicsPath();
            UpdateParams();

        }
		#endregion

		/// <summary>
		/// Enabled fields get background, border, centred value text, the 18 px button with hover
		/// or pressed highlight, and the arrow; disabled fields get a hatched fill and a grey
		/// button with no arrow.
		/// </summary>
		public override void Paint(PaintEventArgs e)
		{
			if (_enabled)
			{
				e.Graphics.FillRectangle(new SolidBrush(BackColor), ActualLocation.X, ActualLocation.Y, Size.Width, Size.Height);			
				if (border)
					e.Graphics.DrawRectangle(new Pen(Color.FromKnownColor(KnownColor.ControlDark)), ActualLocation.X, ActualLocation.Y, Size.Width, Size.Height);

                // The text rectangle starts 21 px in and is 22 px narrower so it clears the button
                // column.
                e.Graphics.DrawString(val.ToString(), this.ParentField.ParentControl.Font, Brushes.Black, new Rectangle(ActualLocation.X + 21, ActualLocation.Y, size.Width - 22, size.Height), sf);
					
				e.Graphics.FillEllipse(buttoncolor, ActualLocation.X + 2, ActualLocation.Y + size.Height / 2 - 9, 18, 18);
				e.Graphics.DrawEllipse(Pens.DimGray, ActualLocation.X + 2, ActualLocation.Y + size.Height / 2 - 9, 18, 18);
				if (hover & !_displayOnly)
				{
					e.Graphics.FillEllipse(Brushes.AliceBlue, ActualLocation.X + 3, ActualLocation.Y + size.Height / 2 - 8, 16, 16);
					e.Graphics.DrawEllipse(Pens.LightBlue, ActualLocation.X + 3, ActualLocation.Y + size.Height / 2 - 8, 16, 16);
				}
                if (buttondown&!_displayOnly)
                {
                    e.Graphics.FillEllipse(Brushes.AliceBlue, ActualLocation.X + 3, ActualLocation.Y + size.Height / 2 - 8, 16, 16);
                    e.Graphics.DrawEllipse(Pens.LightBlue, ActualLocation.X + 3, ActualLocation.Y + size.Height / 2 - 8, 16, 16);
                    // The pressed arrow is filled light and the idle arrow light grey; both get
                    // the black outline below.
                    e.Graphics.FillPolygon(Brushes.AliceBlue, points, FillMode.Winding);

                }
                else
                {
                    e.Graphics.FillPolygon(Brushes.LightGray, points, FillMode.Winding);
                }

                e.Graphics.DrawPolygon(Pens.Black, points);

			}
			else
			{
				e.Graphics.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gainsboro, Color.White), ClientRectangle);
				if (border)
					e.Graphics.DrawRectangle(new Pen(Color.FromKnownColor(KnownColor.ControlDark)), ActualLocation.X, ActualLocation.Y, Size.Width, Size.Height);

				e.Graphics.DrawString(val.ToString(), this.ParentField.ParentControl.Font, Brushes.Black, new Rectangle(ActualLocation.X + 21, ActualLocation.Y, size.Width - 22, size.Height), sf);

				e.Graphics.FillEllipse(Brushes.LightGray, ActualLocation.X + 2, ActualLocation.Y + size.Height / 2 - 9, 18, 18);
				e.Graphics.DrawEllipse(Pens.DimGray, ActualLocation.X + 2, ActualLocation.Y + size.Height / 2 - 9, 18, 18);
			}
		}
		
		/// <summary>
		/// Enter copies the editor's value through the Value setter, so clamping, rounding and
		/// ValueChanged all apply to typed input.
		/// </summary>
		private void t_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
                this.Value = ((NumericTextBox)sender).Value;
				((NumericTextBox)sender).Dispose();
			}
		}

		/// <summary>
		/// Keeps the editor 22 px in and vertically centred, 1 px high, then rebuilds the button
		/// geometry for the new position.
		/// </summary>
		private void NumericField_LocationChanged(object sender, EventArgs e)
		{
			if (numericbox != null)
				numericbox.Location = new Point(ActualLocation.X + 22, ActualLocation.Y + size.Height / 2 - (int)(Math.Round(numericbox.Height / 2.0, 0)) - 1);
			
			UpdateParams();
		}
		
        /// <summary>
        /// Does nothing on a disabled or read-only field and closes any open editor first, so the
        /// parent hosts at most one.
        /// </summary>
        public void StartEdit()
		{
			if (!_enabled || _displayOnly) return;
			FinishEdit();

			// Create NumericTextBox
            numericbox = new NumericTextBox();
			numericbox.Text = val.ToString();
			numericbox.Font = this.ParentField.ParentControl.Font;
			numericbox.BorderStyle = BorderStyle.None;
			numericbox.TextAlign = HorizontalAlignment.Center;
			numericbox.ForeColor = Color.Blue;
            numericbox.Minimum = this.minval;
            numericbox.Maximum = this.maxval;
			numericbox.AutoSize = true;
			// Leaves 24 px on the left for the button column.
			numericbox.Size = new Size(this.Size.Width - 24, numericbox.Height);
			numericbox.Location = new Point(ActualLocation.X + 22, ActualLocation.Y + size.Height / 2 - (int)(Math.Round(numericbox.Height / 2.0, 0)) - 1);
			numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
            numericbox.Decimals = 2;
			this.ParentField.ParentControl.Controls.Add(numericbox);
			numericbox.Show();
			numericbox.Focus();
			// Puts the caret after the last character with nothing selected.
			numericbox.Select(numericbox.Text.Length, 0);
		}
		
        /// <summary>
        /// Removes and disposes the editor only while the parent control still hosts it; otherwise
        /// nothing happens.
        /// </summary>
        public void FinishEdit()
		{
			if (numericbox != null && this.ParentField.ParentControl.Controls.Contains(numericbox))
			{
				this.ParentField.ParentControl.Controls.Remove(numericbox);
				numericbox.Dispose();
			}
		}

        #region Properties
        public bool AutoStartEdit
        {
            get
            {
                return _autoStartEdit;
            }
            set
            {
                _autoStartEdit = value;
            }
        }
        private void NumericField_Resize(object sender, EventArgs e)
        {
            if (numericbox != null)
                numericbox.Size = new Size(this.Size.Width - 24, this.Size.Height - 4);
            UpdateParams();
        }
        public event EventHandler ValueChanged
        {
            add
            {
                ValueChangedEvent += value;
            }
            remove
            {
                ValueChangedEvent -= value;
            }
        }
        /// <summary>
        /// Raised only from the Value setter, and only after rounding produces a value different
        /// from the old one.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            EventArgs e = new EventArgs();
            if (ValueChangedEvent != null)
                ValueChangedEvent(this, e);
        }
        public event EventHandler EditAreaClicked
        {
            add
            {
                EditAreaClickedEvent += value;
            }
            remove
            {
                EditAreaClickedEvent -= value;
            }
        }
        /// <summary>
        /// Opens the editor before notifying subscribers, so handlers already see the edit in
        /// progress.
        /// </summary>
        protected virtual void OnEditAreaClicked()
        {
            EventArgs e = new EventArgs();
            if (_autoStartEdit)
            {
                StartEdit();
            }

            if (EditAreaClickedEvent != null)
                EditAreaClickedEvent(this, e);
        }
        public double Minimum
        {
            get { return minval; }
            set
            {
                minval = value;
                // Raising the minimum above the current value moves the value up through the
                // setter; for example, val 3 and Minimum 5 give Value 5 and a ValueChanged.
                if (value > val)
                    Value = minval;
            }
        }
        public double Maximum
        {
            get { return maxval; }
            set
            {
                maxval = value;
                // Lowering the maximum below the current value pulls the value down the same way.
                if (value < val)
                    Value = maxval;
            }
        }
        /// <summary>
        /// Out-of-range input is clamped: 0 becomes 1 and 15 becomes 10.
        /// </summary>
        public int Speed
        {
            get { return speed; }
            set 
            {
                if (value < 1)
                    value = 1;
                if (value > 10)
                    value = 10;
                speed = value; 
            }
        }
        public double Increment
        {
            get { return increment; }
            set
            {
                increment = value;
                // Decimals come from the increment's text form: 0.25 gives 2 and 5 gives 0. The
                // text is written in the invariant culture, so the split on '.' holds everywhere.
                string[] temp = value.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
                if (temp.Length == 2)
                    this.decimals = temp[1].Length;
                else
                    this.decimals = 0;

                // Repaints but does not re-round the current value to the new number of decimals.
                this.Invalidate(this.ClientRectangle);
            }
        }
        public int Decimals
        {
            get { return decimals; }
            // Set directly, without repainting or re-rounding the stored value.
            set { this.decimals = value; }
        }
        
        public double Value
        {
            get { return this.val; }
            set
            {
                double oldval = this.val;

                // Clamps before rounding; with range 0 to 10 and 2 decimals, 12.345 becomes 10 and
                // 3.14159 becomes 3.14, and Math.Round breaks midpoint ties toward even.
                if (value <= minval)
                    value = minval;
                if (value >= maxval)
                    value = maxval;

                this.val = Math.Round(value, decimals);

                // Assigning the current value, or one that clamps or rounds to it, raises no event
                // and no repaint.
                if (this.val != oldval)
                {
                    OnValueChanged();
                    this.Invalidate(this.ClientRectangle);
                }
                
            }
        }

        public Color SetButtonColor
        {
            get { return buttoncolor.Color; }
            set
            {
                // The colour is also read by UpdateParams and MouseUp when they rebuild the
                // gradient brushes.
                buttoncolor.Color = value; this.Invalidate();
            }
        }
        public Color SetSelectColor
        {
            get { return selectcolor.Color; }
            set { selectcolor.Color = value; this.Invalidate(); }
        }
        #endregion
        /// <summary>
        /// The arrow is centred at x_start + 10, which is X + 11, the same centre as the ellipse
        /// drawn at X + 2 with width 18. An up head spans y + 4 to y + 8, a shaft 4 px wide spans y
        /// + 8 to y + 12, and a down head ends at y + 16.
        /// </summary>
        private void SetArrowDir()
        {
            int x_start = ActualLocation.X + 1;
            int y_start = ActualLocation.Y + (size.Height / 2 - 9);

            points[0] = new PointF(x_start + 10, y_start + 4);
            points[1] = new PointF(x_start + 14, y_start + 8);
            points[2] = new PointF(x_start + 12, y_start + 8);
            points[3] = new PointF(x_start + 12, y_start + 12);
            points[4] = new PointF(x_start + 14, y_start + 12);
            points[5] = new PointF(x_start + 10, y_start + 16);
            points[6] = new PointF(x_start + 6, y_start + 12);
            points[7] = new PointF(x_start + 8, y_start + 12);
            points[8] = new PointF(x_start + 8, y_start + 8);
            points[9] = new PointF(x_start + 6, y_start + 8);
        }

        /// <summary>
        /// Horizontal counterpart of the tick handler, driven by xdist with speed reset to 1. Steps
        /// grow with distance from 5 to 200 increments, and beyond 200 px each tick multiplies the
        /// value by 1.08 (at least one increment). Distances of exactly 20, 40, 60, 80, 100 or 150
        /// fall through to a single increment.
        /// </summary>
        private void TimerEventProcessor1(Object myObject,
                                            EventArgs myEventArgs)
        {
            speed = 1;  
            int dif = Math.Abs(this.xdist);
            if (this.xdist > 0)
            {
                if (dif > 20 && dif < 40)
                    Value += 5*this.speed*increment;
                else
                    if (dif > 40 && dif < 60)
                        Value += 10 * this.speed*increment;
                    else
                        if (dif > 60 && dif < 80)
                            Value += 20 * this.speed*increment;
                        else
                            if (dif > 80 && dif < 100)
                                Value += 50 * this.speed*increment;
                            else
                                if (dif > 100 && dif < 150)
                                    Value += 100 * this.speed*increment;
                                else 
                                    if (dif > 150 && dif < 200)
                                        Value += 200 * this.speed*increment;
                                    else
                                        if (dif > 200)
                                            Value = Math.Max(Value * 1.08, Value + increment);
                                        else
                                            Value += increment;

             }
            if (this.xdist < 0)
            {
                if (dif > 20 && dif < 40)
                    Value -= 5*this.speed*increment;
                else
                    if (dif > 40 && dif < 60)
                        Value -= 10*this.speed*increment;
                    else
                        if (dif > 60 && dif < 80)
                            Value -= 20 * this.speed*increment;
                        else
                            if (dif > 80 && dif < 100)
                                Value -= 50 * this.speed*increment;
                            else
                                if (dif > 100 && dif < 150)
                                    Value -= 100 * this.speed*increment;
                                else 
                                    if (dif > 150 && dif < 200)
                                        Value -= 200 * this.speed*increment;
                                    else
                                        if (dif > 200)
                                            Value = Math.Min(Value / 1.08, Value - increment);
                                        else
                                            Value -= increment;
            }
            if (this.Value < minval)
                Value = minval;
            if (this.Value > maxval)
                Value = maxval;
 
        }
        /// <summary>
        /// Steps the value once per tick by a multiple of increment chosen from |ydist|. For
        /// example, ydist 25 with speed 1 and increment 0.5 adds 4 × 1 × 0.5 = 2 per tick. Because
        /// the bounds are strict, distances of exactly 10, 20, 30, 40 or 60 fall through to one
        /// plain increment.
        /// </summary>
        private void TimerEventProcessor2(Object myObject,
                                            EventArgs myEventArgs)
        {
            
            int dif = Math.Abs(this.ydist);
            if (this.ydist > 0)
            {
                if (dif > 10 && dif < 20)
                    Value += 2 * this.speed * increment;
                else
                    if (dif > 20 && dif < 30)
                        Value += 4 * this.speed * increment;
                    else
                        if (dif > 30 && dif < 40)
                            Value += 8 * this.speed * increment;
                        else
                            if (dif > 40 && dif < 60)
                                Value += 14 * this.speed * increment;
                            else
                                if (dif > 60)
                                    Value += 20 * this.speed * increment;
                                else
                                    Value += increment;

            }
            // Same tiers mirrored when the pointer is below the middle, so the value decreases.
            if (this.ydist < 0)
            {
                if (dif > 10 && dif < 20)
                    Value -= 2 * this.speed * increment;
                else
                    if (dif > 20 && dif < 30)
                        Value -= 4 * this.speed * increment;
                    else
                        if (dif > 30 && dif < 40)
                            Value -= 8 * this.speed * increment;
                        else
                            if (dif > 40 && dif < 60)
                                Value -= 14 * this.speed * increment;
                            else
                                if (dif > 60)
                                    Value -= 20 * this.speed * increment;
                                else
                                    Value -= increment;
            }
            if (this.Value < minval)
                Value = minval;
            if (this.Value > maxval)
                Value = maxval;

        }

        /// <summary>
        /// Rebuilds the arrow, the 20x20 click square centred 10 px above the vertical middle, and
        /// the ellipse at X + 2 matching the painted button, then resets the gradient brushes to
        /// the button colour and repaints.
        /// </summary>
        private void UpdateParams()
        {
            int ownerX = this.ActualLocation.X;
            int ownerY = this.ActualLocation.Y;

            SetArrowDir();
            xblock = 2;
            yblock = 2;
 
            clickregion = new Region(new Rectangle(ownerX, ownerY + size.Height / 2 - 10, 20, 20));
            this.gp.Reset();
            this.gp.AddEllipse(ownerX + 2, ownerY + size.Height / 2 - 9, 18, 18);
            reg = new Region(gp);

            lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 90);
            lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 0f);
            this.Invalidate();
        }
        #region Event Handlers
        private void NumericControlField_MouseEnter(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void NumericControlField_MouseLeave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Presses on a disabled or read-only field are ignored entirely.
        /// </summary>
        private void NumericControlField_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_enabled || _displayOnly) return;
            // clickregion is the 20x20 square around the button. Clicks outside it count as
            // edit-area clicks, and only clicks inside the ellipse reg start spinning.
            if (clickregion.IsVisible(e.X, e.Y))
            {
                if(reg.IsVisible(e.X, e.Y))
                {
                    this.buttondown = true;
                    // Pressing in the lower half sets ydist to -1 (count down) and the upper half
                    // sets it to 1 (count up); at that distance each tick moves by one increment
                    // until MouseMove changes ydist.
                    if (e.Y - ActualLocation.Y > size.Height / 2)
                        ydist = -1;
                    else
                        ydist = 1;

                    // While the button is held, the gradient brushes use the select colour;
                    // MouseUp restores the button colour.
                    lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock, 2 * yblock, 6 * xblock, 6 * yblock), selectcolor.Color, Color.White, 90);
                    lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock, 2 * yblock, 6 * xblock, 6 * yblock), selectcolor.Color, Color.White, 0f);
                    this.Invalidate();


                    this.hitpoint = new Point(e.X, e.Y);
                    myTimer.Start();


                }
            }
            else
            {
                // Anything outside the button square counts as an edit-area click.
                OnEditAreaClicked();
            }
        }
        /// <summary>
        /// Any mouse release stops the spin and restores the idle look, wherever the pointer is.
        /// </summary>
        private void NumericControlField_MouseUp(object sender, MouseEventArgs e)
        {
            myTimer.Stop();
            buttondown = false;
            lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 90);
            lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 0f);
            this.Invalidate();
        }
        /// <summary>
        /// ydist is half the height minus the pointer's local y. For example, with height 20 and
        /// the pointer dragged to local y 35, ydist is 10 - 35 = -25, which gives a 25 ms interval
        /// and a downward step of 4 × speed × increment. xdist is positive right of the centre.
        /// </summary>
        private void NumericControlField_MouseMove(object sender, MouseEventArgs e)
        {
            if (buttondown)            
            {
                this.xdist = -(Size.Width / 2 - (e.X - ActualLocation.X));
                this.ydist = Size.Height / 2 - (e.Y - ActualLocation.Y);
                int dif = Math.Abs(this.ydist);
                   
                    // Further from the middle means faster ticks, from 50 ms down to 1 ms; under
                    // 10 px, or exactly on a bound, the interval returns to 100 ms.
                    if (dif > 10 && dif < 20)
                        myTimer.Interval= 50;
                    else
                        if (dif > 20 && dif < 30)
                            myTimer.Interval = 25;
                        else
                            if (dif > 30 && dif < 40)
                                myTimer.Interval = 10;
                            else
                                if (dif > 40 && dif < 50)
                                    myTimer.Interval = 5;
                                else
                                    if (dif > 50 && dif < 60)
                                        myTimer.Interval = 2;
                                    else
                                        if (dif > 60)
                                            myTimer.Interval = 1;
                                        else
                                            myTimer.Interval = 100;            
            }
        }
        #endregion
    }
}
