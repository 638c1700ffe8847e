/*
 * A composite control for a counter's settings: an on/off switch, a step spin box (1 to 10000),
 * Init and Max numeric fields, and a Reset button. It holds no counting logic of its own. Each
 * child's change or click is re-raised as this control's own event, with the control as sender, so
 * owners can subscribe to one object and read the current settings through the wrapper properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for CounterCtrl.
	/// </summary>
	public class CounterCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// These children are public, so outside code can also reach them directly, not only
		/// through the properties and events below.
		/// </summary>
		public Switch switch1;
		public MySpinText mySpinText1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public MyNumericUpDown MaxValue;
		private System.Windows.Forms.Label label3;
		public MyNumericUpDown InitValSpinText;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CounterCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// A double, taken from the spin box, while InitVal and MaxCountValue are decimals from the
		/// numeric fields.
		/// </summary>
		public double Steps
		{
			get{return mySpinText1.CurrentValue;}
			set{mySpinText1.CurrentValue=value;}
		}
		/// <summary>
		/// Reads and writes the Init field directly; setting it from code changes the field just as
		/// typing would.
		/// </summary>
		public decimal InitVal
		{
			get{return InitValSpinText.Value;}
			set{InitValSpinText.Value=value;}
		}
		public decimal MaxCountValue
		{
			get{return MaxValue.Value;}
			set{MaxValue.Value=value;}
		}
		public bool OnOffSW
		{
			get{return switch1.On;}
			set{switch1.On=value;}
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
			this.switch1 = new Switch();
			this.mySpinText1 = new MySpinText();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.InitValSpinText = new MyNumericUpDown();
			this.MaxValue = new MyNumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.InitValSpinText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxValue)).BeginInit();
			this.SuspendLayout();
			// 
			// switch1
			// 
			this.switch1.Location = new System.Drawing.Point(63, 2);
			this.switch1.Name = "switch1";
			this.switch1.OffColor = System.Drawing.Color.DarkGreen;
			this.switch1.On = false;
			this.switch1.OnColor = System.Drawing.Color.MediumSeaGreen;
			this.switch1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.switch1.Size = new System.Drawing.Size(20, 37);
			this.switch1.TabIndex = 0;
			this.switch1.OnOffChanged += new System.EventHandler(this.switch1_OnOffChanged);
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 1;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1F;
			this.mySpinText1.Location = new System.Drawing.Point(1, 42);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.ForestGreen;
			this.mySpinText1.SetInitialValue = 1;
			this.mySpinText1.SetMax = 10000;
			this.mySpinText1.SetMin = 1;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 2;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.LightGreen;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.button1.Location = new System.Drawing.Point(23, 0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(38, 18);
			this.button1.TabIndex = 3;
			this.button1.Text = "Reset";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label1.Location = new System.Drawing.Point(59, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 14);
			this.label1.TabIndex = 4;
			this.label1.Text = "Step";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label2.Location = new System.Drawing.Point(2, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(19, 14);
			this.label2.TabIndex = 6;
			this.label2.Text = "Init";
			// 
			// InitValSpinText
			// 
			this.InitValSpinText.BackColor = System.Drawing.SystemColors.Info;
			this.InitValSpinText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.InitValSpinText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InitValSpinText.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.InitValSpinText.Location = new System.Drawing.Point(1, 22);
			this.InitValSpinText.Maximum = new decimal(new int[] {
																	 268435456,
																	 0,
																	 0,
																	 0});
			this.InitValSpinText.Name = "InitValSpinText";
			this.InitValSpinText.Size = new System.Drawing.Size(63, 18);
			this.InitValSpinText.TabIndex = 8;
			this.InitValSpinText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.InitValSpinText.ValueChanged += new System.EventHandler(this.InitValSpinText_ValueChanged);
			// 
			// MaxValue
			// 
			this.MaxValue.BackColor = System.Drawing.SystemColors.Info;
			this.MaxValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MaxValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaxValue.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.MaxValue.Location = new System.Drawing.Point(0, 65);
			this.MaxValue.Maximum = new decimal(new int[] {
															  134217727,
															  0,
															  0,
															  0});
			this.MaxValue.Name = "MaxValue";
			this.MaxValue.Size = new System.Drawing.Size(64, 18);
			this.MaxValue.TabIndex = 9;
			this.MaxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.MaxValue.Value = new decimal(new int[] {
															134217727,
															0,
															0,
															0});
			this.MaxValue.ValueChanged += new System.EventHandler(this.MaxValue_ValueChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label3.Location = new System.Drawing.Point(63, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 14);
			this.label3.TabIndex = 10;
			this.label3.Text = "Max";
			// 
			// CounterCtrl
			// 
			this.Controls.Add(this.switch1);
			this.Controls.Add(this.MaxValue);
			this.Controls.Add(this.InitValSpinText);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Name = "CounterCtrl";
			this.Size = new System.Drawing.Size(84, 85);
			((System.ComponentModel.ISupportInitialize)(this.InitValSpinText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxValue)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void switch1_OnOffChanged(object sender, System.EventArgs e)
		{
			OnOnOffChanged();
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnSpinChanged();
		}

		/// <summary>
		/// Reset only raises ButtonClicked; whatever reset happens is left to the subscriber.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			OnButtonClicked();
		}

		private void InitValSpinText_ValueChanged(object sender, System.EventArgs e)
		{
			OnInitValSpinChanged();
		}

		public event EventHandler OnOffChanged;
		protected virtual void OnOnOffChanged()
		{
			EventArgs e = new EventArgs();
			if (OnOffChanged != null)
			{
				OnOffChanged(this, e);
			}
		}
		public event EventHandler SpinChanged;
		protected virtual void OnSpinChanged()
		{
			EventArgs e = new EventArgs();
			if (SpinChanged != null)
			{
				SpinChanged(this, e);
			}
		}
		public event EventHandler InitValSpinChanged;
		protected virtual void OnInitValSpinChanged()
		{
			EventArgs e = new EventArgs();
			if (InitValSpinChanged != null)
			{
				InitValSpinChanged(this, e);
			}
		}
		/// <summary>
		/// Raised from MaxValue_ValueChanged below whenever the Max field's value changes.
		/// </summary>
		public event EventHandler MaxValueChanged;
		protected virtual void OnMaxValueChanged()
		{
			EventArgs e = new EventArgs();
			if (MaxValueChanged != null)
			{
				MaxValueChanged(this, e);
			}
		}
		public event EventHandler ButtonClicked;
		protected virtual void OnButtonClicked()
		{
			EventArgs e = new EventArgs();
			if (ButtonClicked != null)
			{
				ButtonClicked(this, e);
			}
		}

		private void MaxValue_ValueChanged(object sender, System.EventArgs e)
		{
			OnMaxValueChanged();
		}
	}
}
