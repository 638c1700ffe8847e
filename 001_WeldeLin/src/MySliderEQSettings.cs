/*
 * Provides a small always-on-top tool window for editing one equalizer band. A peaking panel and a
 * shelving panel sit at the same spot, and a combo box chooses which one is visible. Index folds
 * both choices into one number: 0 is peaking, while 1 and 2 are shelving with the panel's own
 * combo at entry 0 or 1. The Index setter pushes that choice into the combo boxes, and the combo
 * handlers push it back into Index. Coefficient changes in either panel surface as ParamChange,
 * and SetValues and GetValues move all panel settings through a Hashtable with fixed string keys.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.Data;

namespace WeldeLin
{
	public class MySliderEQSettings : System.Windows.Forms.Form, IUIControl
	{
		public Peaking peaking1;
		public Shelving2 shelving21;
		private int index;
		public System.Windows.Forms.ComboBox comboBox1;

		public int Index
		{
			get{return index;}
			set
			{
				// The equality check ends the loop: setting a combo box below fires its handler,
				// which assigns the same Index back and so returns at once.
				if(value !=index)
				{
					index=value;

					// Values outside 0 to 2 are stored and announced but leave both combo boxes
					// unchanged.
					switch(index)
					{
						case 0:
						{
							comboBox1.SelectedIndex=0;
							break;
						}
						case 1:
						{
							comboBox1.SelectedIndex=1;
							shelving21.comboBox1.SelectedIndex=0;
							break;
						}
						case 2:
						{
							comboBox1.SelectedIndex=1;
							shelving21.comboBox1.SelectedIndex=1;
							break;
						}
					}
					OnIndexChanged();
				}
			}
		}

		public event EventHandler IndexChanged;

		protected virtual void OnIndexChanged()
		{
			EventArgs em=new EventArgs();
			if(IndexChanged!=null)
			{
				IndexChanged(this,em);		
			}
		}

	
		private System.ComponentModel.Container components;
		private Hashtable hash1=new Hashtable();

		public MySliderEQSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Selecting the peaking entry at start runs comboBox1_SelectedIndexChanged, which
			// shows the peaking panel and hides the shelving one.
			comboBox1.SelectedIndex=0;
			// The shelving panel's own combo box is wired here, so picking a shelving type also
			// updates Index.
			shelving21.comboBox1.SelectedIndexChanged+=new EventHandler(comboBox2_SelectedIndexChanged);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.peaking1 = new WeldeLin.Peaking();
			this.shelving21 = new WeldeLin.Shelving2();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// peaking1
			// 
			this.peaking1.A1 = 0.24442000687122345;
			this.peaking1.A2 = 0.7530779838562012;
			this.peaking1.B0 = 1;
			this.peaking1.B1 = 0.24442000687122345;
			this.peaking1.B2 = 0.7530779838562012;
			this.peaking1.Boost = 0;
			this.peaking1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.peaking1.Frequency = 1000;
			this.peaking1.Gain = 0;
			this.peaking1.Location = new System.Drawing.Point(0, 32);
			this.peaking1.Name = "peaking1";
			this.peaking1.Q = 0;
			this.peaking1.Size = new System.Drawing.Size(152, 175);
			this.peaking1.TabIndex = 0;
			this.peaking1.CoefficientChanged += new System.EventHandler(this.peaking1_CoefChanged);
			// 
			// shelving21
			// 
			this.shelving21.A1 = 0;
			this.shelving21.A2 = 0;
			this.shelving21.B0 = 0;
			this.shelving21.B1 = 0;
			this.shelving21.B2 = 0;
			this.shelving21.Boost = 0;
			this.shelving21.Frequency = 1000;
			this.shelving21.Gain = 0;
			this.shelving21.Location = new System.Drawing.Point(0, 32);
			this.shelving21.Name = "shelving21";
			this.shelving21.Size = new System.Drawing.Size(152, 175);
			this.shelving21.Slope = 0;
			this.shelving21.TabIndex = 1;
			this.shelving21.CoefficientChanged += new System.EventHandler(this.shelving21_CoefChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
			this.comboBox1.Items.AddRange(new object[] {
                                                           "Peaking EQ",
														   "Shelving EQ"});
			this.comboBox1.Location = new System.Drawing.Point(7, 4);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(141, 21);
			this.comboBox1.TabIndex = 2;
			this.comboBox1.Text = "comboBox1";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// MySliderEQSettings
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(151, 201);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.shelving21);
			this.Controls.Add(this.peaking1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Location = new System.Drawing.Point(500, 500);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(157, 233);
			this.MinimizeBox = false;
			this.Name = "MySliderEQSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "EQ Settings";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBox1.SelectedIndex==0)
			{
				peaking1.Show();
				shelving21.Hide();
				Index=0;
			}
			else
			{
				peaking1.Hide();
				shelving21.Show();

				// Only shelving entries 0 and 1 map to an Index; any other selection leaves Index
				// as it was.
				if(shelving21.comboBox1.SelectedIndex==0)
				{
					Index=1;
				}

				if(shelving21.comboBox1.SelectedIndex==1)
				{
					Index=2;
				}
			}

		}

		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(shelving21.comboBox1.SelectedIndex==0)
			{
				Index=1;
			}

			if(shelving21.comboBox1.SelectedIndex==1)
			{
				Index=2;
			}
		}

		#region IUIControl Members

		public event EventHandler ParamChange;

		//raise the ParamChange event when a coefficient changes
		protected virtual void OnParamChange()
		{
			EventArgs em=new EventArgs();
			if(ParamChange!=null)
			{
				ParamChange(this,em);		
			}
		}

		private void shelving21_CoefChanged(object sender, System.EventArgs e)
		{
			OnParamChange();
		}

		private void peaking1_CoefChanged(object sender, System.EventArgs e)
		{
			OnParamChange();
		}

		public Hashtable ControlValueTable
		{
			get
			{
				return hash1;
			}
		}

		/// <summary>
		/// Each key must be present with the exact boxed type. Unboxing a missing entry throws
		/// NullReferenceException, and an int stored where a double is read throws
		/// InvalidCastException.
		/// </summary>
		public void SetValues(Hashtable hash)
		{
			//set the parameter based on the hashtable

			//peaking set
			peaking1.myslider1.MinimumY=(double)hash["peak_min"];
			peaking1.myslider1.MaximumY=(double)hash["peak_max"];
			peaking1.myslider1.XPosition=(double)hash["peak_freq"];
			peaking1.myslider1.Value=(double)hash["peak_boost"];
			peaking1.mySpinText1.CurrentValue=(double)hash["peak_gain"];
			peaking1.doubleKnob1.SumValue=(double)hash["peak_q"];
			peaking1.checkBox1.Checked=(bool)hash["peak_lock"];
			peaking1.myslider1.Resolution=(int)hash["peak_res"];

			//shelving set
			shelving21.myslider1.MinimumY=(double)hash["shelf_min"];
			shelving21.myslider1.MaximumY=(double)hash["shelf_max"];
			shelving21.myslider1.XPosition=(double)hash["shelf_freq"];
			shelving21.myslider1.Value=(double)hash["shelf_boost"];
			shelving21.mySpinText1.CurrentValue=(double)hash["shelf_gain"];
			shelving21.newknob1.Value=(double)hash["shelf_slope"];
			shelving21.comboBox1.SelectedIndex=(int)hash["shelf_type"];
			shelving21.myslider1.Resolution=(int)hash["shelf_res1"];
			shelving21.newknob1.Resolution=(int)hash["shelf_res2"];

			// Set last so that, when the peak/shelf combo handler runs, it reads the shelving type
			// already restored above and picks Index 1 or 2 from it.
			comboBox1.SelectedIndex=(int)hash["peak_or_shelf"];
		}

		/// <summary>
		/// Uses the same keys that SetValues reads.
		/// </summary>
		public Hashtable GetValues()
		{
			//hash the parameter
			Hashtable hash=new Hashtable();

			//peaking 
			hash["peak_min"]=peaking1.myslider1.MinimumY;
			hash["peak_max"]=peaking1.myslider1.MaximumY;
			hash["peak_freq"]=peaking1.myslider1.XPosition;
			hash["peak_boost"]=peaking1.myslider1.Value;
			hash["peak_gain"]=peaking1.mySpinText1.CurrentValue;
			hash["peak_q"]=peaking1.doubleKnob1.SumValue;
			hash["peak_lock"]=peaking1.checkBox1.Checked;
			hash["peak_res"]=peaking1.myslider1.Resolution;


			//shelving
			hash["shelf_min"]=shelving21.myslider1.MinimumY;
			hash["shelf_max"]=shelving21.myslider1.MaximumY;
			hash["shelf_freq"]=shelving21.myslider1.XPosition;
			hash["shelf_boost"]=shelving21.myslider1.Value;
			hash["shelf_gain"]=shelving21.mySpinText1.CurrentValue;
			hash["shelf_slope"]=shelving21.newknob1.Value;
			hash["shelf_type"]=shelving21.comboBox1.SelectedIndex;
			hash["shelf_res1"]=shelving21.myslider1.Resolution;
			hash["shelf_res2"]=shelving21.newknob1.Resolution;			

			hash["peak_or_shelf"]=comboBox1.SelectedIndex;

			return hash;

		}

		/// <summary>
		/// Forwards the flag to both panels, whether or not they are visible.
		/// </summary>
		public virtual void SuspendUpdate(bool bSuspend)
		{
			peaking1.SuspendUpdate(bSuspend);
			shelving21.SuspendUpdate(bSuspend);

		}

		#endregion
	}
}
