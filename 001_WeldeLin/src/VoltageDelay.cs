/*
 * A control that offers a drop-down list of whole numbers from 1 upward, beside a time label.
 * Owners fill the list through Maximum or MaxValue. They read the choice and set the label through
 * the exposed ComboB and Time controls. A committed user selection raises MaximumChanged, and
 * opening the list raises DropDown. Selecting an item from code with SelectLastItem raises
 * neither, because SelectionChangeCommitted fires only for user actions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for VoltageDelay.
	/// </summary>
	public class VoltageDelay : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.ComboBox TimeDelayCmb;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label TimeLbl;
		private System.ComponentModel.Container components = null;
		public bool Initializing = false;
		int maxvalue;
		int maximum =1;

		public VoltageDelay()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();		
		}
		/// <summary>
		/// Exposes the inner combo box so owners can read SelectedItem or SelectedIndex.
		/// </summary>
		public ComboBox ComboB
		{
			get{return TimeDelayCmb;}
		}

		public Label Time
		{
			get{return TimeLbl;}
		}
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
			this.TimeDelayCmb = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TimeLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// TimeDelayCmb
			// 
			this.TimeDelayCmb.BackColor = System.Drawing.SystemColors.Info;
			this.TimeDelayCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TimeDelayCmb.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TimeDelayCmb.ForeColor = System.Drawing.Color.Gray;
			this.TimeDelayCmb.Location = new System.Drawing.Point(17, 1);
			this.TimeDelayCmb.MaxDropDownItems = 12;
			this.TimeDelayCmb.Name = "TimeDelayCmb";
			this.TimeDelayCmb.Size = new System.Drawing.Size(49, 20);
			this.TimeDelayCmb.TabIndex = 0;
			this.TimeDelayCmb.SelectionChangeCommitted += new System.EventHandler(this.TimeDelayCmb_SelectionChangeCommitted);
			this.TimeDelayCmb.DropDown += new System.EventHandler(this.TimeDelayCmb_DropDown);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(-4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 17);
			this.label1.TabIndex = 2;
			this.label1.Text = "Max";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TimeLbl
			// 
			this.TimeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TimeLbl.Location = new System.Drawing.Point(16, 24);
			this.TimeLbl.Name = "TimeLbl";
			this.TimeLbl.Size = new System.Drawing.Size(52, 13);
			this.TimeLbl.TabIndex = 5;
			this.TimeLbl.Text = "0 ms";
			// 
			// VoltageDelay
			// 
			this.Controls.Add(this.TimeLbl);
			this.Controls.Add(this.TimeDelayCmb);
			this.Controls.Add(this.label1);
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "VoltageDelay";
			this.Size = new System.Drawing.Size(68, 35);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears the list and refills it with 1 to value. For example, 4 gives the items 1, 2, 3,
		/// 4, and zero or a negative value leaves the list empty.
		/// </summary>
		public int Maximum
		{
			get{return maximum;}
			set
			{
				maximum = value;
				TimeDelayCmb.Items.Clear();
				for (int i=0;i<maximum;i++)
					TimeDelayCmb.Items.Add(i+1);
			}
		}
		/// <summary>
		/// On an empty list this sets SelectedIndex to −1, which clears the selection.
		/// </summary>
		public void SelectLastItem()
		{
			TimeDelayCmb.SelectedIndex = TimeDelayCmb.Items.Count-1;
		}
		

		/// <summary>
		/// Appends 1 to value after whatever items are already in the list, without clearing it
		/// first.
		/// </summary>
		public int MaxValue
		{
			get{return maxvalue;}
			set
			{
				maxvalue = value;
				for (int i=0;i<maxvalue;i++)
					TimeDelayCmb.Items.Add(i+1);
			}
		}
		public event EventHandler DelayChanged;
		protected virtual void OnDelayChanged()
		{
			EventArgs e = new EventArgs();
			if (DelayChanged!= null)
			{
				DelayChanged(this, e);
			}
		}
		public event EventHandler MaximumChanged;
		protected virtual void OnMaximumChanged()
		{
			EventArgs e = new EventArgs();
			if (MaximumChanged!= null)
			{
				MaximumChanged(this, e);
			}
		}
		public event EventHandler DropDown;
		protected virtual void OnDropDown()
		{
			EventArgs e = new EventArgs();
			if (DropDown!= null)
			{
				DropDown(this, e);
			}
		}

		private void TimeDelayCmb_DropDown(object sender, System.EventArgs e)
		{
			OnDropDown();
		}

		/// <summary>
		/// Only user-committed selections reach this handler, so it is the point where a user's
		/// pick becomes the MaximumChanged event.
		/// </summary>
		private void TimeDelayCmb_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			OnMaximumChanged();
		}
	}
}
