/*
 * A read-back panel whose Read button raises RequestValue, while two radio buttons choose whether
 * the two format boxes are enabled. The format boxes are kept summing to the word length, 28 bits
 * for "Sigma200" and 24 otherwise. Each edit recomputes the other box under the valuechanging
 * guard. Format edits raise no event, and returnnumber is never written here after setup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for ReadBackCtrl.
	/// </summary>
	public class ReadBackCtrl : System.Windows.Forms.UserControl
	{
		public WeldeLin.NewButton newButton1;
		public WeldeLin.NumericTextBox numericTextBox1;
		public WeldeLin.NumericTextBox numericTextBox2;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Only radioButton2 has a handler; as siblings the two buttons uncheck each other, so
		/// checking radioButton1 still reaches it.
		/// </summary>
		public System.Windows.Forms.RadioButton radioButton1;
		public System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label returnnumber;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public event EventHandler RequestValue;
		bool valuechanging = false;
		/// <summary>
		/// Compared exactly with "Sigma200". Any other value, including the empty default, gives a
		/// 24-bit word. Setting it bounds each format box by that word but does not resync them.
		/// </summary>
		string chiptype = "";

		public ReadBackCtrl()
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
			this.returnnumber = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.newButton1 = new WeldeLin.NewButton();
			this.numericTextBox2 = new WeldeLin.NumericTextBox();
			this.numericTextBox1 = new WeldeLin.NumericTextBox();
			this.SuspendLayout();
			// 
			// returnnumber
			// 
			this.returnnumber.BackColor = System.Drawing.SystemColors.Control;
			this.returnnumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.returnnumber.Dock = System.Windows.Forms.DockStyle.Top;
			this.returnnumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.returnnumber.ForeColor = System.Drawing.SystemColors.Highlight;
			this.returnnumber.Location = new System.Drawing.Point(0, 0);
			this.returnnumber.Name = "returnnumber";
			this.returnnumber.Size = new System.Drawing.Size(61, 14);
			this.returnnumber.TabIndex = 4;
			this.returnnumber.Text = "number";
			this.returnnumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label2.Location = new System.Drawing.Point(0, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 9);
			this.label2.TabIndex = 7;
			this.label2.Text = "format";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(45, 29);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(13, 13);
			this.radioButton1.TabIndex = 8;
			// 
			// radioButton2
			// 
			this.radioButton2.Checked = true;
			this.radioButton2.Location = new System.Drawing.Point(45, 54);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(13, 13);
			this.radioButton2.TabIndex = 9;
			this.radioButton2.TabStop = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label3.Location = new System.Drawing.Point(40, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 9);
			this.label3.TabIndex = 10;
			this.label3.Text = "HEX";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label4.Location = new System.Drawing.Point(40, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(20, 9);
			this.label4.TabIndex = 11;
			this.label4.Text = "Dbl";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// newButton1
			// 
			this.newButton1.ArrowUpOrDown = WeldeLin.ArrowDirection.Down;
			this.newButton1.BText = "Read";
			this.newButton1.ButtonColor = System.Drawing.Color.White;
			this.newButton1.ButtonDark = System.Drawing.Color.CornflowerBlue;
			this.newButton1.ButtonLight = System.Drawing.Color.PowderBlue;
			this.newButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newButton1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.newButton1.Location = new System.Drawing.Point(3, 17);
			this.newButton1.Name = "newButton1";
			this.newButton1.Pressed = false;
			this.newButton1.ShowArrow = false;
			this.newButton1.ShowText = true;
			this.newButton1.Size = new System.Drawing.Size(38, 21);
			this.newButton1.TabIndex = 2;
			this.newButton1.ButtonPressed += new System.EventHandler(this.newButton1_ButtonPressed);
			// 
			// numericTextBox2
			// 
			this.numericTextBox2.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox2.Decimals = 0;
			this.numericTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.numericTextBox2.Location = new System.Drawing.Point(22, 50);
			this.numericTextBox2.Maximum = 24;
			this.numericTextBox2.Minimum = 0;
			this.numericTextBox2.Name = "numericTextBox2";
			this.numericTextBox2.ShowAsRatio = false;
			this.numericTextBox2.Size = new System.Drawing.Size(20, 18);
			this.numericTextBox2.Suffix = "";
			this.numericTextBox2.TabIndex = 6;
			this.numericTextBox2.Text = "19";
			this.numericTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox2.Value = 19;
			this.numericTextBox2.ValueChanged += new System.EventHandler(this.numericTextBox2_ValueChanged);
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 0;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.numericTextBox1.Location = new System.Drawing.Point(0, 50);
			this.numericTextBox1.Maximum = 24;
			this.numericTextBox1.Minimum = 0;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(20, 18);
			this.numericTextBox1.Suffix = "";
			this.numericTextBox1.TabIndex = 5;
			this.numericTextBox1.Text = "5";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = 5;
			this.numericTextBox1.ValueChanged += new System.EventHandler(this.numericTextBox1_ValueChanged);
			// 
			// ReadBackCtrl
			// 
			this.Controls.Add(this.newButton1);
			this.Controls.Add(this.numericTextBox2);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.returnnumber);
			this.Name = "ReadBackCtrl";
			this.Size = new System.Drawing.Size(61, 68);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion



        public string ChipType
        {
            get{return chiptype;}
            // Example: switching to "Sigma200" raises both maxima to 28 while the boxes keep 5 and
            // 19, summing to 24 until one is edited.
            set{chiptype = value; numericTextBox1.Maximum = numericTextBox2.Maximum = value == "Sigma200" ? 28 : 24;}
        }

		protected virtual void OnRequestValue()
		{
			EventArgs e = new EventArgs();
			if (RequestValue != null)
			{
				RequestValue(this,e);
			}
		}

		private void newButton1_ButtonPressed(object sender, System.EventArgs e)
		{
			// Only forwards the press; fetching and showing a value is left to RequestValue
			// handlers.
			OnRequestValue();

		}

		/// <summary>
		/// radioButton2 sits by the Dbl label: when checked the format boxes are enabled on the
		/// Info color, otherwise grayed and disabled.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton2.Checked)
			{
				numericTextBox1.Enabled = true;
				numericTextBox2.Enabled = true;
				numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
				numericTextBox2.BackColor = System.Drawing.SystemColors.Info;
			}
			else
			{
				numericTextBox1.Enabled = false;
				numericTextBox2.Enabled = false;
				numericTextBox1.BackColor = System.Drawing.Color.Gray;
				numericTextBox2.BackColor = System.Drawing.Color.Gray;
			}
		}

		private void numericTextBox2_ValueChanged(object sender, System.EventArgs e)
		{
			if(!valuechanging)
			{
				valuechanging = true;
                // The chip type is read on every edit, so the pair follows the current word
                // length; with the default 24, a 19 here sets the other box to 5.
                if (ChipType != "Sigma200")
                {
                    numericTextBox1.Value = 24 - numericTextBox2.Value;
                }
                else
                {
                    numericTextBox1.Value = 28 - numericTextBox2.Value;
                }
			}
			valuechanging = false;

		}

		private void numericTextBox1_ValueChanged(object sender, System.EventArgs e)
		{
			if(!valuechanging)
			{
				valuechanging = true;
                if (ChipType != "Sigma200")
                {
                    numericTextBox2.Value = 24 - numericTextBox1.Value;
                }
                else
                {
                    numericTextBox2.Value = 28 - numericTextBox1.Value;
                }
			}
			valuechanging = false;
		}
	}
}
