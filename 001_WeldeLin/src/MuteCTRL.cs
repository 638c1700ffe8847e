/*
 * A single-checkbox control that exposes the box's state as IsChecked and re-raises the box's
 * CheckedChanged as its own event with this control as the sender. Any change to the box raises
 * the event, whether it comes from a click or from the IsChecked setter, because both paths go
 * through checkBox1's handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;




namespace WeldeLin
{
	public class MuteCTRL : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox checkBox1;
		private System.ComponentModel.IContainer components;

		public MuteCTRL()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}
		

		public bool IsChecked
		{
			get{return checkBox1.Checked;}
			set{checkBox1.Checked = value;}
		}
	
		public event EventHandler CheckedChanged;
		/// <summary>
		/// Does nothing when no handler is attached, so toggling the box before any subscriber
		/// exists is harmless.
		/// </summary>
		protected virtual void OnCheckedChanged()
		{
			EventArgs e = new EventArgs();
			
			if(CheckedChanged != null) CheckedChanged(this,e);
		}

 
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			OnCheckedChanged();
		}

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
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(2, 2);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(15, 14);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// MuteCTRL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox1);
			this.Name = "MuteCTRL";
			this.Size = new System.Drawing.Size(17, 17);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
