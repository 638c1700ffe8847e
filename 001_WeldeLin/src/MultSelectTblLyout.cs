/*
 * Lays out a grid of filter bands, one row per band. Each row has a number label, seven spin
 * boxes, two filter-type lists, four check boxes, a color cell and a hidden coefficient box. The
 * constructor builds the fifteen column widths once. Each RedrawTablelayout(i) call then creates
 * row i's controls, stores each in its own public ArrayList, sets them up and adds them in column
 * order. Every list grows by one per call, so index i in each list names the same row, and outside
 * code reaches a band's controls that way.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;

//Serialization info MultSelectTblLyout
namespace WeldeLin
{
	/// <summary>
	/// Summary description for MultSelectTblLyout.
	/// </summary>
	[Serializable]
	public class MultSelectTblLyout : TableLayoutPanel
	{

		private System.ComponentModel.IContainer components;
		public bool Add_Remove = false;
		/// <summary>
		/// Except iirtable, every list gains one element per RedrawTablelayout call, so element i
		/// of each holds row i's control; removing a row means removing index i from all of them to
		/// keep the rows aligned.
		/// </summary>
		public ArrayList Lblarr = new ArrayList();
		public ArrayList frequencyarr = new ArrayList();
		public ArrayList Boostarr = new ArrayList();
		public ArrayList Gainarr=new ArrayList();
		public ArrayList BWarr=new ArrayList();
		public ArrayList ripplearr=new ArrayList();
		public ArrayList filtertypearr=new ArrayList();
		public ArrayList filtertypearrnew=new ArrayList();
		public ArrayList viewarr=new ArrayList();
		public ArrayList bypassarr=new ArrayList();
		public ArrayList colorfieldarr=new ArrayList();
		public ArrayList frequency2arr=new ArrayList();
		public ArrayList Gain2arr=new ArrayList();
		public ArrayList active1arr = new ArrayList();
		public ArrayList active2arr = new ArrayList();
		public ArrayList iirtable = new ArrayList();
		public ArrayList iirCoefA1arr = new ArrayList();
		public Point pnt=new Point();	
		
		/// <summary>
		/// Only the column styles are built here; rows appear only through later RedrawTablelayout
		/// calls.
		/// </summary>
		public MultSelectTblLyout() : base(){
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// DoubleBuffer, UserPaint and AllPaintingInWmPaint together paint into an off-screen
			// buffer and skip the separate background erase, which keeps the grid from flickering
			// as rows are added.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// Allows a BackColor whose alpha is below 255.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Repaints the whole panel on resize, not just the newly exposed area.
			SetStyle(ControlStyles.ResizeRedraw, true);
			//Create initial tablelayout
			CreateTablelayout();			
		}
		public MultSelectTblLyout(SerializationInfo info,StreamingContext ctxt)
		{
		}
		/// <summary>
		/// base.Dispose also disposes the child controls in Controls, which are the same objects
		/// held in the row lists.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		/// <summary>
		/// Styles are appended to ColumnStyles, not replacing it; the constructor's single call
		/// leaves exactly fifteen.
		/// </summary>
		public void CreateTablelayout(){

			// Suspending layout makes the fifteen style additions cost one layout pass, performed
			// by ResumeLayout at the end.
			this.	SuspendLayout();
			
			// Outset draws a raised border around every cell.
			CellBorderStyle		= System.Windows.Forms.
			TableLayoutPanelCellBorderStyle.Outset;
			// Fifteen columns, one for each shown control of a band; the hidden coefficient box is
			// given a cell of its own past them.
			ColumnCount = 15;
			
			// Widths by column: 0 is 23 px for the row number, 1 to 7 are 65 px spin boxes, 8 and
			// 9 are 100 px, 10 to 13 are 35 px check boxes, and 14 is 30 px; in total 23 + 455 +
			// 200 + 140 + 30 = 848 px before borders.
			this.ColumnStyles.Add(
			new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			// Columns 8 and 9 take the two filter-type combo boxes, per the add order in
			// RedrawTablelayout.
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			//Active Check Box
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			//Visible Check Box
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			//Bypass Check Box
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			//ColorField
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));

			this.ResumeLayout();

		}
		/// <summary>
		/// i must equal the lists' length before the call. Each list is appended to and then
		/// element i is set up, so calls with 0, 1 and 2 build rows 0, 1 and 2. A larger i throws
		/// ArgumentOutOfRangeException at the first Lblarr[i] access.
		/// </summary>
		public void RedrawTablelayout(int i){

			// When the fifteen cells of the last row are full, new controls start a new row
			// instead of a new column.
			GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			
			// Only the row styles are reset when i is 0; the lists and Controls keep what they
			// hold.
			if(i==0)	{ RowStyles.Clear(); }
			// Each 23 px row holds controls up to 20 px high.
			RowStyles.Add(new
				System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));			
			// With AutoSize the panel grows by 23 px per added row rather than clipping it.
			this.AutoSize = true;
			Lblarr.Add(new Label());
			// Frequency takes whole numbers from 3 to 20000. BW starts at 0.71, in steps of 0.01
			// between 0.05 and 15.
			frequencyarr.Add(new MySpinText());
			BWarr.Add(new MySpinText());
			// Ripple (1, range 0.1 to 5), frequency2 (starting at 100), Gain2, the second
			// filter-type list and both active boxes all begin disabled. The view and bypass boxes
			// begin enabled and unchecked.
			ripplearr.Add(new MySpinText());
			// Boost runs from -30 to 30 in steps of 0.01. Gain and Gain2 run from -96 to 10 in
			// steps of 0.1.
			Boostarr.Add(new MySpinText());
			Gainarr.Add(new MySpinText());
			frequency2arr.Add(new MySpinText());
			Gain2arr.Add(new MySpinText());
			// This list gets thirteen filter types and the second list four low/high pairings;
			// both are set to index 0 only after they are added to Controls.
			filtertypearr.Add(new ComboBox());
			filtertypearrnew.Add(new ComboBox());
			active1arr.Add(new CheckBox());
			active2arr.Add(new CheckBox());
			viewarr.Add(new CheckBox());
			bypassarr.Add(new CheckBox());
			// The 10 x 10 color label sits centered in the 30 px last column, since Anchor is
			// None.
			colorfieldarr.Add(new Label());
			// This box stays hidden and is placed by explicit cell rather than by add order.
			iirCoefA1arr.Add(new NumericUpDown());
			(Lblarr[i] as Label).AutoSize = true;
			(Lblarr[i] as Label).Dock = System.Windows.Forms.DockStyle.Fill;			
			(Lblarr[i] as Label).Text=i.ToString();
			(Lblarr[i] as Label).TextAlign=ContentAlignment.MiddleCenter;	
			(Lblarr[i] as Label).ForeColor=Color.SlateGray;
			//
			//Frequency
			//
			(frequencyarr[i] as MySpinText).SetMin=3;
				
			(frequencyarr[i] as MySpinText).SetMax=20000;
			
			(frequencyarr[i] as MySpinText).Decimals=0;
			(frequencyarr[i] as MySpinText).Increment=1;
			(frequencyarr[i] as MySpinText).ForeColor=Color.SlateGray;
			(frequencyarr[i] as MySpinText).Anchor=AnchorStyles.None;
			//
			//BW
			//
			(BWarr[i] as MySpinText).Decimals=2;
			(BWarr[i] as MySpinText).CurrentValue=0.71;
			(BWarr[i] as MySpinText).SetMax=15;
			(BWarr[i] as MySpinText).SetMin=0.05;			
			(BWarr[i] as MySpinText).Increment=0.01;			
			(BWarr[i] as MySpinText).ForeColor=Color.SlateGray;	
			(BWarr[i] as MySpinText).Anchor=AnchorStyles.None;
			//
			//Ripple
			//
			(ripplearr[i] as MySpinText).Decimals=2;
			(ripplearr[i] as MySpinText).CurrentValue=1;
			(ripplearr[i] as MySpinText).SetMax=5;
			(ripplearr[i] as MySpinText).SetMin=0.1;			
			(ripplearr[i] as MySpinText).Increment=0.01;			
			(ripplearr[i] as MySpinText).ForeColor=Color.SlateGray;
			(ripplearr[i] as MySpinText).Enabled=false;
			(ripplearr[i] as MySpinText).Anchor=AnchorStyles.None;

			
			(Boostarr[i] as MySpinText).SetMax=30;
			(Boostarr[i] as MySpinText).SetMin=-30;			
			(Boostarr[i] as MySpinText).Decimals=2;	
			(Boostarr[i] as MySpinText).Increment=0.01;
			(Boostarr[i] as MySpinText).ForeColor=Color.SlateGray;
			(Boostarr[i] as MySpinText).Anchor=AnchorStyles.None;

			(Gainarr[i] as MySpinText).SetMax=10;
			(Gainarr[i] as MySpinText).SetMin=-96;			
			(Gainarr[i] as MySpinText).Decimals=1;	
			(Gainarr[i] as MySpinText).Increment=0.1;
			(Gainarr[i] as MySpinText).ForeColor=Color.SlateGray;
			(Gainarr[i] as MySpinText).Anchor=AnchorStyles.None;

			(frequency2arr[i] as MySpinText).SetMin=3;
			(frequency2arr[i] as MySpinText).SetMax=20000;
			(frequency2arr[i] as MySpinText).CurrentValue=100;
			(frequency2arr[i] as MySpinText).Decimals=0;
			(frequency2arr[i] as MySpinText).Increment=1;
			(frequency2arr[i] as MySpinText).ForeColor=Color.SlateGray;
			(frequency2arr[i] as MySpinText).Enabled=false;
			(frequency2arr[i] as MySpinText).Anchor=AnchorStyles.None;
			// 
			// Gain2
			// 
			(Gain2arr[i] as MySpinText).SetMax=10;
			(Gain2arr[i] as MySpinText).SetMin=-96;			
			(Gain2arr[i] as MySpinText).Decimals=1;	
			(Gain2arr[i] as MySpinText).Increment=0.1;
			(Gain2arr[i] as MySpinText).ForeColor=Color.SlateGray;
			(Gain2arr[i] as MySpinText).Enabled=false;
			(Gain2arr[i] as MySpinText).Anchor=AnchorStyles.None;
			// 
			// filtertypearr
			// 
			(filtertypearr[i] as ComboBox).Font=new System.Drawing.Font("Arial",6.5F,System.Drawing.FontStyle.Regular,GraphicsUnit.Point,((System.Byte)(0)));
			(filtertypearr[i] as ComboBox).Items.AddRange(new object[] 
															 {"Peaking Filter",
																"Tone Low Shelf",
																 "Tone High Shelf", 
																 "General Low pass",
																 "General High Pass",
																 "Butterworth Low Pass",
																 "Butterworth High Pass",
																 "Bessel Low pass",
																 "Bessel High Pass",
																 "Chebyshev Low Pass",
																 "Chebyshev High Pass",
																 "First order Filter",
																 "IIR Coefficient"});
			(filtertypearr[i] as ComboBox).Anchor=AnchorStyles.None;
			(filtertypearr[i] as ComboBox).Width=150;
			(filtertypearr[i] as ComboBox).ForeColor=Color.SlateGray;

			// 
			// filtertypearrnew
			// 

			(filtertypearrnew[i] as ComboBox).Font=
				new System.Drawing.Font("Arial",6.5F,System.Drawing.FontStyle.Regular,GraphicsUnit.Point,((System.Byte)(0)));
			(filtertypearrnew[i] as ComboBox).Anchor=AnchorStyles.None;
			(filtertypearrnew[i] as ComboBox).Width=150;

			(filtertypearrnew[i] as ComboBox).ForeColor=Color.SlateGray;
			(filtertypearrnew[i] as ComboBox).Enabled=false;
			(filtertypearrnew[i] as ComboBox).Items.AddRange(new object[] {
																			  "1st Low, 2nd Low",
																			  "1st Low, 2nd High",
																			  "1st High, 2nd Low",
																			  "1st High, 2nd High"});
			// 
			// active1arr
			// 			
			//active1
			(active1arr[i] as CheckBox).Anchor=AnchorStyles.None;
			(active1arr[i] as CheckBox).Checked = false;
			(active1arr[i] as CheckBox).Enabled =false;
			//active2
			(active2arr[i] as CheckBox).Anchor=AnchorStyles.None;
			(active2arr[i] as CheckBox).Checked = false;
			(active2arr[i] as CheckBox).Enabled = false;
			// 			
			// viewarr
			// 
			(viewarr[i] as CheckBox).Anchor=AnchorStyles.None;
			(viewarr[i] as CheckBox).Checked = false;			
			// 
			// bypassarr
			// 
			(bypassarr[i] as CheckBox).Anchor=AnchorStyles.None;
			(bypassarr[i] as CheckBox).Checked = false;			
			// 
			// colorfieldarr
			// 
			(colorfieldarr[i] as Label).Height=10;
			(colorfieldarr[i] as Label).Width=10;
			(colorfieldarr[i] as Label).Anchor=AnchorStyles.None;			
			// 
			// IIR Coefficients
			// 			
			(iirCoefA1arr[i] as NumericUpDown).Visible = false;
			
			// Add order fixes each control's column. With AddRows and fifteen columns, each
			// control takes the next free cell left to right, so Lblarr lands in column 0 and
			// colorfieldarr in column 14. Reordering these lines puts controls under the wrong
			// widths.
			this.Controls.Add(Lblarr[i] as Label);
			this.Controls.Add(frequencyarr[i] as MySpinText);	
			this.Controls.Add(BWarr[i] as MySpinText);	
			this.Controls.Add(ripplearr[i] as MySpinText);	
			this.Controls.Add(Boostarr[i] as MySpinText);	
			this.Controls.Add(Gainarr[i] as MySpinText);	
			this.Controls.Add(frequency2arr[i] as MySpinText);	
			this.Controls.Add(Gain2arr[i] as MySpinText);
			this.Controls.Add(filtertypearr[i] as System.Windows.Forms.ComboBox);
			this.Controls.Add(filtertypearrnew[i] as System.Windows.Forms.ComboBox);
			this.Controls.Add(active1arr[i] as System.Windows.Forms.CheckBox);
			this.Controls.Add(active2arr[i] as System.Windows.Forms.CheckBox);
			this.Controls.Add(viewarr[i] as System.Windows.Forms.CheckBox);
			this.Controls.Add(bypassarr[i] as System.Windows.Forms.CheckBox);
			this.Controls.Add(colorfieldarr[i] as Label);
			// The hidden coefficient box is the sixteenth control in a fifteen-column layout. Windows
			// .NET gives a hidden control no cell and Mono gives it the next free one, so it is put in
			// a cell of its own, column 15 of its row, and the next band starts its row on both.
			this.Controls.Add(iirCoefA1arr[i] as NumericUpDown, 15, i);
			(filtertypearr[i] as ComboBox).SelectedIndex=0;
			(filtertypearrnew[i] as ComboBox).SelectedIndex=0;

		}

		/// <summary>
		/// The cells are sized for the controls themselves (60 x 20 spin boxes in 65 x 23 cells), so
		/// each control takes no margin; with the default one a spin box is squeezed below its 60 x 20.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			// Runs for every control added to the panel, including each row's hidden coefficient
			// box.
			e.Control.Margin = Padding.Empty;
			// ControlAdded subscribers are raised after the margin is cleared, so they see the
			// zero margin.
			base.OnControlAdded(e);
		}
	}
}
