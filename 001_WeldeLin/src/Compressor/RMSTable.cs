/*
 * A small panel for setting an RMS time constant, a hold time and a decay, each in its own spin
 * box, with a button that opens or closes a TableEditorRMS window for a 33-entry table of doubles.
 * Each spin box change raises its own event (TCChanged, HoldChanged or DecayChanged). Table edits
 * coming back from the editor replace values and raise CurveChanged. Moving the time-constant box
 * also lowers the decay box's maximum to that value. The editor field is set while the window is
 * open and cleared when it closes, which is how the button works as a toggle.
 */
namespace WeldeLin.Compressor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class RMSTable : System.Windows.Forms.UserControl
    {
		/// <summary>
		/// Non-null only while an editor window is open; editor_Closed sets it back to null.
		/// </summary>
		TableEditorRMS editor;
		private System.Windows.Forms.Button Graph;
		private MySpinText mySpinText1;
		private MySpinText mySpinText2;
		private MySpinText mySpinText3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Starts as 33 ones and is handed to the editor as its table; editor_TableChanged may swap
		/// in the editor's own array.
		/// </summary>
		private double[] values;
		private System.ComponentModel.Container components = null;
		private string ownername;
		public string OwnerName
		{
			set{ownername = value;}
		}


		public double[] Values
		{
			get { return values; }
			set { values = value; }
		}

		private int maxtc = 1000;
		public int MaxTimeConstant
		{
			get { return maxtc; }
			set { maxtc = value; }
		}

		public double TimeConstant
		{
			get { return mySpinText1.CurrentValue; }
			set { mySpinText1.CurrentValue = value; }
		}

		public double HoldTime
		{
			get { return mySpinText2.CurrentValue; }
			set { mySpinText2.CurrentValue = value; }
		}
		
		public double Decay
		{
			get { return mySpinText3.CurrentValue; }
			set { mySpinText3.CurrentValue = value; }
		}

		/// <summary>
		/// Appended to the editor window's title after " - ".
		/// </summary>
		public string parent_cellname = "";

		public RMSTable()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Default table: 33 entries, all 1.
			values = new double[33];
			for (int i=0; i<33; i++)
				values[i] = 1;
								
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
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
			this.mySpinText2 = new MySpinText();
			this.mySpinText3 = new MySpinText();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Graph
			// 
			this.Graph.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Graph.Location = new System.Drawing.Point(1, 104);
			this.Graph.Name = "Graph";
			this.Graph.Size = new System.Drawing.Size(69, 20);
			this.Graph.TabIndex = 2;
			this.Graph.Text = "Show Table";
			this.Graph.Click += new System.EventHandler(this.Graph_Click);
			this.Graph.MouseDown += new MouseEventHandler(this.Graph_MouseDown);
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 70;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(5, 12);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 70;
			this.mySpinText1.SetMax = 1000;
			this.mySpinText1.SetMin = 10;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 5;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// mySpinText2
			// 
			this.mySpinText2.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText2.CurrentValue = 0;
			this.mySpinText2.Decimals = 0;
			this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText2.Increment = 1;
			this.mySpinText2.Location = new System.Drawing.Point(5, 46);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText2.SetInitialValue = 0;
			this.mySpinText2.SetMax = 2000;
			this.mySpinText2.SetMin = 0;
			this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(60, 20);
			this.mySpinText2.TabIndex = 6;
			this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText2_ValueChanged);
			// 
			// mySpinText3
			// 
			this.mySpinText3.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText3.CurrentValue = 4;
			this.mySpinText3.Decimals = 0;
			this.mySpinText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText3.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText3.Increment = 1;
			this.mySpinText3.Location = new System.Drawing.Point(5, 79);
			this.mySpinText3.Name = "mySpinText3";
			this.mySpinText3.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText3.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText3.SetInitialValue = 4;
			this.mySpinText3.SetMax = 1000;
			this.mySpinText3.SetMin = 0;
			this.mySpinText3.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText3.SetSpeed = 1;
			this.mySpinText3.Size = new System.Drawing.Size(60, 20);
			this.mySpinText3.TabIndex = 7;
			this.mySpinText3.ValueChanged += new System.EventHandler(this.mySpinText3_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(1, -1);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 14);
			this.label2.TabIndex = 8;
			this.label2.Text = "RMS TC (db/s)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 14);
			this.label3.TabIndex = 9;
			this.label3.Text = "Hold (ms)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(7, 67);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 14);
			this.label4.TabIndex = 10;
			this.label4.Text = "Decay (db/s)";
			// 
			// RMSTable
			// 
			this.Controls.Add(this.mySpinText3);
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.Graph);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "RMSTable";
			this.Size = new System.Drawing.Size(71, 128);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Each On... method builds a fresh EventArgs and raises its event only when at least one
		/// handler is attached.
		/// </summary>
		public event EventHandler CurveChanged;
		protected virtual void OnCurveChanged()
		{
			EventArgs e = new EventArgs();
			if(CurveChanged != null)
				CurveChanged(this, e);
		}

		public event EventHandler TCChanged;
		protected virtual void OnTCChanged()
		{
			EventArgs e = new EventArgs();
			if(TCChanged != null)
				TCChanged(this, e);
		}

		public event EventHandler HoldChanged;
		protected virtual void OnHoldChanged()
		{
			EventArgs e = new EventArgs();
			if(HoldChanged != null)
				HoldChanged(this, e);
		}
		
		public event EventHandler DecayChanged;
		protected virtual void OnDecayChanged()
		{
			EventArgs e = new EventArgs();
			if(DecayChanged != null)
				DecayChanged(this, e);
		}

		public event EventHandler LevelOnOff;
		protected virtual void OnLevelOnOff()
		{
			EventArgs e = new EventArgs();
			if(LevelOnOff != null)
				LevelOnOff(this, e);
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			// Decay is kept at or below the time constant: with TC lowered to 50 and decay at 70,
			// the decay maximum becomes 50 and its value is clamped to 50.
			mySpinText3.SetMax = mySpinText1.CurrentValue;
			if (mySpinText3.CurrentValue > mySpinText1.CurrentValue)
				mySpinText3.CurrentValue = mySpinText1.CurrentValue;
			OnTCChanged();
		}

		private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
		{
			OnHoldChanged();
		}

		private void mySpinText3_ValueChanged(object sender, System.EventArgs e)
		{
			OnDecayChanged();
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			OnLevelOnOff();
		}

		/// <summary>
		/// First click opens the editor; a click while it is open saves and closes it, and any
		/// exception from that is swallowed.
		/// </summary>
		private void Graph_Click(object sender, System.EventArgs e)
		{
			if (editor==null)
			{
				editor = new TableEditorRMS(values, this);
				editor.TableChanged	+= new TableEditorRMS.TableChangeHandler(editor_TableChanged);
				// Converting (2,2) to screen coordinates and then subtracting 2 gives the button's
				// top-left on screen, so adding Height puts the editor just below the button.
				Point p = Graph.PointToScreen(new Point(2,2));
				editor.Location = new Point(p.X-2, p.Y-2+Graph.Height);
				editor.Closing += new System.ComponentModel.CancelEventHandler(this.editor_Closing);
				editor.Closed += new EventHandler(this.editor_Closed);
				editor.Text += " - " + this.parent_cellname;
				editor.Show();
			}
			else
			{
				try
				{					
					editor.SaveValues();
					editor.Close();
				}
				catch
				{}

			}
		}

		/// <summary>
		/// Same save-and-close as a second button click, and it does nothing when no editor is
		/// open.
		/// </summary>
		public void CloseEditor()
		{
			if (editor != null)
			{
				try
				{
					editor.SaveValues();
					editor.Close();
				}
				catch
				{}
			}
		}
		private Point clickpoint;
		private void Graph_MouseDown(object sender, MouseEventArgs e)
		{
			clickpoint = new Point(e.X, e.Y);
		}

		private void editor_Closed(object sender, System.EventArgs e)
		{
			editor=null;
		}

		/// <summary>
		/// A table of a different length is copied into a new 33-entry array: 20 values leave the
		/// last 13 at 0, and 40 values keep only the first 33. A 33-entry array is adopted as-is,
		/// without copying.
		/// </summary>
		private void editor_TableChanged(object sender, double[] vals, int numValues)
		{
			if (vals.Length != 33)
			{
				this.values = new double[33];
				for (int i=0;i<Math.Min(vals.Length, 33); i++)
					values[i] = vals[i];
			}
			else
				values = vals;

			OnCurveChanged();
		}

		/// <summary>
		/// Saving here also covers an editor closed from its own window rather than from the
		/// button.
		/// </summary>
		private void editor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			editor.SaveValues();
		}

    }
}
