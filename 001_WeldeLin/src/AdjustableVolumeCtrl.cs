/*
 * Combines a vertical slider and two drop-downs into one volume setting: the slider's Y value
 * gives Level, the first list gives CurveType and the second gives TimeConstant. Changes to the
 * slider value or to either selection raise ParamsChanged, while changes to the slider's maximum,
 * minimum or resolution raise IndirectParamsChanged. SuspendUpdate passes the suspend flag on to
 * the slider and, when updates resume, raises both events so listeners can read every property
 * again.
 */
using System;
using System.Windows.Forms;
using Analog.Data;
using Analog;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for AdjustableVolumeCtrl.
	/// </summary>
	public class AdjustableVolumeCtrl : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		public WeldeLin.MySliderSimple mySliderSimple1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Remembers the last flag given to SuspendUpdate, so that the change from suspended to
		/// resumed can be detected.
		/// </summary>
		private bool _bSuspendUpdate = false;

		public AdjustableVolumeCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//EVENTS
			comboBox1.SelectedIndex=0;
			comboBox2.SelectedIndex=7;

			// Handlers are attached only after the default indices are set, so building the
			// control raises no ParamsChanged.
			comboBox1.SelectedIndexChanged+=new EventHandler(ChangingParams);
			comboBox2.SelectedIndexChanged+=new EventHandler(ChangingParams);
			mySliderSimple1.YValueChanged+=new EventHandler(ChangingParams);

			mySliderSimple1.MaxChanged +=new EventHandler( ChangingIndirectParams );
			mySliderSimple1.MinChanged +=new EventHandler( ChangingIndirectParams );
			mySliderSimple1.ResolutionChanged +=new EventHandler( ChangingIndirectParams );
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
			this.mySliderSimple1 = new WeldeLin.MySliderSimple();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = null;
			this.mySliderSimple1.CanEdit = true;
			this.mySliderSimple1.CanEditMax = true;
			this.mySliderSimple1.CanEditMin = true;
			this.mySliderSimple1.CanEditRes = true;
			this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(4, 0);
			this.mySliderSimple1.MajorTickFrequency = 10;
			this.mySliderSimple1.MajorTickPositions = null;
			this.mySliderSimple1.MajorTicks = true;
			this.mySliderSimple1.MajorTickValues = null;
			this.mySliderSimple1.MaximumX = 20000;
			this.mySliderSimple1.MaximumY = 0;
			this.mySliderSimple1.MaxMax = 100;
			this.mySliderSimple1.MinimumX = 20;
			this.mySliderSimple1.MinimumY = -100;
			this.mySliderSimple1.MinMin = -100;
			this.mySliderSimple1.MinorTickDivisions = 4;
			this.mySliderSimple1.MinorTickPositions = null;
			this.mySliderSimple1.MinorTicks = true;
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Resolution = 100;
			this.mySliderSimple1.ShowLabels = true;
			this.mySliderSimple1.Size = new System.Drawing.Size(53, 137);
			this.mySliderSimple1.TabIndex = 0;
			this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple1.Value = -100;
			this.mySliderSimple1.XPosition = 1000;
			this.mySliderSimple1.YPosition = 0;
			// 
			// comboBox1
			// 
			this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox1.Items.AddRange(new object[] {
														   "Linear",
														   "Const dB",
														   "RC-type"});
			this.comboBox1.Location = new System.Drawing.Point(0, 135);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(63, 20);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.Text = "comboBox1";
			// 
			// comboBox2
			// 
			this.comboBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox2.Items.AddRange(new object[] {
														   "0",
														   "1",
														   "2",
														   "3",
														   "4",
														   "5",
														   "6",
														   "7",
														   "8",
														   "9",
														   "10",
														   "11",
														   "12",
														   "13",
														   "14",
														   "15"});
			this.comboBox2.Location = new System.Drawing.Point(0, 156);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(63, 20);
			this.comboBox2.TabIndex = 2;
			this.comboBox2.Text = "comboBox2";
			// 
			// AdjustableVolumeCtrl
			// 
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.mySliderSimple1);
			this.Name = "AdjustableVolumeCtrl";
			this.Size = new System.Drawing.Size(64, 175);
			this.ResumeLayout(false);

		}
		#endregion

		private void ChangingParams(object sender, EventArgs e) 
		{
			OnParamsChanged();
		}

		private void ChangingIndirectParams(object sender, System.EventArgs e)
		{
			OnIndirectParamsChanged();
		}

		public event EventHandler ParamsChanged;

		protected virtual void OnParamsChanged()
		{
			EventArgs e = new EventArgs();
			if (ParamsChanged != null)
			{
				//Invokes the delegates. 
				ParamsChanged(this, e);
			}
		}	
		
		public event EventHandler IndirectParamsChanged;

		protected virtual void OnIndirectParamsChanged()
		{
			EventArgs e = new EventArgs();
			if (IndirectParamsChanged != null)
			{
				//Invokes the delegates. 
				IndirectParamsChanged( this, e );
			}
		}

		#region Public Params
		public double Level
		{
			get
			{
				return mySliderSimple1.Value;
			}
			set
			{
				mySliderSimple1.Value = value;
			}
		}

		public int TimeConstant
		{
			get
			{
				// The list holds "0" to "15", but the value is the index plus one, so the default
				// index 7 reads as 8 and the range is 1 to 16.
				return comboBox2.SelectedIndex+1;
			}
			set
			{
				// This is the inverse of the getter: 0 gives index -1, which clears the selection,
				// and any value above 16 makes ComboBox throw ArgumentOutOfRangeException.
				comboBox2.SelectedIndex=value-1;
			}
		}

		public int CurveType
		{
			get
			{
				return comboBox1.SelectedIndex;
			}
			set
			{
				comboBox1.SelectedIndex=value;
			}
		}
#endregion

		#region Indirect Params

		public double LevelMax
		{
			get
			{
				return mySliderSimple1.MaximumY;
			}
			set
			{
				mySliderSimple1.MaximumY = value;
			}
		}
		public double LevelMin
		{
			get
			{
				return mySliderSimple1.MinimumY;
			}
			set
			{
				mySliderSimple1.MinimumY = value;
			}
		}
		public int LevelRes
		{
			get
			{
				return mySliderSimple1.Resolution;
			}
			set
			{
				mySliderSimple1.Resolution = value;
			}
		}

		#endregion

		#region IUIControl Members

		public void SuspendUpdate(bool bSuspend)
		{
			if (mySliderSimple1 != null)
			{
				mySliderSimple1.SuspendUpdate(bSuspend);
			}

			// Events fire only when the flag goes from true to false, and repeated false calls add
			// nothing. IndirectParamsChanged goes first, so listeners see the new range and
			// resolution before the value.
			if (_bSuspendUpdate && !bSuspend)
			{
				_bSuspendUpdate = bSuspend; 
				OnIndirectParamsChanged();
				OnParamsChanged();
			}
			else
			{
				_bSuspendUpdate = bSuspend; 
			}
		}

		#endregion
	}
}
