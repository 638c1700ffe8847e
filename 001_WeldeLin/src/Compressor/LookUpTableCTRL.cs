/*
 * A user control for editing a lookup table of doubles. A spin box sets how many points the table
 * has. A button opens or closes a separate TableEditorRMS window that works on the same array.
 * Point count, array length and spin value are kept in step through NumValues and
 * ChangeNumberOfValues. Edits coming back from the editor replace the array and raise
 * CurveChanged. A change in size also raises NumberOfPointsChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for LookUpTable.
	/// </summary>
	public class LookUpTableCTRL : System.Windows.Forms.UserControl
	{
		private MySpinText mySpinText1;
		private System.Windows.Forms.Button Graph;
		private TableEditorRMS editor;
		/// <summary>
		/// The table itself. Its length normally equals _numValues, but right after an editor save
		/// it can be longer until ChangeNumberOfValues trims it.
		/// </summary>
		private double[] values;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string ownername;
		/// <summary>
		/// Matches the spin box's designer value of 33, so the default constructor starts with the
		/// count and the spin box in agreement.
		/// </summary>
		private int _numValues =33;
		
		public string parent_cellname = "";
		public double table_default_val = 1.0;

		public LookUpTableCTRL()
		{
			InitializeComponent();
			values = new double[_numValues];
			for (int i=0;i<_numValues;i++)
			{
				values[i] =1;
			}
		}
		/// <summary>
		/// Every point starts at 1, not at table_default_val; that value is only used for slots
		/// added later by a resize.
		/// </summary>
		public LookUpTableCTRL(int numberofpoints)
		{
			InitializeComponent();
			_numValues = numberofpoints;
			values = new double[numberofpoints];
			mySpinText1.SetInitialValue = numberofpoints;
			for (int i=0;i<numberofpoints;i++)
			{
				values[i] =1;
			}
		}

		#region Properties
		public string OwnerName
		{
			set{ownername = value;}
		}
		public double[] Values
		{
			get{return values;}
			// Takes the caller's array itself and then syncs the count to its length. When the
			// count changes, ChangeNumberOfValues finds the length already equal, so only the spin
			// box is updated.
			set{values = value; NumValues = values.Length;}
		}
		public int NumValues
		{
			get{return _numValues;}
			set 
			{
				// The spin box is set before the comparison, so it shows the value even when the
				// count does not change.
				mySpinText1.CurrentValue = value;
				if (value != _numValues)
				{
					_numValues = value;
					ChangeNumberOfValues(_numValues);
				}
			}
		}
		#endregion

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mySpinText1 = new MySpinText();
			this.Graph = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 33;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1F;
			this.mySpinText1.Location = new System.Drawing.Point(0, 0);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 33;
			this.mySpinText1.SetMax = 800F;
			this.mySpinText1.SetMin = 2F;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 6;
			this.mySpinText1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// Graph
			// 
			this.Graph.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Graph.Location = new System.Drawing.Point(9, 23);
			this.Graph.Name = "Graph";
			this.Graph.Size = new System.Drawing.Size(48, 16);
			this.Graph.TabIndex = 7;
			this.Graph.Text = "Table";
			this.Graph.Click += new System.EventHandler(this.Graph_Click);
			// 
			// LookUpTableCTRL
			// 
			this.Controls.Add(this.Graph);
			this.Controls.Add(this.mySpinText1);
			this.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "LookUpTableCTRL";
			this.Size = new System.Drawing.Size(64, 42);
			this.ResumeLayout(false);

		}
		#endregion

		public event EventHandler CurveChanged;
		protected virtual void OnCurveChanged()
		{
			EventArgs e = new EventArgs();
			if (CurveChanged != null)
			{
				CurveChanged(this, e);
			}
		}
		public event EventHandler NumberOfPointsChanged;
		protected virtual void OnNumberOfPointsChanged()
		{
			EventArgs e = new EventArgs();
			if (NumberOfPointsChanged != null)
			{
				NumberOfPointsChanged(this, e);
			}
		}

		/// <summary>
		/// The button toggles the editor: one click opens it just under the button, and the next
		/// saves and closes it. Any exception during that save or close is swallowed.
		/// </summary>
		private void Graph_Click(object sender, System.EventArgs e)
		{
			if (editor == null)
			{
				editor = new TableEditorRMS(values, this);
				editor.TableChanged += new TableEditorRMS.TableChangeHandler(editor_TableChanged);
				System.Drawing.Point pp = Graph.PointToScreen(new System.Drawing.Point(2,2));
				
                editor.Location = new System.Drawing.Point(pp.X-2,pp.Y-2+Graph.Height);
				editor.Closing+=new System.ComponentModel.CancelEventHandler(this.editor_Closing);
				editor.Closed += new EventHandler(editor_Closed);
				editor.Text = editor.Text + " - " +  parent_cellname;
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
		public void CloseEditor()
		{
			if (editor != null)
			{
				editor.SaveValues();
				editor.Close();
				editor=null;
			}
		}
		Point clickpoint;
		private void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
				clickpoint = new Point(e.X, e.Y);
		}
		/// <summary>
		/// Clearing the reference lets the next click open a fresh editor, whether the window was
		/// closed by the button, by CloseEditor or by the user.
		/// </summary>
		private void editor_Closed(object sender, System.EventArgs e)
		{
			editor=null;
		}
		
		/// <summary>
		/// The editor's array replaces the stored one, so the editor and this control may hold the
		/// same array. The editor's array can hold more than its lines (e.g. when it saves again on
		/// closing after fewer lines were typed), so the table is cut to the count of lines.
		/// </summary>
		private void editor_TableChanged(object sender, double[] vals, int numValues)
		{
			values = vals;
			// The setter resizes only when the count differs from _numValues, so the explicit call
			// also covers an array of the wrong length. Example: count 33 and an editor array of
			// 40 gives no change in the setter, then ChangeNumberOfValues(33) cuts the array to
			// 33.
			NumValues = numValues;
			ChangeNumberOfValues(numValues);
			OnCurveChanged();
		}

		private void editor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			editor.SaveValues();
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			// The spin value is truncated to int and routed through NumValues, so the array resize
			// follows.
			NumValues = (int)mySpinText1.CurrentValue;
		}
		/// <summary>
		/// Resizes while keeping existing points and filling new ones with table_default_val.
		/// Example: 33 to 35 keeps indices 0–32 and sets 33 and 34 to the default, while 33 to 30
		/// drops the last three.
		/// </summary>
		public void ChangeNumberOfValues(int number)
		{
			if (number != values.Length)
			{	
				double[] vals = new double[values.Length];
				for (int i=0;i<values.Length;i++)
				{
					vals[i] = values[i];
				}
				values = new double[number];
				
				for (int i=0;i<number;i++)
				{
					values[i]=table_default_val;
				}
				for (int i=0;i<Math.Min(values.Length,vals.Length);i++)
				{
					values[i]=vals[i];
				}
				
				OnCurveChanged();
				OnNumberOfPointsChanged();
			}
			// Syncs the spin box and the stored count even when the array length already matched.
			if ((int)mySpinText1.CurrentValue != number)
			{
				mySpinText1.CurrentValue = number;
				_numValues = number;
			}
		}

		/// <summary>
		/// Write-only; it affects only slots added by later resizes, never existing values.
		/// </summary>
		public double TableDefaultVal
		{
			set
			{
				table_default_val = value;
			}
		}
	}
}
