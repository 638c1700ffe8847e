/*
 * A user control with two check boxes whose checked states are saved into serialization data and
 * restored from it, under the keys "check1" and "check2". The serialization constructor builds the
 * controls first, then copies the stored values into them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
namespace WeldeLin
{
	/// <summary>
	/// save test to test serialization
	/// </summary>
	[Serializable()] public class savetest : System.Windows.Forms.UserControl, ISerializable
	{
		public System.Windows.Forms.CheckBox checkBox1;
		public System.Windows.Forms.CheckBox checkBox2;
		private System.ComponentModel.Container components;

		public savetest()
		{
			InitializeComponent();
		}
		// serialize
		public savetest(SerializationInfo info, StreamingContext ctxt)
		{
			// This has to run before the reads below, because the check boxes are created here and
			// would otherwise still be null.
			InitializeComponent();
			checkBox1.Checked = (bool) info.GetValue("check1", typeof(bool));
			checkBox2.Checked = (bool) info.GetValue("check2", typeof(bool));
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These keys must match those read back in the serialization constructor.
			info.AddValue("check1", checkBox1.Checked);
			info.AddValue("check2", checkBox2.Checked);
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


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(24, 24);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "checkBox1";
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(23, 63);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "checkBox2";
			// 
			// savetest
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.checkBox2,
																		  this.checkBox1});
			this.Name = "savetest";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
