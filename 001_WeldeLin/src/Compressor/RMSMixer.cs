/*
 * Holds two curve tables of 33 entries each, an RMS time constant and a step value, and lets the
 * user edit each table in its own floating TableEditorRMS window. Each Graph button toggles its
 * editor. The first click creates and shows the window under the Graph button, and the next click
 * saves and closes it. The window's Closed handler then clears the field, so a later click builds
 * a fresh editor. Edited tables come back through TableChanged, replace the stored array and raise
 * CurveChangedEditor1 or CurveChangedEditor2. Spin-box and text-box changes are relayed as
 * TCChanged and StepChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for RMSMixer.
	/// </summary>
	public class RMSMixer : System.Windows.Forms.UserControl
	{
		private TableEditorRMS editor;
		private TableEditorRMS editor2;
		private System.Windows.Forms.Button Graph;
		private MySpinText mySpinText1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The first table. It starts as 33 entries of 0.5, and the array reference is swapped
		/// whole whenever the first editor reports a change.
		/// </summary>
		private double[] values;
		private double[] values2;
		private System.ComponentModel.Container components = null;
		private string ownername;
		private System.Windows.Forms.Button Graph2;
		private System.Windows.Forms.Label label1;
		public NumericTextBox numericTextBox1;
		/// <summary>
		/// Appended to each editor's title as " - " plus this name, so the empty default leaves the
		/// title ending in " - ".
		/// </summary>
		public string parent_cellname="";
		int maxtc=1000;

		public string OwnerName { set { ownername=value; }}
		/// <summary>
		/// Returns the stored array itself, and Graph_Click hands this same reference to the
		/// editor's constructor.
		/// </summary>
		public double[] Values
		{
			get { return values; } 
			set { values=value; }
		}
		public double[] Values2
		{
			get { return values2; } 
			set { values2=value; }
		}
		/// <summary>
		/// Read straight from numericTextBox1, whose designer range is 1 to 23 with 8 as the
		/// default.
		/// </summary>
		public double Step
		{
			get { return numericTextBox1.Value; } 
			set { numericTextBox1.Value=value; }
		}
		public int MaxTimeConstant
		{
			get { return maxtc; }
			set { maxtc=value; }
		}

		/// <summary>
		/// Backed by mySpinText1, whose designer range is 10 to 1000 with a default of 125.
		/// </summary>
		public double TimeConstant
		{
			get { return mySpinText1.CurrentValue; }
			set { mySpinText1.CurrentValue=value; }
		}

		public RMSMixer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These defaults are filled in after InitializeComponent, and no CurveChanged event is
			// raised for them.
			values=new double[33];
			values2=new double[33];
			for (int i=0;i<33;i++)
			{
				values[i]=0.5;
                values2[i]=0.5;
			}

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Graph = new System.Windows.Forms.Button();
			this.mySpinText1 = new MySpinText();
			this.label2 = new System.Windows.Forms.Label();
			this.Graph2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.numericTextBox1 = new NumericTextBox();
			this.SuspendLayout();
			// 
			// Graph
			// 
			this.Graph.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Graph.Location = new System.Drawing.Point(2,66);
			this.Graph.Name = "Graph";
			this.Graph.Size = new System.Drawing.Size(69, 20);
			this.Graph.TabIndex = 2;
			this.Graph.Text = "Table 1 (lin)";
			this.Graph.Click += new System.EventHandler(Graph_Click);
			this.Graph.MouseDown += new MouseEventHandler(Graph_MouseDown);
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 125;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(5, 15);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 125;
			this.mySpinText1.SetMax = 1000;
			this.mySpinText1.SetMin = 10;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 5;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(2, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 14);
			this.label2.TabIndex = 8;
			this.label2.Text = "RMS TC (db/s)";
			// 
			// Graph2
			// 
			this.Graph2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Graph2.Location = new System.Drawing.Point(2, 88);
			this.Graph2.Name = "Graph2";
			this.Graph2.Size = new System.Drawing.Size(69, 20);
			this.Graph2.TabIndex = 11;
			this.Graph2.Text = "Table 2 (lin)";
			this.Graph2.Click += new System.EventHandler(Graph2_Click);
			this.Graph2.MouseDown += new MouseEventHandler(Graph_MouseDown);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.DarkGray;
			this.label1.Location = new System.Drawing.Point(13, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "step";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.Color.DarkGray;
			this.numericTextBox1.Location = new System.Drawing.Point(14, 47);
			this.numericTextBox1.Maximum = (double)23;
			this.numericTextBox1.Minimum = (double)1;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(48, 18);
			this.numericTextBox1.Suffix = "";
			this.numericTextBox1.TabIndex = 12;
			this.numericTextBox1.Text = "8";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = (double)8;
			this.numericTextBox1.ValueChanged += new EventHandler(numericTextBox1_ValueChanged);
			
			// 
			// RMSMixer
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.Graph2);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.Graph);
			this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "RMSMixer";
			this.Size = new System.Drawing.Size(73, 110);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised after the first editor hands back a table, and subscribers read Values to get it.
		/// </summary>
		public event EventHandler CurveChangedEditor1;
		protected virtual void OnCurveChangedEditor1()
		{
			EventArgs e=new EventArgs();
			if (CurveChangedEditor1!=null)
				CurveChangedEditor1(this,e);
		}

		public event EventHandler CurveChangedEditor2;
		protected virtual void OnCurveChangedEditor2()
		{
			EventArgs e=new EventArgs();
			if (CurveChangedEditor2!=null)
				CurveChangedEditor2(this,e);
		}
	
		public event EventHandler TCChanged;
		protected virtual void OnTCChanged()
		{
			EventArgs e=new EventArgs();
			if (TCChanged!=null)
				TCChanged(this,e);
		}

		public event EventHandler StepChanged;
		protected virtual void OnStepChanged()
		{
			EventArgs e=new EventArgs();
			if (StepChanged!=null)
				StepChanged(this,e);
		}
		
		


		/// <summary>
		/// A null editor means no window is open for table 1. Any exception from saving or closing
		/// an open editor is swallowed, so the click itself does not throw.
		/// </summary>
		private void Graph_Click(object sender, System.EventArgs e)
		{
			if (editor==null)
			{
				editor=new TableEditorRMS(values,this);

				editor.TableChanged+=new TableEditorRMS.TableChangeHandler(editor_TableChanged);

				Point p=this.Graph.PointToScreen(new Point(2,2));
				// PointToScreen of (2,2), shifted back by 2, gives the button's screen origin, and
				// adding its height puts the editor just below it. For example, a button at screen
				// (100,200) that is 20 high places the editor at (100,220).
				editor.Location=new Point(p.X-2,p.Y-2+this.Graph.Height);

				editor.Closing+=new System.ComponentModel.CancelEventHandler(editor_Closing);
				editor.Closed+=new EventHandler(editor_Closed);
				editor.Text+=" - "+parent_cellname;
				editor.Show();

			}
			else
			{
				try
				{
					editor.SaveValues();
					editor.Close();
				}
				catch{}
			}
		}

		/// <summary>
		/// Clearing the field is what makes the next Graph click create a new editor instead of
		/// closing a finished one.
		/// </summary>
		private void editor_Closed(object sender, System.EventArgs e)
		{
			editor=null;
		}

		private void editor2_Closed(object sender, System.EventArgs e)
		{
			editor2=null;
		}

		/// <summary>
		/// Takes the editor's array as the new first table, then notifies listeners.
		/// </summary>
		private void editor_TableChanged(object sender, double[] vals, int numValues)
		{
			values=vals;
			OnCurveChangedEditor1();
		}
		private void editor2_TableChanged(object sender, double[] vals, int numValues)
		{
			values2=vals;
			OnCurveChangedEditor2();
		}

		/// <summary>
		/// Saving on Closing also commits edits when the window is closed from its own title bar.
		/// On the button path SaveValues therefore runs twice, once before Close and once here.
		/// </summary>
		private void editor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			editor.SaveValues();
		}
		private void editor2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			editor2.SaveValues();
		}

		/// <summary>
		/// Works the same way for the second table, but positions the window from the Graph button,
		/// not Graph2, so both editors open at the same spot.
		/// </summary>
		private void Graph2_Click(object sender, System.EventArgs e)
		{
			if (editor2==null)
			{
				editor2=new TableEditorRMS(values2, this);

				editor2.TableChanged+=new TableEditorRMS.TableChangeHandler(editor2_TableChanged);

				Point p=this.Graph.PointToScreen(new Point(2,2));
				editor2.Location=new Point(p.X-2,p.Y-2+this.Graph.Height);

				editor2.Closing+=new System.ComponentModel.CancelEventHandler(editor2_Closing);
				editor2.Closed+=new EventHandler(editor2_Closed);
				editor2.Text+=" - "+parent_cellname;
				editor2.Show();
			}
			else
			{
				try
				{
					editor2.SaveValues();
					editor2.Close();
				}
				catch{}
			}
		}


		private void numericTextBox1_ValueChanged(object sender, System.EventArgs e)
		{
			OnStepChanged();
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnTCChanged();
		}

		Point clickpoint;
		private void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			clickpoint=new Point(e.X,e.Y);
			
		}
	}

}
