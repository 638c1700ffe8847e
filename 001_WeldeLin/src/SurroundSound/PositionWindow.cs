/*
 * A tool window for editing the room width and length of a Surround control and the positions of
 * its listener head and up to six sound sources. Each box pair maps by index to one entry of the
 * control's SourceList. Lengths are shown in feet or meters, and positions in Cartesian or polar
 * form. Edits are written straight back to the Surround, which then recomputes gain, raises its
 * position-change notification and repaints. Refills done by code are wrapped in
 * UnregisterEvents/RegisterEvents so they don't echo back as edits, and the window disposes itself
 * when the Surround is disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.SurroundSound
{
	public class PositionWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// label1 and label2 head the source columns, label10 and label9 head the head columns, and
		/// label7 and label8 name the width and length boxes; the unit and coordinate handlers
		/// rewrite their text.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;

		/// <summary>
		/// The Surround whose sources, head, room size, units and coordinate mode this window reads
		/// and writes. Every handler dereferences it, so it must be set before any control event
		/// fires.
		/// </summary>
		private Surround surroundcontrol;
		public Surround SurroundControl{
			get{return surroundcontrol;}
			set{surroundcontrol = value;}
		}

		/// <summary>
		/// xsN and ysN belong to entry N-1 of SourceList: in Cartesian mode they hold x and y, in
		/// polar mode radius and angle in degrees. They start disabled and are turned on per
		/// existing source by SetCurrentValues or EnableCoor.
		/// </summary>
		private System.Windows.Forms.NumericUpDown xs1;
		private System.Windows.Forms.NumericUpDown xs2;
		private System.Windows.Forms.NumericUpDown xs3;
		private System.Windows.Forms.NumericUpDown xs4;
		private System.Windows.Forms.NumericUpDown xs5;
		private System.Windows.Forms.NumericUpDown xs6;
		private System.Windows.Forms.NumericUpDown ys6;
		private System.Windows.Forms.NumericUpDown ys5;
		private System.Windows.Forms.NumericUpDown ys4;
		private System.Windows.Forms.NumericUpDown ys3;
		private System.Windows.Forms.NumericUpDown ys2;
		private System.Windows.Forms.NumericUpDown ys1;
		/// <summary>
		/// Index 0 means feet and index 1 means meters, as the constructor and the units handler
		/// map them.
		/// </summary>
		private System.Windows.Forms.ComboBox units;
		/// <summary>
		/// Index 0 is Cartesian and index 1 is polar; the handler copies the index into mode.
		/// </summary>
		private System.Windows.Forms.ComboBox coordinates;
		private System.Windows.Forms.NumericUpDown length;
		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.Button resize;
		/// <summary>
		/// xhead and yhead hold the head position in the same two forms as the source boxes.
		/// </summary>
		private System.Windows.Forms.NumericUpDown yhead;
		private System.Windows.Forms.NumericUpDown xhead;

		/// <summary>
		/// The current coordinate system, 0 for Cartesian or 1 for polar. Only
		/// coordinates_SelectedIndexChanged sets it, and the position handlers branch on it.
		/// </summary>
		private int mode;

		/// <summary>
		/// True until the first units change. That first change is raised by the constructor and
		/// only sets labels, because values loaded from the Surround are already in its units.
		/// </summary>
		private bool firsttime = true;
		private System.Windows.Forms.Button button1;

		/// Required designer variable.
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;

		/// <summary>
		/// The order of these steps matters: the surround is stored, then the coordinate mode is
		/// picked, then the room size, then the units, then the boxes are filled. Each selection
		/// raises a handler that depends on the steps before it.
		/// </summary>
		public PositionWindow(Surround s)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.SurroundControl = s;
			// This raises coordinates_SelectedIndexChanged, which sets mode and loads the position
			// boxes from s, so SurroundControl must already be assigned. s.CoorMode is expected to
			// be 0 or 1. units has no selection yet, so that handler writes meter labels; the
			// first-time branch of the units handler corrects them below.
			coordinates.SelectedIndex = s.CoorMode;
			// width and length accept 1 to 100 (the designer minimum and the default maximum),
			// widened where the room is larger, as it is after a change to feet.
			width.Value = this.Fit(width, (decimal) s.RoomDim.Width);
			length.Value = this.Fit(length, (decimal) s.RoomDim.Length);
			
			// units starts with no selection, so either assignment raises
			// units_SelectedIndexChanged while firsttime is still true.
			if(s.RoomDim.RoomUnits == Units.Feet){
				units.SelectedIndex = 0;
			}else{
				units.SelectedIndex = 1;
			}
			// Ties this window's lifetime to s through s_Disposed.
			s.Disposed += new EventHandler(s_Disposed);
			// Enables the box pair of each existing source and fills the boxes; pairs for missing
			// sources stay disabled as the designer left them.
			SetCurrentValues(s);
		}

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call; base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PositionWindow));
			this.xs1 = new System.Windows.Forms.NumericUpDown();
			this.xs2 = new System.Windows.Forms.NumericUpDown();
			this.xs3 = new System.Windows.Forms.NumericUpDown();
			this.xs4 = new System.Windows.Forms.NumericUpDown();
			this.xs5 = new System.Windows.Forms.NumericUpDown();
			this.xs6 = new System.Windows.Forms.NumericUpDown();
			this.ys6 = new System.Windows.Forms.NumericUpDown();
			this.ys5 = new System.Windows.Forms.NumericUpDown();
			this.ys4 = new System.Windows.Forms.NumericUpDown();
			this.ys3 = new System.Windows.Forms.NumericUpDown();
			this.ys2 = new System.Windows.Forms.NumericUpDown();
			this.ys1 = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.units = new System.Windows.Forms.ComboBox();
			this.coordinates = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.length = new System.Windows.Forms.NumericUpDown();
			this.width = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.resize = new System.Windows.Forms.Button();
			this.yhead = new System.Windows.Forms.NumericUpDown();
			this.xhead = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.xs1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xs2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xs3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xs4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xs5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xs6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ys6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ys5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ys4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ys3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ys2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ys1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.length)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yhead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xhead)).BeginInit();
			this.SuspendLayout();
			// 
			// xs1
			// 
			this.xs1.BackColor = System.Drawing.Color.White;
			this.xs1.DecimalPlaces = 2;
			this.xs1.Enabled = false;
			this.xs1.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.xs1.Location = new System.Drawing.Point(235, 76);
			this.xs1.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.xs1.Name = "xs1";
			this.xs1.Size = new System.Drawing.Size(64, 20);
			this.xs1.TabIndex = 0;
			this.xs1.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// xs2
			// 
			this.xs2.BackColor = System.Drawing.Color.White;
			this.xs2.DecimalPlaces = 2;
			this.xs2.Enabled = false;
			this.xs2.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.xs2.Location = new System.Drawing.Point(235, 106);
			this.xs2.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.xs2.Name = "xs2";
			this.xs2.Size = new System.Drawing.Size(64, 20);
			this.xs2.TabIndex = 1;
			this.xs2.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// xs3
			// 
			this.xs3.BackColor = System.Drawing.Color.White;
			this.xs3.DecimalPlaces = 2;
			this.xs3.Enabled = false;
			this.xs3.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.xs3.Location = new System.Drawing.Point(235, 136);
			this.xs3.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.xs3.Name = "xs3";
			this.xs3.Size = new System.Drawing.Size(64, 20);
			this.xs3.TabIndex = 2;
			this.xs3.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// xs4
			// 
			this.xs4.BackColor = System.Drawing.Color.White;
			this.xs4.DecimalPlaces = 2;
			this.xs4.Enabled = false;
			this.xs4.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.xs4.Location = new System.Drawing.Point(235, 166);
			this.xs4.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.xs4.Name = "xs4";
			this.xs4.Size = new System.Drawing.Size(64, 20);
			this.xs4.TabIndex = 3;
			this.xs4.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// xs5
			// 
			this.xs5.BackColor = System.Drawing.Color.White;
			this.xs5.DecimalPlaces = 2;
			this.xs5.Enabled = false;
			this.xs5.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.xs5.Location = new System.Drawing.Point(235, 196);
			this.xs5.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.xs5.Name = "xs5";
			this.xs5.Size = new System.Drawing.Size(64, 20);
			this.xs5.TabIndex = 4;
			this.xs5.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// xs6
			// 
			this.xs6.BackColor = System.Drawing.Color.White;
			this.xs6.DecimalPlaces = 2;
			this.xs6.Enabled = false;
			this.xs6.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.xs6.Location = new System.Drawing.Point(235, 226);
			this.xs6.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.xs6.Name = "xs6";
			this.xs6.Size = new System.Drawing.Size(64, 20);
			this.xs6.TabIndex = 5;
			this.xs6.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// ys6
			// 
			this.ys6.BackColor = System.Drawing.Color.White;
			this.ys6.DecimalPlaces = 2;
			this.ys6.Enabled = false;
			this.ys6.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.ys6.Location = new System.Drawing.Point(310, 226);
			this.ys6.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.ys6.Name = "ys6";
			this.ys6.Size = new System.Drawing.Size(64, 20);
			this.ys6.TabIndex = 11;
			this.ys6.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// ys5
			// 
			this.ys5.BackColor = System.Drawing.Color.White;
			this.ys5.DecimalPlaces = 2;
			this.ys5.Enabled = false;
			this.ys5.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.ys5.Location = new System.Drawing.Point(310, 196);
			this.ys5.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.ys5.Name = "ys5";
			this.ys5.Size = new System.Drawing.Size(64, 20);
			this.ys5.TabIndex = 10;
			this.ys5.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// ys4
			// 
			this.ys4.BackColor = System.Drawing.Color.White;
			this.ys4.DecimalPlaces = 2;
			this.ys4.Enabled = false;
			this.ys4.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.ys4.Location = new System.Drawing.Point(310, 166);
			this.ys4.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.ys4.Name = "ys4";
			this.ys4.Size = new System.Drawing.Size(64, 20);
			this.ys4.TabIndex = 9;
			this.ys4.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// ys3
			// 
			this.ys3.BackColor = System.Drawing.Color.White;
			this.ys3.DecimalPlaces = 2;
			this.ys3.Enabled = false;
			this.ys3.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.ys3.Location = new System.Drawing.Point(310, 136);
			this.ys3.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.ys3.Name = "ys3";
			this.ys3.Size = new System.Drawing.Size(64, 20);
			this.ys3.TabIndex = 8;
			this.ys3.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// ys2
			// 
			this.ys2.BackColor = System.Drawing.Color.White;
			this.ys2.DecimalPlaces = 2;
			this.ys2.Enabled = false;
			this.ys2.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.ys2.Location = new System.Drawing.Point(310, 106);
			this.ys2.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.ys2.Name = "ys2";
			this.ys2.Size = new System.Drawing.Size(64, 20);
			this.ys2.TabIndex = 7;
			this.ys2.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// ys1
			// 
			this.ys1.BackColor = System.Drawing.Color.White;
			this.ys1.DecimalPlaces = 2;
			this.ys1.Enabled = false;
			this.ys1.Increment = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  131072});
			this.ys1.Location = new System.Drawing.Point(310, 76);
			this.ys1.Minimum = new System.Decimal(new int[] {
																100,
																0,
																0,
																-2147483648});
			this.ys1.Name = "ys1";
			this.ys1.Size = new System.Drawing.Size(64, 20);
			this.ys1.TabIndex = 6;
			this.ys1.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(252, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "x ( ft )";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(303, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(74, 15);
			this.label2.TabIndex = 13;
			this.label2.Text = "y ( ft )";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// units
			// 
			this.units.Items.AddRange(new object[] {
													   "English (US)",
													   "Metric"});
			this.units.Location = new System.Drawing.Point(116, 6);
			this.units.Name = "units";
			this.units.Size = new System.Drawing.Size(91, 21);
			this.units.TabIndex = 14;
			this.units.Text = "comboBox1";
			this.units.SelectedIndexChanged += new System.EventHandler(this.units_SelectedIndexChanged);
			// 
			// coordinates
			// 
			this.coordinates.Items.AddRange(new object[] {
															 "Cartesian",
															 "Polar"});
			this.coordinates.Location = new System.Drawing.Point(116, 38);
			this.coordinates.Name = "coordinates";
			this.coordinates.Size = new System.Drawing.Size(91, 21);
			this.coordinates.TabIndex = 15;
			this.coordinates.Text = "comboBox2";
			this.coordinates.SelectedIndexChanged += new System.EventHandler(this.coordinates_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 16);
			this.label3.TabIndex = 16;
			this.label3.Text = "Units";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(7, 43);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(105, 14);
			this.label4.TabIndex = 17;
			this.label4.Text = "Coordinate System";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(49, 159);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(44, 41);
			this.pictureBox1.TabIndex = 18;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(251, 11);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(33, 36);
			this.pictureBox2.TabIndex = 19;
			this.pictureBox2.TabStop = false;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(293, 19);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 24);
			this.label5.TabIndex = 20;
			this.label5.Text = "Source Location(s)";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(101, 172);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(54, 24);
			this.label6.TabIndex = 21;
			this.label6.Text = "Head Location";
			// 
			// length
			// 
			this.length.BackColor = System.Drawing.Color.White;
			this.length.DecimalPlaces = 2;
			this.length.Increment = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 131072});
			this.length.Location = new System.Drawing.Point(118, 93);
			this.length.Minimum = new System.Decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			this.length.Name = "length";
			this.length.Size = new System.Drawing.Size(64, 20);
			this.length.TabIndex = 23;
			this.length.Value = new System.Decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			// 
			// width
			// 
			this.width.BackColor = System.Drawing.Color.White;
			this.width.DecimalPlaces = 2;
			this.width.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.width.Location = new System.Drawing.Point(32, 93);
			this.width.Minimum = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(64, 20);
			this.width.TabIndex = 22;
			this.width.Value = new System.Decimal(new int[] {
																1,
																0,
																0,
																0});
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(23, 75);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(76, 10);
			this.label7.TabIndex = 24;
			this.label7.Text = "Width";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(112, 77);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(73, 14);
			this.label8.TabIndex = 25;
			this.label8.Text = "Length";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// resize
			// 
			this.resize.BackColor = System.Drawing.SystemColors.Control;
			this.resize.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.resize.Location = new System.Drawing.Point(31, 129);
			this.resize.Name = "resize";
			this.resize.Size = new System.Drawing.Size(66, 23);
			this.resize.TabIndex = 26;
			this.resize.Text = "Resize";
			this.resize.Click += new System.EventHandler(this.resize_Click);
			// 
			// yhead
			// 
			this.yhead.BackColor = System.Drawing.Color.White;
			this.yhead.DecimalPlaces = 2;
			this.yhead.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.yhead.Location = new System.Drawing.Point(113, 226);
			this.yhead.Minimum = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  -2147483648});
			this.yhead.Name = "yhead";
			this.yhead.Size = new System.Drawing.Size(64, 20);
			this.yhead.TabIndex = 28;
			this.yhead.ValueChanged += new System.EventHandler(this.HeadPositionsChanged);
			// 
			// xhead
			// 
			this.xhead.BackColor = System.Drawing.Color.White;
			this.xhead.DecimalPlaces = 2;
			this.xhead.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.xhead.Location = new System.Drawing.Point(38, 226);
			this.xhead.Minimum = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  -2147483648});
			this.xhead.Name = "xhead";
			this.xhead.Size = new System.Drawing.Size(64, 20);
			this.xhead.TabIndex = 27;
			this.xhead.ValueChanged += new System.EventHandler(this.HeadPositionsChanged);
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(108, 211);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(74, 15);
			this.label9.TabIndex = 30;
			this.label9.Text = "y ( ft )";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(51, 210);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(41, 16);
			this.label10.TabIndex = 29;
			this.label10.Text = "x ( ft )";
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(222, 82);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(8, 16);
			this.label11.TabIndex = 31;
			this.label11.Text = "1";
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(222, 112);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(8, 16);
			this.label12.TabIndex = 32;
			this.label12.Text = "2";
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(222, 142);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(8, 16);
			this.label13.TabIndex = 33;
			this.label13.Text = "3";
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(222, 172);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(8, 16);
			this.label14.TabIndex = 34;
			this.label14.Text = "4";
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(222, 202);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(8, 16);
			this.label15.TabIndex = 35;
			this.label15.Text = "5";
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(222, 232);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(8, 16);
			this.label16.TabIndex = 36;
			this.label16.Text = "6";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(118, 129);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(76, 24);
			this.button1.TabIndex = 37;
			this.button1.Text = "Center Head";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// PositionWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(386, 255);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.yhead);
			this.Controls.Add(this.xhead);
			this.Controls.Add(this.resize);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.length);
			this.Controls.Add(this.width);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.coordinates);
			this.Controls.Add(this.units);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ys6);
			this.Controls.Add(this.ys5);
			this.Controls.Add(this.ys4);
			this.Controls.Add(this.ys3);
			this.Controls.Add(this.ys2);
			this.Controls.Add(this.ys1);
			this.Controls.Add(this.xs6);
			this.Controls.Add(this.xs5);
			this.Controls.Add(this.xs4);
			this.Controls.Add(this.xs3);
			this.Controls.Add(this.xs2);
			this.Controls.Add(this.xs1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PositionWindow";
			this.Text = "Set Positions and Room Dimensions";
			this.TopMost = true;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PositionWindow_Paint);
			((System.ComponentModel.ISupportInitialize)(this.xs1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xs2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xs3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xs4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xs5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xs6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ys6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ys5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ys4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ys3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ys2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ys1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.length)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yhead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xhead)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Widens the range of box when needed so that v can be assigned to it, and returns v.
		/// </summary>
		private decimal Fit(NumericUpDown box, decimal v){
			// Assigning a NumericUpDown Value outside Minimum..Maximum throws
			// ArgumentOutOfRangeException, so the range is widened first. For example, width has a
			// maximum of 100; 40 m converted to feet is 131.232, so Maximum becomes 131.232 before
			// the assignment. The range only ever widens.
			if(v > box.Maximum) box.Maximum = v;
			if(v < box.Minimum) box.Minimum = v;
			return v;
		}

		private void PositionWindow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// On a real change this switches RoomUnits and rescales every length on screen. That means
		/// width and length, plus both coordinates of head and sources in Cartesian mode, but only
		/// the radii in polar mode, since angles in degrees don't depend on units. The position
		/// handlers stay registered, so each rescaled box is written back to the Surround as it is
		/// assigned.
		/// </summary>
		private void units_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.firsttime){
				switch(units.SelectedIndex){
					case 0: 
						// Going to feet multiplies by 3.2808, which enlarges values, so each one
						// passes through Fit. For example, x = 2 m becomes 6.5616 ft.
						this.SurroundControl.RoomUnits = Units.Feet;
						label7.Text = "Width (ft)";
						label8.Text = "Length (ft)";
						this.width.Value = this.Fit(this.width, this.width.Value * (decimal)3.2808);
						this.length.Value = this.Fit(this.length, this.length.Value * (decimal)3.2808);
						if(this.mode == 0){
							label1.Text = "x (ft)";
							label2.Text = "y (ft)";
							label10.Text = "x (ft)";
							label9.Text = "y (ft)";
							this.xhead.Value = this.Fit(this.xhead, this.xhead.Value * (decimal)3.2808);
							this.yhead.Value = this.Fit(this.yhead, this.yhead.Value * (decimal)3.2808);
							
							// Only indexes 0 to 5 have boxes; any source past the sixth matches no
							// case and is left unconverted.
							for(int i = 0; i<this.surroundcontrol.SourceList.Count; i++){
								switch(i){
									case 0:
										this.xs1.Value = this.Fit(this.xs1, this.xs1.Value * (decimal)3.2808);
										this.ys1.Value = this.Fit(this.ys1, this.ys1.Value * (decimal)3.2808);
										break;
									case 1: 
										this.xs2.Value = this.Fit(this.xs2, this.xs2.Value * (decimal)3.2808);
										this.ys2.Value = this.Fit(this.ys2, this.ys2.Value * (decimal)3.2808);
										break;
									case 2: 
										this.xs3.Value = this.Fit(this.xs3, this.xs3.Value * (decimal)3.2808);
										this.ys3.Value = this.Fit(this.ys3, this.ys3.Value * (decimal)3.2808);
										break;
									case 3: 
										this.xs4.Value = this.Fit(this.xs4, this.xs4.Value * (decimal)3.2808);
										this.ys4.Value = this.Fit(this.ys4, this.ys4.Value *(decimal)3.2808);
										break;
									case 4: 
										this.xs5.Value = this.Fit(this.xs5, this.xs5.Value * (decimal)3.2808);
										this.ys5.Value = this.Fit(this.ys5, this.ys5.Value * (decimal)3.2808);
										break;
									case 5: 
										this.xs6.Value = this.Fit(this.xs6, this.xs6.Value * (decimal)3.2808);
										this.ys6.Value = this.Fit(this.ys6, this.ys6.Value * (decimal)3.2808);
										break;
								}
							}
						}

						if(this.mode == 1){
							label1.Text = "r (ft)";
							label2.Text = "angle (deg)";
							label10.Text = "r (ft)";
							label9.Text = "angle (deg)";
							// Only the radius is rescaled; yhead holds an angle and keeps its
							// value.
							this.xhead.Value = this.Fit(this.xhead, this.xhead.Value * (decimal)3.2808);

							for(int i = 0; i<this.surroundcontrol.SourceList.Count; i++){
								switch(i){
									case 0:
										this.xs1.Value = this.Fit(this.xs1, this.xs1.Value * (decimal)3.2808);
										break;
									case 1: 
										this.xs2.Value = this.Fit(this.xs2, this.xs2.Value * (decimal)3.2808);
										break;
									case 2: 
										this.xs3.Value = this.Fit(this.xs3, this.xs3.Value * (decimal)3.2808);
										break;
									case 3: 
										this.xs4.Value = this.Fit(this.xs4, this.xs4.Value * (decimal)3.2808);
										break;
									case 4: 
										this.xs5.Value = this.Fit(this.xs5, this.xs5.Value * (decimal)3.2808);
										break;
									case 5: 
										this.xs6.Value = this.Fit(this.xs6, this.xs6.Value * (decimal)3.2808);
										break;
								}
							}
						}
						break;

					case 1: 
						label7.Text = "Width (m)";
						label8.Text = "Length (m)";
						// Going to meters multiplies by .3048. For example, a 10 ft width becomes
						// 3.048 m.
						this.width.Value = this.width.Value * (decimal).3048;
						this.length.Value = this.length.Value * (decimal).3048;
						this.SurroundControl.RoomUnits = Units.Meters;

						if(this.mode == 0){
							label1.Text = "x (m)";
							label2.Text = "y (m)";
							label10.Text = "x (m)";
							label9.Text = "y (m)";
							this.xhead.Value = this.xhead.Value * (decimal).3048;
							this.yhead.Value = this.yhead.Value * (decimal).3048;
							
							for(int i = 0; i<this.surroundcontrol.SourceList.Count; i++){
								switch(i){
									case 0:
										this.xs1.Value = this.xs1.Value * (decimal).3048;
										this.ys1.Value = this.ys1.Value * (decimal).3048;
										break;
									case 1: 
										this.xs2.Value = this.xs2.Value * (decimal).3048;
										this.ys2.Value = this.ys2.Value * (decimal).3048;
										break;
									case 2: 
										this.xs3.Value = this.xs3.Value * (decimal).3048;
										this.ys3.Value = this.ys3.Value * (decimal).3048;
										break;
									case 3: 
										this.xs4.Value = this.xs4.Value * (decimal).3048;
										this.ys4.Value = this.ys4.Value *(decimal).3048;
										break;
									case 4: 
										this.xs5.Value = this.xs5.Value * (decimal).3048;
										this.ys5.Value = this.ys5.Value * (decimal).3048;
										break;
									case 5: 
										this.xs6.Value = this.xs6.Value * (decimal).3048;
										this.ys6.Value = this.ys6.Value * (decimal).3048;
										break;
								}
							}
						}
						
						if(this.mode == 1){
							label1.Text = "r (m)";
							label2.Text = "angle (deg)";
							label10.Text = "r (m)";
							label9.Text = "angle (deg)";
							// As in the feet branch, only the radius changes in polar mode.
							this.xhead.Value = this.xhead.Value * (decimal).3048;

							for(int i = 0; i<this.surroundcontrol.SourceList.Count; i++){
								switch(i){
									case 0:
										this.xs1.Value = this.xs1.Value * (decimal).3048;
										break;
									case 1: 
										this.xs2.Value = this.xs2.Value * (decimal).3048;
										break;
									case 2: 
										this.xs3.Value = this.xs3.Value * (decimal).3048;
										break;
									case 3: 
										this.xs4.Value = this.xs4.Value * (decimal).3048;
										break;
									case 4: 
										this.xs5.Value = this.xs5.Value * (decimal).3048;
										break;
									case 5: 
										this.xs6.Value = this.xs6.Value * (decimal).3048;
										break;
								}
							}
						}
						break;
				}
			}else{ 
				// First call only: labels follow the Surround's current units and mode, and no
				// value is rescaled.
				if(this.SurroundControl.RoomUnits == Units.Feet){
					if(this.mode == 0){
						label1.Text = "x (ft)";
						label2.Text = "y (ft)";
						label10.Text = "x (ft)";
						label9.Text = "y (ft)";	
					}
					if(this.mode == 1){
						label1.Text = "r (ft)";
						label2.Text = "angle (deg)";
						label10.Text = "r (ft)";
						label9.Text = "angle (deg)";	
					}
					label7.Text = "Width (ft)";
					label8.Text = "Length (ft)";
				}else{
					if(this.mode == 0){
						label1.Text = "x (m)";
						label2.Text = "y (m)";
						label10.Text = "x (m)";
						label9.Text = "y (m)";	
					}
					if(this.mode == 1){
						label1.Text = "r (m)";
						label2.Text = "angle (deg)";
						label10.Text = "r (m)";
						label9.Text = "angle (deg)";	
					}
					label7.Text = "Width (m)";
					label8.Text = "Length (m)";
				
				}
			}
			// From now on every selection converts the displayed values.
			this.firsttime = false;
			this.surroundcontrol.Invalidate();
		}

		/// <summary>
		/// Switches between the Cartesian and polar views of the same positions. It copies the
		/// choice into mode and the Surround's CoorMode and relabels for the current unit. It then
		/// resets the ranges of the second-column boxes and reloads every box from the Surround in
		/// the new form.
		/// </summary>
		private void coordinates_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.mode = this.coordinates.SelectedIndex;
			this.surroundcontrol.CoorMode = this.mode;
		
			if(this.mode==0){
				if(this.units.SelectedIndex==0){
					label1.Text = "x (ft)";
					label2.Text = "y (ft)";
					label10.Text = "x (ft)";
					label9.Text = "y (ft)";
				}else{
					label1.Text = "x (m)";
					label2.Text = "y (m)";
					label10.Text = "x (m)";
					label9.Text = "y (m)";

				}
				
				// Handlers are off here because changing Minimum or Maximum can move a value that
				// falls outside the new range, and because the reloaded values must not be written
				// back as new positions. Ranges are set before values, since an out-of-range Value
				// throws.
				this.UnregisterEvents();
				// In Cartesian mode the y boxes span -100 to 100.
				this.yhead.Minimum = new decimal(-100);
				this.yhead.Maximum = new decimal(100);
				this.ys1.Minimum = new decimal(-100);
				this.ys1.Maximum = new decimal(100);
				this.ys2.Minimum = new decimal(-100);
				this.ys2.Maximum = new decimal(100);
				this.ys3.Minimum = new decimal(-100);
				this.ys3.Maximum = new decimal(100);
				this.ys4.Minimum = new decimal(-100);
				this.ys4.Maximum = new decimal(100);
				this.ys5.Minimum = new decimal(-100);
				this.ys5.Maximum = new decimal(100);
				this.ys6.Minimum = new decimal(-100);
				this.ys6.Maximum = new decimal(100);
				// Positions are read as floats and cast to decimal for the boxes.
				this.xhead.Value = (decimal) surroundcontrol.Head1.Location.X;
				this.yhead.Value = (decimal) surroundcontrol.Head1.Location.Y;

				for(int i =0; i<surroundcontrol.SourceList.Count;i++){
					switch(i){
						case 0:
							this.xs1.Value = (decimal) ((Source) this.SurroundControl.SourceList[0]).Location.X;
							this.ys1.Value = (decimal) ((Source) this.SurroundControl.SourceList[0]).Location.Y;
							break;
						case 1: 
							this.xs2.Value = (decimal) ((Source) this.SurroundControl.SourceList[1]).Location.X;
							this.ys2.Value = (decimal) ((Source) this.SurroundControl.SourceList[1]).Location.Y;
							break;
						case 2: 
							this.xs3.Value = (decimal) ((Source) this.SurroundControl.SourceList[2]).Location.X;
							this.ys3.Value = (decimal) ((Source) this.SurroundControl.SourceList[2]).Location.Y;
							break;
						case 3: 
							this.xs4.Value = (decimal) ((Source) this.SurroundControl.SourceList[3]).Location.X;
							this.ys4.Value = (decimal) ((Source) this.SurroundControl.SourceList[3]).Location.Y;
							break;
						case 4: 
							this.xs5.Value = (decimal) ((Source) this.SurroundControl.SourceList[4]).Location.X;
							this.ys5.Value = (decimal) ((Source) this.SurroundControl.SourceList[4]).Location.Y;
							break;
						case 5: 
							this.xs6.Value = (decimal) ((Source) this.SurroundControl.SourceList[5]).Location.X;
							this.ys6.Value = (decimal) ((Source) this.SurroundControl.SourceList[5]).Location.Y;
							break;
					}
				}
				this.RegisterEvents();	
			}
			
			
			else{
			
				if(this.units.SelectedIndex==0){
					this.label1.Text = "r (ft)";
					this.label2.Text = "angle (deg)";
					this.label10.Text = "r (ft)";
					this.label9.Text = "angle (deg)";
				}else{
					this.label1.Text = "r (m)";
					this.label2.Text = "angle (deg)";
					this.label10.Text = "r (m)";
					this.label9.Text = "angle (deg)";

				}
				this.UnregisterEvents();
				// In polar mode the second column holds an angle from 0 to 360. An angle such as
				// 270, which exceeds the Cartesian maximum of 100, now fits.
				this.yhead.Minimum = new decimal(0);
				this.yhead.Maximum = new decimal(360);
				this.ys1.Minimum = new decimal(0);
				this.ys1.Maximum = new decimal(360);
				this.ys2.Minimum = new decimal(0);
				this.ys2.Maximum = new decimal(360);
				this.ys3.Minimum = new decimal(0);
				this.ys3.Maximum = new decimal(360);
				this.ys4.Minimum = new decimal(0);
				this.ys4.Maximum = new decimal(360);
				this.ys5.Minimum = new decimal(0);
				this.ys5.Maximum = new decimal(360);
				this.ys6.Minimum = new decimal(0);
				this.ys6.Maximum = new decimal(360);
				// The head's radius goes in xhead and its angle in yhead, mirroring the source
				// pairs.
				this.xhead.Value = (decimal) surroundcontrol.Head1.PolarLocation.Radius;
				this.yhead.Value = (decimal) surroundcontrol.Head1.PolarLocation.Angle;
				
				for(int i =0; i<surroundcontrol.SourceList.Count;i++){
					switch(i){
						case 0:
							this.xs1.Value = (decimal) ((Source) this.SurroundControl.SourceList[0]).PolarLocation.Radius;
							this.ys1.Value = (decimal) ((Source) this.SurroundControl.SourceList[0]).PolarLocation.Angle;
							break;
						case 1: 
							this.xs2.Value = (decimal) ((Source) this.SurroundControl.SourceList[1]).PolarLocation.Radius;
							this.ys2.Value = (decimal) ((Source) this.SurroundControl.SourceList[1]).PolarLocation.Angle;
							break;
						case 2: 
							this.xs3.Value = (decimal) ((Source) this.SurroundControl.SourceList[2]).PolarLocation.Radius;
							this.ys3.Value = (decimal) ((Source) this.SurroundControl.SourceList[2]).PolarLocation.Angle;
							break;
						case 3: 
							this.xs4.Value = (decimal) ((Source) this.SurroundControl.SourceList[3]).PolarLocation.Radius;
							this.ys4.Value = (decimal) ((Source) this.SurroundControl.SourceList[3]).PolarLocation.Angle;
							break;
						case 4: 
							this.xs5.Value = (decimal) ((Source) this.SurroundControl.SourceList[4]).PolarLocation.Radius;
							this.ys5.Value = (decimal) ((Source) this.SurroundControl.SourceList[4]).PolarLocation.Angle;
							break;
						case 5: 
							this.xs6.Value = (decimal) ((Source) this.SurroundControl.SourceList[5]).PolarLocation.Radius;
							this.ys6.Value = (decimal) ((Source) this.SurroundControl.SourceList[5]).PolarLocation.Angle;
							break;
					}
				}
				this.RegisterEvents();
			}
			
			
	}

		/// <summary>
		/// This runs when any source box changes. It rewrites every source that has boxes, not only
		/// the one edited, from its pair in the current mode. Then it repaints, recomputes gain and
		/// raises the position change.
		/// </summary>
		private void SourcePositionsChanged(object sender, System.EventArgs e)
		{
			if(this.mode == 0){
				// Cartesian: each source gets a Location built from its x and y boxes, with
				// decimals cast to float.
				for(int i =0; i<this.SurroundControl.SourceList.Count;i++){
				switch(i){
					case 0:
						((Source) (this.SurroundControl.SourceList[0])).Location = new PointF((float)this.xs1.Value,(float)this.ys1.Value);
						break;
					case 1: 
						((Source) (this.SurroundControl.SourceList[1])).Location = new PointF((float)this.xs2.Value,(float)this.ys2.Value);
						break;
					case 2: 
						((Source) (this.SurroundControl.SourceList[2])).Location = new PointF((float)this.xs3.Value,(float)this.ys3.Value);
						break;
					case 3: 
						((Source) (this.SurroundControl.SourceList[3])).Location = new PointF((float)this.xs4.Value,(float)this.ys4.Value);
						break;
					case 4: 
						((Source) (this.SurroundControl.SourceList[4])).Location = new PointF((float)this.xs5.Value,(float)this.ys5.Value);
						break;
					case 5: 
						((Source) (this.SurroundControl.SourceList[5])).Location = new PointF((float)this.xs6.Value,(float)this.ys6.Value);
						break;
					}

				} 
				
				this.SurroundControl.Invalidate();

			}else{ 
				// Polar: each source gets a PolarLocation built from its radius and angle boxes.
				for(int i =0; i<this.SurroundControl.SourceList.Count;i++){
					switch(i){
						case 0:
							((Source) (this.SurroundControl.SourceList[0])).PolarLocation = new PolarPoint((float)this.xs1.Value, (float)this.ys1.Value);
							break;
						case 1: 
							((Source) (this.SurroundControl.SourceList[1])).PolarLocation = new PolarPoint((float)this.xs2.Value, (float)this.ys2.Value);
							break;
						case 2: 
							((Source) (this.SurroundControl.SourceList[2])).PolarLocation = new PolarPoint((float)this.xs3.Value, (float)this.ys3.Value);
							break;
						case 3: 
							((Source) (this.SurroundControl.SourceList[3])).PolarLocation = new PolarPoint((float)this.xs4.Value, (float)this.ys4.Value);
							break;
						case 4: 
							((Source) (this.SurroundControl.SourceList[4])).PolarLocation = new PolarPoint((float)this.xs5.Value, (float)this.ys5.Value);
							break;
						case 5: 
							((Source) (this.SurroundControl.SourceList[5])).PolarLocation = new PolarPoint((float)this.xs6.Value, (float)this.ys6.Value);
							break;
					}
		
				} 
				
				this.SurroundControl.Invalidate();
			}
			// Gain is recomputed only after all positions are written, so it reflects the full new
			// layout before listeners are notified.
			this.SurroundControl.CalculateGain();
			this.SurroundControl.RaisePositionChange();
		}

		/// <summary>
		/// Shared by xhead and yhead; it rebuilds the whole head position from both boxes in the
		/// current mode.
		/// </summary>
		private void HeadPositionsChanged(object sender, System.EventArgs e)
		{
			this.surroundcontrol.Knob.Visible = false; // If the Move Knob is visible, queue the redraw and it will disappear.
			// Mode 0 sets a Cartesian Location; otherwise a PolarPoint is built, with the angle
			// passed as a double.
			if(this.mode == 0)
				this.SurroundControl.Head1.Location = new PointF((float)this.xhead.Value,(float)this.yhead.Value);
			
			else 
				this.SurroundControl.Head1.PolarLocation = new PolarPoint((float)this.xhead.Value, (double)this.yhead.Value);
			this.SurroundControl.CalculateGain();
			this.SurroundControl.RaisePositionChange();
			this.SurroundControl.Invalidate();
		}

		/// <summary>
		/// Centers the head by setting Head1 to the origin directly and then zeroing the boxes.
		/// Zeroing with the handlers registered raises HeadPositionsChanged for each box that was
		/// non-zero, which also runs CalculateGain and RaisePositionChange. If both boxes already
		/// show 0, neither fires, and only the direct assignment and the repaint happen.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.surroundcontrol.Knob.Visible = false;
			this.SurroundControl.Head1.Location = new PointF(0f,0f);
			this.xhead.Value = 0;
			this.yhead.Value = 0;
			this.SurroundControl.Invalidate();

		}

		/// <summary>
		/// Loads the head and source boxes from s, in the form chosen by the coordinates combo, and
		/// enables the pair of each existing source. Handlers are off throughout, so filling the
		/// boxes doesn't write positions back. Pairs at indexes at or beyond s.SourceList.Count are
		/// not disabled here; EnableCoor can switch a pair off.
		/// </summary>
		public void SetCurrentValues(Surround s){
			this.UnregisterEvents();
			// This reads the combo index, which mode mirrors once the coordinates handler has run.
			if(this.coordinates.SelectedIndex == 0){
				this.xhead.Value = (decimal) s.Head1.Location.X;
				this.yhead.Value = (decimal) s.Head1.Location.Y;
				for(int i=0; i<s.SourceList.Count;i++){
					switch(i){
						case 0:
							this.xs1.Enabled = true;
							this.ys1.Enabled = true;
							this.xs1.Value = (decimal) ((Source)s.SourceList[0]).Location.X;
							this.ys1.Value = (decimal) ((Source)s.SourceList[0]).Location.Y;
							break;
						case 1: 
							this.xs2.Enabled = true;
							this.ys2.Enabled = true;
							this.xs2.Value = (decimal) ((Source)s.SourceList[1]).Location.X;
							this.ys2.Value = (decimal) ((Source)s.SourceList[1]).Location.Y;
							break;
						case 2: 
							this.xs3.Enabled = true;
							this.ys3.Enabled = true;
							this.xs3.Value = (decimal) ((Source)s.SourceList[2]).Location.X;
							this.ys3.Value = (decimal) ((Source)s.SourceList[2]).Location.Y;
							break;
						case 3: 
							this.xs4.Enabled = true;
							this.ys4.Enabled = true;
							this.xs4.Value = (decimal) ((Source)s.SourceList[3]).Location.X;
							this.ys4.Value = (decimal) ((Source)s.SourceList[3]).Location.Y;
							break;
						case 4: 
							this.xs5.Enabled = true;
							this.ys5.Enabled = true;
							this.xs5.Value = (decimal) ((Source)s.SourceList[4]).Location.X;
							this.ys5.Value = (decimal) ((Source)s.SourceList[4]).Location.Y;
							break;
						case 5: 
							this.xs6.Enabled = true;
							this.ys6.Enabled = true;
							this.xs6.Value = (decimal) ((Source)s.SourceList[5]).Location.X;
							this.ys6.Value = (decimal) ((Source)s.SourceList[5]).Location.Y;
							break;
					}
				}
			}else{
				this.xhead.Value = (decimal) s.Head1.PolarLocation.Radius;
				this.yhead.Value = (decimal) s.Head1.PolarLocation.Angle;
				for(int i=0; i<s.SourceList.Count;i++){
					// Enabling through EnableCoor has the same effect as the inline Enabled lines
					// of the Cartesian branch.
					this.EnableCoor(i, true);
					switch(i){
						case 0:
							this.xs1.Value = (decimal) ((Source)s.SourceList[0]).PolarLocation.Radius;
							this.ys1.Value = (decimal) ((Source)s.SourceList[0]).PolarLocation.Angle;
							break;
						case 1: 
							this.xs2.Value = (decimal) ((Source)s.SourceList[1]).PolarLocation.Radius;
							this.ys2.Value = (decimal) ((Source)s.SourceList[1]).PolarLocation.Angle;
							break;
						case 2: 
							this.xs3.Value = (decimal) ((Source)s.SourceList[2]).PolarLocation.Radius;
							this.ys3.Value = (decimal) ((Source)s.SourceList[2]).PolarLocation.Angle;
							break;
						case 3: 
							this.xs4.Value = (decimal) ((Source)s.SourceList[3]).PolarLocation.Radius;
							this.ys4.Value = (decimal) ((Source)s.SourceList[3]).PolarLocation.Angle;
							break;
						case 4: 
							this.xs5.Value = (decimal) ((Source)s.SourceList[4]).PolarLocation.Radius;
							this.ys5.Value = (decimal) ((Source)s.SourceList[4]).PolarLocation.Angle;
							break;
						case 5: 
							this.xs6.Value = (decimal) ((Source)s.SourceList[5]).PolarLocation.Radius;
							this.ys6.Value = (decimal) ((Source)s.SourceList[5]).PolarLocation.Angle;
							break;
					}
				}
			}
			this.RegisterEvents();
		}

		 
		/// <summary>
		/// Detaches the position handlers attached in InitializeComponent; a new delegate instance
		/// removes the old one because delegates compare by target and method. Calls must pair with
		/// RegisterEvents, since registering without a prior unregister attaches a second copy and
		/// makes each change run its handler twice.
		/// </summary>
		private void UnregisterEvents(){
			this.xhead.ValueChanged -= new System.EventHandler(this.HeadPositionsChanged);
			this.yhead.ValueChanged -= new System.EventHandler(this.HeadPositionsChanged);
			this.xs1.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.ys1.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.xs2.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.ys2.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.xs3.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.ys3.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.xs4.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.ys4.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.xs5.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.ys5.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.xs6.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);
			this.ys6.ValueChanged -= new System.EventHandler(this.SourcePositionsChanged);

		}

		/// <summary>
		/// Reattaches exactly the handlers UnregisterEvents removed; width and length have none, so
		/// edits to them take effect only through resize_Click.
		/// </summary>
		private void RegisterEvents(){
			this.xhead.ValueChanged += new System.EventHandler(this.HeadPositionsChanged);
			this.yhead.ValueChanged += new System.EventHandler(this.HeadPositionsChanged);
			this.xs1.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.ys1.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.xs2.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.ys2.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.xs3.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.ys3.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.xs4.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.ys4.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.xs5.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.ys5.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.xs6.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);
			this.ys6.ValueChanged += new System.EventHandler(this.SourcePositionsChanged);

		}

		/// <summary>
		/// Applies the width and length boxes as the new room size in the current RoomUnits and
		/// notifies listeners.
		/// </summary>
		private void resize_Click(object sender, System.EventArgs e)
		{
			this.surroundcontrol.Knob.Visible = false;
			this.SurroundControl.RoomDim = new Dimensions((double)this.width.Value, (double)this.length.Value, this.SurroundControl.RoomUnits);
			this.SurroundControl.RaisePositionChange();
				
		}

		/// <summary>
		/// src is a zero-based source index; values outside 0 to 5 match no case and change
		/// nothing.
		/// </summary>
		public void EnableCoor(int src, bool val){
			switch(src){
				case 0:
					this.xs1.Enabled = val;
					this.ys1.Enabled = val;
					break;
				case 1:
					this.xs2.Enabled = val;
					this.ys2.Enabled = val;
					break;
				case 2:
					this.xs3.Enabled = val;
					this.ys3.Enabled = val;
					break;
				case 3:
					this.xs4.Enabled = val;
					this.ys4.Enabled = val;
					break;
				case 4:
					this.xs5.Enabled = val;
					this.ys5.Enabled = val;
					break;
				case 5:
					this.xs6.Enabled = val;
					this.ys6.Enabled = val;
					break;
			}
		}

		/// <summary>
		/// Receives the Disposed event of the Surround given to the constructor.
		/// </summary>
		private void s_Disposed(object sender, EventArgs e)
		{
			this.Dispose(); //When a Surround control is disposed, imediately dispose this window.
		}
		
	}
}
