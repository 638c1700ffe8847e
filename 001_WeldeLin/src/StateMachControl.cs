/*
 * Holds two spin boxes whose values are exposed as Tolerance1 and Tolerance2, each set up with
 * SetMin -134217728, SetMax 134217728 and no decimals. Both spin boxes report changes through one
 * handler, so SpinChanged fires when either changes, without saying which.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WeldeLin
{
	public class StateMachControl : System.Windows.Forms.UserControl
	{
		public MySpinText mySpinText1;
		public MySpinText mySpinText2;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reads and writes the left spin box directly; no copy is kept here.
		/// </summary>
		public double Tolerance1
		{
			get
			{
				return mySpinText1.CurrentValue;
			}
			set
			{
				mySpinText1.CurrentValue = value;
			}
		}

		/// <summary>
		/// Same as Tolerance1, for the right spin box.
		/// </summary>
		public double Tolerance2
		{
			get
			{
				return mySpinText2.CurrentValue;
			}
			set
			{
				mySpinText2.CurrentValue = value;
			}
		}

		public StateMachControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this.mySpinText1 = new MySpinText();
			this.mySpinText2 = new MySpinText();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();

			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 1;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = Color.Gray;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(-1, 6);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = Color.ForestGreen;
			this.mySpinText1.SetInitialValue = 1;
			this.mySpinText1.SetMax = 134217728;
			this.mySpinText1.SetMin = -134217728;
			this.mySpinText1.SetSelectColor = Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(68, 20);
			this.mySpinText1.TabIndex = 3;
			this.mySpinText1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);

			this.mySpinText2.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText2.CurrentValue = 1;
			this.mySpinText2.Decimals = 0;
			this.mySpinText2.ForeColor = Color.Gray;
			this.mySpinText2.Increment = 1;
			this.mySpinText2.Location = new System.Drawing.Point(65, 6);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText2.SetButtonColor = Color.DarkCyan;
			this.mySpinText2.SetInitialValue = 1;
			this.mySpinText2.SetMax = 134217728;
			this.mySpinText2.SetMin = -134217728;
			this.mySpinText2.SetSelectColor = Color.Yellow;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(68, 20);
			this.mySpinText2.TabIndex = 4;
			this.mySpinText2.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);

			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = Color.IndianRed;
			this.label1.Location = new System.Drawing.Point(39, -4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 14);
			this.label1.TabIndex = 5;
			this.label1.Text = ">";
			
			this.label2.Enabled = false;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = Color.IndianRed;
			this.label2.Location = new System.Drawing.Point(106, -4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 12);
			this.label2.TabIndex = 6;
			this.label2.Text = "<";

			this.Controls.Add(mySpinText2);
			this.Controls.Add(mySpinText1);
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			
			this.Name = "StateMachControl";
			this.Size = new System.Drawing.Size(131, 26);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handling
		/// <summary>
		/// Carries empty event arguments; read Tolerance1 and Tolerance2 to learn the new values.
		/// </summary>
		public event EventHandler SpinChanged;
		protected virtual void OnSpinChanged()
		{

			EventArgs e = new EventArgs();

			if(SpinChanged != null )
			{
				//Invokes the delegates. 
				SpinChanged(this, e);
			}
		}

		/// <summary>
		/// InitializeComponent wires this handler to the ValueChanged event of both spin boxes.
		/// </summary>
		private void mySpinText1_ValueChanged(object sender, EventArgs e)
		{
			this.OnSpinChanged();
		}
		#endregion

	}
}
