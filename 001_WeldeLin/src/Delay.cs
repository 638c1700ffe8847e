/*
 * A compact control for a delay length in samples: a drop-down list of maxima 1..n and a spinner
 * that holds the actual delay. Picking a maximum lowers the spinner's upper bound to that value
 * unless Initializing is set, and only user commits on the list raise MaximumChanged. Spinner
 * changes surface as DelayChanged, and opening the list surfaces as DropDown. Hosts fill the list
 * through Maximum or MaxValue before anything can be selected from it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace WeldeLin
{
	public class Delay : System.Windows.Forms.UserControl
	{
		#region " Global variables "
		
		private System.Windows.Forms.ComboBox comboBox1;
		private MySpinText mySpinText1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// While this is true, index changes on the list leave the spinner's range alone, so the
		/// list can be refilled or reselected without clamping the spinner.
		/// </summary>
		public bool Initializing = false;
		/// <summary>
		/// Holds the last value given to MaxValue. It is kept separately from maximum, which is the
		/// item count that Maximum last built.
		/// </summary>
		private int maxvalue   ;
		private int maximum = 1;
		#endregion 

		#region  Constructor 
		public Delay()
		{
			//
			// Required for Windows form designer support
			//
			InitializeComponent();
			// Overrides the designer range of 0..10000, so the spinner is pinned to 1 until a
			// maximum is chosen.
			mySpinText1.SetMin = 1 ;
			mySpinText1.SetMax = 1 ;

		}

		#endregion 

		#region  Properties 

		public ComboBox ComboB
		{
			get
			{
				return comboBox1 ;
			}
		}

		public Label LabelSamps
		{
			get
			{
				return label3 ;
			}
		}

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
	
		#endregion 

		#region " Designer generated code "
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.mySpinText1 = new MySpinText();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox1.ForeColor = System.Drawing.Color.Gray;
			this.comboBox1.Location = new System.Drawing.Point(20, -1);
			this.comboBox1.MaxDropDownItems = 12;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(59, 20);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.right;
			this.mySpinText1.CurrentValue = 0;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(20, 21);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 0;
			this.mySpinText1.SetMax = 10000;
			this.mySpinText1.SetMin = 0;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 1;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(-2, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 14);
			this.label1.TabIndex = 2;
			this.label1.Text = "Max";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(-2, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 11);
			this.label2.TabIndex = 3;
			this.label2.Text = "Real";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(18, 41);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 14);
			this.label3.TabIndex = 5;
			this.label3.Text = "( In samples )";
			// 
			// Delay
			// 
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "Delay";
			this.Size = new System.Drawing.Size(80, 53);
			this.ResumeLayout(false);

		}
		#endregion 

		#region  Max  delay  

		public int Maximum
		{
			get
			{
				return maximum ;
			}
			set
			{
				maximum = value ;
				// The list is rebuilt from scratch: Maximum = 3 yields items 1, 2 and 3 at indexes
				// 0..2, and zero or a negative value leaves the list empty.
				comboBox1.Items.Clear();
				for (int i = 0 ;i < maximum ; i ++)
				{
					comboBox1.Items.Add(i + 1);
				}
			}
		}

		public void SelectLastItem()
		{
			// This programmatic selection fires SelectedIndexChanged, so the spinner's maximum
			// follows the last item. It does not fire SelectionChangeCommitted, so MaximumChanged
			// is not raised. On an empty list it sets index -1, which clears the selection.
			comboBox1.SelectedIndex = comboBox1.Items.Count - 1 ;
		}

		public int MaxValue
		{
			get
			{
				return maxvalue ;
			}
			set
			{
				maxvalue = value ;
				// Unlike Maximum, this appends to the existing items instead of clearing them, and
				// then sets the spinner range to 1..maxvalue.
				for (int i = 0; i < maxvalue ; i ++)
				{
					comboBox1.Items.Add(i + 1);
				}
				mySpinText1.SetMax = maxvalue  ;
				mySpinText1.SetMin = 1 ;
	
			}
		}

		public double DelayValue
		{
			get
			{
				return mySpinText1.CurrentValue ; 
			}
			set
			{
				mySpinText1.CurrentValue = value ;
			}
		}


		#endregion 

		#region  events 
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!Initializing)
			{
				// Items hold 1..n in order, so the index plus one is the chosen value: choosing
				// item 5 (index 4) caps the spinner at 5.
				mySpinText1.SetMax  = comboBox1.SelectedIndex + 1; 
			}
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnDelayChanged() ;
		}
		#endregion 

		#region  Events 

		public event EventHandler DelayChanged;

		// The OnDelayChanged event method.
		protected virtual void OnDelayChanged()
		{
			EventArgs e = new EventArgs();

			if (DelayChanged != null)
				DelayChanged(this, e);
		}

		public event EventHandler MaximumChanged;

		protected virtual void OnMaximumChanged()
		{
			EventArgs e = new EventArgs();

			if (MaximumChanged != null)
				MaximumChanged(this, e);
		}
		#endregion

		#region  More events 

		public event EventHandler DropDown;

		protected virtual void OnDropDown()
		{
			EventArgs e = new EventArgs();

			if (DropDown != null)
				DropDown(this, e);
		}
 
		private void comboBox1_DropDown(object sender, System.EventArgs e)
		{
			OnDropDown(); 
		}

		private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// SelectionChangeCommitted fires only for user choices, so MaximumChanged reports user
			// edits and not programmatic selection.
			OnMaximumChanged() ;
		}

		#endregion 	
	}
}
