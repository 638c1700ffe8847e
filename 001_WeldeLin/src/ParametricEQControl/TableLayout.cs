/*
 * Builds a fixed-width grid for editing equalizer bands, one band per row. The constructor turns
 * on buffered user painting and lays down fifteen absolute-width columns. After that, each
 * RedrawTablelayout(i) call creates one row's fifteen controls, configures them and adds them to
 * the panel, which places them left to right into the next free row. Each of those controls is
 * also kept in a per-column ArrayList at index i, so a caller reaches band i by casting list[i] to
 * its control type. OnControlAdded strips the margin from every control added to the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;
namespace ParametricEQControl
{	
	[Serializable]
	public class TableLayout: System.Windows.Forms.TableLayoutPanel
	{
		/// <summary>
		/// These are parallel per-column lists. Each RedrawTablelayout call appends exactly one
		/// element to each of the fifteen lists it touches, so those lists keep the same Count.
		/// Index i in any of them is band i, which is shown with the label i+1.
		/// </summary>
		public System.Collections.ArrayList Lblarr= new System.Collections.ArrayList();
		public System.Collections.ArrayList frequencyarr = new System.Collections.ArrayList(); 
		public System.Collections.ArrayList Boostarr=new System.Collections.ArrayList();
		public System.Collections.ArrayList Gainarr=new System.Collections.ArrayList();
		public System.Collections.ArrayList BWarr =new System.Collections.ArrayList(); 
		public System.Collections.ArrayList ripplearr =new System.Collections.ArrayList(); 
		public System.Collections.ArrayList filtertypearr =new System.Collections.ArrayList();
		public System.Collections.ArrayList filtertypearrnew =new System.Collections.ArrayList();
		public System.Collections.ArrayList viewarr =new System.Collections.ArrayList();  
		public System.Collections.ArrayList bypassarr =new System.Collections.ArrayList(); 
		public System.Collections.ArrayList colorfieldarr =new System.Collections.ArrayList();
		public System.Collections.ArrayList frequency2arr =new System.Collections.ArrayList();
		public System.Collections.ArrayList Gain2arr =new System.Collections.ArrayList(); 
		public System.Collections.ArrayList active1arr =new System.Collections.ArrayList(); 
		public System.Collections.ArrayList active2arr =new System.Collections.ArrayList(); 
		public System.Collections.ArrayList iirtable =new System.Collections.ArrayList(); 
		public System.Drawing.Point pnt= new System.Drawing.Point();
		private System.ComponentModel.IContainer components;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}	
		public TableLayout()
		{
			InitializeComponent();
			// Double buffering with AllPaintingInWmPaint and UserPaint makes the panel paint in
			// one buffered pass, cutting flicker as rows are added. ResizeRedraw repaints the
			// whole panel on resize rather than only the exposed strip.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Columns are defined here, before any row exists, so the first RedrawTablelayout call
			// already has fifteen cells per row to fill.
			this.CreateTablelayout();
		}

		public TableLayout(SerializationInfo info, StreamingContext ctxt)
		{

		}
		public void CreateTablelayout()
		{
			// Layout is suspended while the fifteen styles are added, so the panel lays out once
			// on ResumeLayout instead of after each style.
			this.SuspendLayout();
			this.CellBorderStyle = TableLayoutPanelCellBorderStyle.Outset;
			// ColumnCount, the fifteen ColumnStyles below and the fifteen Controls.Add calls per
			// row must agree. The widths sum to 23 + 7×65 + 2×100 + 4×35 + 30 = 848 pixels before
			// borders.
			this.ColumnCount = 15;
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23));	//EQ
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65));	//Frequency
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65));	//BandWidth
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65));	//Ripple
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65));	//Boost
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65));	//Gain
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65));		//Frequency
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65));		//Gain
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));	//Filter Type
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));	//Filter Type
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35));	//Actve
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35));	//Active
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35));	//View
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35));		//Bypass
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));            //Color
			this.ResumeLayout();
		}

		/// <summary>
		/// Appends band i as a new row. The lists are appended first and then read back at index i,
		/// so i must equal the number of rows already created. Starting from zero, calls with 0, 1
		/// and 2 build bands labelled 1, 2 and 3, while a larger i makes the ArrayList indexer
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		public void RedrawTablelayout(int i)
		{
			// With AddRows the panel grows a row whenever the current one is full. Each call
			// contributes one 23-pixel absolute row style, and AutoSize lets the panel's size
			// follow its rows.
			this.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
            this.AutoSize = true;
			// One new control is created per column, in column order. The casts below rely on each
			// list holding only the control type added here.
			Lblarr.Add(new System.Windows.Forms.Label());
			frequencyarr.Add(new MySpinText()); 
			BWarr.Add(new MySpinText());
			ripplearr.Add(new MySpinText());
			Boostarr.Add(new MySpinText());
			Gainarr.Add(new MySpinText());
			frequency2arr.Add(new MySpinText());
			Gain2arr.Add(new MySpinText());
			filtertypearr.Add(new System.Windows.Forms.ComboBox());
			filtertypearrnew.Add(new System.Windows.Forms.ComboBox());
			active1arr.Add(new System.Windows.Forms.CheckBox());
			active2arr.Add(new System.Windows.Forms.CheckBox());
			viewarr.Add(new System.Windows.Forms.CheckBox());
			bypassarr.Add(new System.Windows.Forms.CheckBox());
			// Once this last list is filled, the lines below configure row i. The label shows i+1,
			// and both frequency spins are whole numbers from 3 to 20000. Bandwidth runs 0.05 to
			// 15 starting at 0.71, ripple 0.1 to 5 starting at 1.0, boost −30 to 30 with two
			// decimals, and both gains −10 to 10 in steps of 0.1. Ripple, the second frequency and
			// gain, the second filter-type box and both Active boxes start disabled. View and
			// Bypass start enabled and unchecked, and the color label is 10 by 10.
			colorfieldarr.Add(new System.Windows.Forms.Label());
			((System.Windows.Forms.Label)Lblarr[i]).AutoSize = true;
			((System.Windows.Forms.Label)Lblarr[i]).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Label)Lblarr[i]).Text =(i+1).ToString();
			((System.Windows.Forms.Label)Lblarr[i]).TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
			((System.Windows.Forms.Label)Lblarr[i]).ForeColor = System.Drawing.Color.SlateGray;
			//Frequency textbox
			((MySpinText)frequencyarr[i]).SetMin = 3;
			((MySpinText)frequencyarr[i]).SetMax = 20000;
			((MySpinText)frequencyarr[i]).Decimals = 0;
			((MySpinText)frequencyarr[i]).Increment = 1;
			((MySpinText)frequencyarr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((MySpinText)frequencyarr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			//Bandwidth textbox
			((MySpinText)BWarr[i]).Decimals = 2;
			((MySpinText)BWarr[i]).CurrentValue = 0.71;
			((MySpinText)BWarr[i]).SetMax = 15.0;
			((MySpinText)BWarr[i]).SetMin = 0.05;
			((MySpinText)BWarr[i]).Increment = 0.01;
			((MySpinText)BWarr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((MySpinText)BWarr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			//Ripple textbox
			((MySpinText)ripplearr[i]).Decimals = 2;
			((MySpinText)ripplearr[i]).CurrentValue = 1.0;
			((MySpinText)ripplearr[i]).SetMax = 5.0;
			((MySpinText)ripplearr[i]).SetMin = 0.1;
			((MySpinText)ripplearr[i]).Increment = 0.01;
			((MySpinText)ripplearr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((MySpinText)ripplearr[i]).Enabled=false;
			((MySpinText)ripplearr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			//Boost textbox
			((MySpinText)Boostarr[i]).SetMax = 30;
			((MySpinText)Boostarr[i]).SetMin = -30;
			((MySpinText)Boostarr[i]).Decimals = 2;
			((MySpinText)Boostarr[i]).Increment = 0.01;
			((MySpinText)Boostarr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((MySpinText)Boostarr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			//Gain textbox
			((MySpinText)Gainarr[i]).SetMax = 10;
			((MySpinText)Gainarr[i]).SetMin = -10;
			((MySpinText)Gainarr[i]).Decimals = 1;
			((MySpinText)Gainarr[i]).Increment = 0.1;
			((MySpinText)Gainarr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((MySpinText)Gainarr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			//frequency2  textbox
			((MySpinText)frequency2arr[i]).SetMin = 3;
			((MySpinText)frequency2arr[i]).SetMax = 20000;
			((MySpinText)frequency2arr[i]).CurrentValue = 100;
			((MySpinText)frequency2arr[i]).Decimals = 0;
			((MySpinText)frequency2arr[i]).Increment = 1;
			((MySpinText)frequency2arr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((MySpinText)frequency2arr[i]).Enabled=false;
			((MySpinText)frequency2arr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			//gain2  textbox
			((MySpinText)Gain2arr[i]).SetMax = 10;
			((MySpinText)Gain2arr[i]).SetMin = -10;
			((MySpinText)Gain2arr[i]).Decimals = 1;
			((MySpinText)Gain2arr[i]).Increment = 0.1;
			((MySpinText)Gain2arr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((MySpinText)Gain2arr[i]).Enabled=false;
		    ((MySpinText)Gain2arr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			//selectionlist
			((System.Windows.Forms.ComboBox)filtertypearr[i]).Font = new System.Drawing.Font("Arial", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.ComboBox)filtertypearr[i]).Items.AddRange(new object[] {"Peaking Filter", "Tone Low Shelf", "Tone High Shelf", "General Low pass", "General High Pass", "Butterworth Low Pass" , "Butterworth High Pass", "Bessel Low pass", "Bessel High Pass",  "Chebyshev Low Pass" , "Chebyshev High Pass" , "First order Filter" , "IIR Coefficient"});
			((System.Windows.Forms.ComboBox)filtertypearr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.ComboBox)filtertypearr[i]).Width=150;
			((System.Windows.Forms.ComboBox)filtertypearr[i]).ForeColor = System.Drawing.Color.SlateGray;
			((System.Windows.Forms.ComboBox)filtertypearrnew[i]).Font = new System.Drawing.Font("Arial", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.ComboBox)filtertypearrnew[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.ComboBox)filtertypearrnew[i]).Width=150;
			((System.Windows.Forms.ComboBox)filtertypearrnew[i]).ForeColor = System.Drawing.Color.SlateGray;
			((System.Windows.Forms.ComboBox)filtertypearrnew[i]).Enabled=false;
			((System.Windows.Forms.ComboBox)filtertypearrnew[i]).Items.AddRange(new object[] {"1st Low, 2nd Low", "1st Low, 2nd High", "1st High, 2nd Low", "1st High, 2nd High"});
			//checkboxes
			((System.Windows.Forms.CheckBox)active1arr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.CheckBox)active1arr[i]).Checked = false;
			((System.Windows.Forms.CheckBox)active1arr[i]).Enabled=false;
			((System.Windows.Forms.CheckBox)active2arr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.CheckBox)active2arr[i]).Checked = false;
			((System.Windows.Forms.CheckBox)active2arr[i]).Enabled=false;
			((System.Windows.Forms.CheckBox)viewarr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.CheckBox)viewarr[i]).Checked = false;
			((System.Windows.Forms.CheckBox)bypassarr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.CheckBox)bypassarr[i]).Checked = false;
			((System.Windows.Forms.Label)colorfieldarr[i]).Height=10;
			((System.Windows.Forms.Label)colorfieldarr[i]).Width=10;
			((System.Windows.Forms.Label)colorfieldarr[i]).Anchor=System.Windows.Forms.AnchorStyles.None;
			// The panel fills cells in the order controls are added, so this sequence must match
			// the column order set in CreateTablelayout: band number, frequency, bandwidth,
			// ripple, boost, gain, second frequency, second gain, two filter types, two Active
			// boxes, View, Bypass, color. Moving a line shifts controls into columns of the wrong
			// width.
			this.Controls.Add((System.Windows.Forms.Label)Lblarr[i]);
			this.Controls.Add((MySpinText)frequencyarr[i]);	
			this.Controls.Add((MySpinText)BWarr[i]); 
			this.Controls.Add((MySpinText)ripplearr[i]);
			this.Controls.Add((MySpinText)Boostarr[i]); 
			this.Controls.Add((MySpinText)Gainarr[i]); 
			this.Controls.Add((MySpinText)frequency2arr[i]); 
			this.Controls.Add((MySpinText)Gain2arr[i]); 
			this.Controls.Add((System.Windows.Forms.ComboBox)filtertypearr[i]); 
			this.Controls.Add((System.Windows.Forms.ComboBox)filtertypearrnew[i]); 
			this.Controls.Add((System.Windows.Forms.CheckBox)active1arr[i]);
			this.Controls.Add((System.Windows.Forms.CheckBox)active2arr[i]); 
			this.Controls.Add((System.Windows.Forms.CheckBox)viewarr[i]);
			this.Controls.Add((System.Windows.Forms.CheckBox)bypassarr[i]);
			this.Controls.Add((System.Windows.Forms.Label)colorfieldarr[i]);
			((System.Windows.Forms.ComboBox)filtertypearr[i]).SelectedIndex = 0;
			((System.Windows.Forms.ComboBox)filtertypearrnew[i]).SelectedIndex = 0;
		}

		/// <summary>
		/// The cells are sized for the controls themselves (60 x 20 spin boxes in 65 x 23 cells), so
		/// each control takes no margin; with the default one a spin box is squeezed below its 60 x 20.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			e.Control.Margin = Padding.Empty;
			// The margin is cleared before base.OnControlAdded raises ControlAdded, so handlers of
			// that event already see the zero margin.
			base.OnControlAdded(e);
		}
	}
}
