/*
 * A tool window for choosing a filter type and editing its settings. It holds eleven
 * filter-editing panels stacked in the same area under a combo box, and the combo's selected index
 * decides which single panel is visible. Every panel's CoefficientChanged is routed through Change
 * into this form's own CoefficientChanged, so outside code listens in one place. A type switch
 * also raises that event. SuspendUpdate lets a caller batch several edits: events are held back
 * while the flag is set, and one event fires when it is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for FilterGroup.
	/// </summary>
	public class FilterGroup : System.Windows.Forms.Form, IUIControl
	{
		/// <summary>
		/// The panel fields below are created in the constructor, not in InitializeComponent. Each
		/// one is placed at the same location and shown or hidden by the combo box handler.
		/// </summary>
		private Peaking peak1;
		private Shelving2 shelf2;
		private General gen1;
		private BesselButter bb1;
		private TrebleBass tb1;
		public MyCombo comboBox1;
		private NewButton newButton1;
		private IIR iir1;
		private FirstOrderLowHigh firstord;
		/// <summary>
		/// Allpass, peaking and notch are three separate FrequencyQandGain instances, so each keeps
		/// its own settings even though they share a type.
		/// </summary>
		private FrequencyQandGain allpass;
		private FrequencyQandGain peaking;
		private FrequencyQandGain notch;
		private Chebyshev chebysv;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public int index;

		/// <summary>
		/// These read-only properties return the live panel objects, so a caller that changes a
		/// panel changes what this form shows and raises.
		/// </summary>
		public Peaking Peak
		{
			get
			{
				return(this.peak1);
			}
		}

		public Shelving2 Shelf2
		{
			get
			{
				return(this.shelf2);
			}
		}

		public General General
		{
			get
			{
				return(gen1);
			}
		}

		public BesselButter BB
		{
			get
			{
				return(bb1);
			}
		}

		public TrebleBass TB
		{
			get
			{
				return(tb1);
			}
		}

		public IIR Iir
		{
			get
			{
				return(iir1);
			}
		}

		public FirstOrderLowHigh FirstOrder
		{
			get
			{
				return(firstord);
			}
		}

		public FrequencyQandGain AllPass
		{
			get
			{
				return(allpass);
			}
		}

		public FrequencyQandGain Peaking
		{
			get
			{
				return(peaking);
			}
		}

		public FrequencyQandGain Notch
		{
			get
			{
				return(notch);
			}
		}

		public Chebyshev Chebysv
		{
			get
			{
				return(chebysv);
			}
		}

		/// <summary>
		/// The size is set first and then overwritten by the designer's ClientSize. Every panel
		/// must exist before any combo selection, because the selection handler calls Hide and Show
		/// on all eleven.
		/// </summary>
		public FilterGroup()
		{
			//
			// Required for Windows Form Designer support
			//
			this.Size = new System.Drawing.Size(152, 200);
			InitializeComponent();

			// Keeps this settings window above other windows while it is open.
			this.TopMost = true;

			peak1 = new Peaking();
			// Each panel is 152 by 175 pixels at y = 24, just under the 21-pixel-high combo box at
			// y = 0. All panels therefore overlap in one area, and visibility alone decides which
			// one is seen.
			this.peak1.Size = new System.Drawing.Size(152, 175);
			this.peak1.Location = new System.Drawing.Point(0, 24);
			this.peak1.SetDefault();
			shelf2 = new Shelving2();
			this.shelf2.Size = new System.Drawing.Size(152, 175);
			this.shelf2.Location = new System.Drawing.Point(0, 24);
			this.shelf2.SetDefault();
			gen1 = new General();
			this.gen1.Size = new System.Drawing.Size(152, 175);
			this.gen1.Location = new System.Drawing.Point(0, 24);
			this.gen1.SetDefault();
			bb1 = new BesselButter();
			this.bb1.Size = new System.Drawing.Size(152, 175);
			this.bb1.Location = new System.Drawing.Point(0, 24);
			this.bb1.SetDefault();
			tb1 = new TrebleBass();
			this.tb1.Size = new System.Drawing.Size(152, 175);
			this.tb1.Location = new System.Drawing.Point(0, 24);
			this.tb1.SetDefault();
			iir1 = new IIR();
			this.iir1.Size = new System.Drawing.Size(152, 175);
			this.iir1.Location = new System.Drawing.Point(0, 24);

			firstord = new FirstOrderLowHigh();
			this.firstord.Size = new System.Drawing.Size(152, 175);
			this.firstord.Location = new System.Drawing.Point(0, 24);
			
			allpass = new FrequencyQandGain();
			this.allpass.Size = new System.Drawing.Size(152, 175);
			this.allpass.Location = new System.Drawing.Point(0, 24);
			peaking = new FrequencyQandGain();
			this.peaking.Size = new System.Drawing.Size(152, 175);
			this.peaking.Location = new System.Drawing.Point(0, 24);
			notch = new FrequencyQandGain();
			this.notch.Size = new System.Drawing.Size(152, 175);
			this.notch.Location = new System.Drawing.Point(0, 24);

			chebysv = new Chebyshev();
			this.chebysv.Size = new System.Drawing.Size(152, 175);
			this.chebysv.Location = new System.Drawing.Point(0, 24);
			this.chebysv.SetDefault();
			// All panels start hidden, so until a type is picked the form shows only the combo box
			// with its "Select Type" text.
			this.Controls.AddRange(new System.Windows.Forms.Control[] {peak1,shelf2, gen1, bb1, tb1, iir1, 
																		firstord, allpass, peaking, notch, chebysv});
			this.peak1.Hide();
			this.shelf2.Hide();
			this.gen1.Hide();
			this.bb1.Hide();
			this.tb1.Hide();
			this.iir1.Hide();
			this.firstord.Hide();
			this.allpass.Hide();
			this.peaking.Hide();
			this.notch.Hide();
			this.chebysv.Hide();
			// Any coefficient edit in any panel ends up in Change, which raises this form's
			// CoefficientChanged, unless updates are suspended.
			this.iir1.CoefficientChanged += new System.EventHandler(this.Change);
			this.peak1.CoefficientChanged += new System.EventHandler(this.Change);
			this.shelf2.CoefficientChanged += new System.EventHandler(this.Change);
			this.gen1.CoefficientChanged += new System.EventHandler(this.Change);
			this.tb1.CoefficientChanged += new System.EventHandler(this.Change);
			this.bb1.CoefficientChanged += new System.EventHandler(this.Change);
			this.firstord.CoefficientChanged += new System.EventHandler(this.Change);
			this.allpass.CoefficientChanged += new System.EventHandler(this.Change);
			this.peaking.CoefficientChanged += new System.EventHandler(this.Change);
			this.notch.CoefficientChanged += new System.EventHandler(this.Change);
			this.chebysv.CoefficientChanged += new System.EventHandler(this.Change);
			this.Font = new Font("Microsoft Sans Serif",8.25f);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox1 = new MyCombo();
			this.newButton1 = new NewButton();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
			this.comboBox1.Items.AddRange(new object[] {
														   "Parametric",
														   "Shelving",
														   "General HP/LP/BP/BS",
														   "Butterworth/Bessel",
														   "Tone Control",
														   "IIR Coefficient",
														   "First Order Filters",
														   "All Pass",
														   "Peaking",
														   "Notch",
														   "Chebyshev"});
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.MaxDropDownItems = 10;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(154, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.Text = "Select Type";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// newButton1
			// 
			this.newButton1.ArrowUpOrDown = ArrowDirection.Down;
			this.newButton1.BText = "";
			this.newButton1.ButtonColor = System.Drawing.SystemColors.Info;
			this.newButton1.ButtonDark = System.Drawing.Color.Khaki;
			this.newButton1.ButtonLight = System.Drawing.Color.PaleGoldenrod;
			this.newButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newButton1.Location = new System.Drawing.Point(1, 1);
			this.newButton1.Name = "newButton1";
			this.newButton1.Pressed = false;
			this.newButton1.ShowArrow = true;
			this.newButton1.ShowText = false;
			this.newButton1.Size = new System.Drawing.Size(34, 20);
			this.newButton1.TabIndex = 6;
			this.newButton1.Visible = false;
			// 
			// FilterGroup
			// 
			this.ClientSize = new System.Drawing.Size(152, 203);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.newButton1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "FilterGroup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "General Filter Settings";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The index follows the order of the combo items: for example, 0 is Parametric, 5 is IIR
		/// Coefficient and 10 is Chebyshev. Each case shows one panel, hides the other ten, and
		/// raises a change so listeners recompute for the newly active type. An index of -1 matches
		/// no case and changes nothing.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(comboBox1.SelectedIndex)
			{
				case 0:
					this.peak1.Show();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
                    firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					this.Change(peak1, e);
					break;
				case 1:
					this.peak1.Hide();
					this.shelf2.Show();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					this.Change(shelf2, e);
					break;
				case 2:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Show();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					this.Change(gen1, e);
					break;
				case 3:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Show();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					this.Change(bb1, e);
					break;
				case 4: 
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Show();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					this.Change(tb1, e);
					break;
				case 5:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Show();
					firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					this.Change(iir1, e);
					break;
				case 6:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Show();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					this.Change(firstord,e);
					break;
				case 7:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Show();
					peaking.Hide();
					notch.Hide();
					chebysv.Hide();
					// Change ignores its sender, so the panel passed here does not affect the
					// event, which is always raised with this form as sender.
					this.Change(firstord,e);
					break;
				case 8:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Hide();
					peaking.Show();
					notch.Hide();
					chebysv.Hide();
					this.Change(firstord,e);

					break;
				case 9:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Show();
					chebysv.Hide();
					this.Change(firstord,e);

					break;
				case 10:
					this.peak1.Hide();
					this.shelf2.Hide();
					this.gen1.Hide();
					this.bb1.Hide();
					this.tb1.Hide();
					this.iir1.Hide();
					firstord.Hide();
					allpass.Hide();
					peaking.Hide();
					notch.Hide();
					chebysv.Show();
					this.Change(chebysv,e);

					break;
			}
		}

		/// <summary>
		/// The single handler for every panel's CoefficientChanged and for type switches. It
		/// discards sender and e, and it goes through OnCoefficientChanged so that the suspension
		/// flag is respected.
		/// </summary>
		private void Change(object sender, System.EventArgs e)
		{
			this.OnCoefficientChanged();
		}

		/// <summary>
		/// Copies the values of p2's child controls into p1's children, pairing them by position in
		/// Controls. It relies on both panels having the same child layout: p2 needs at least as
		/// many children, and each child at the same index must be of the same type, or the cast
		/// throws. Only exact types are matched, so a subclass of a listed control is skipped.
		/// </summary>
		private void UpdateControl(Control p1, Control p2)
		{
			for(int i = 0; i < p1.Controls.Count; i++)
			{
				if(p1.Controls[i].GetType() == typeof(newknob))
				{
					((newknob)p1.Controls[i]).Value = ((newknob)p2.Controls[i]).Value;
				}
				if(p1.Controls[i].GetType() == typeof(DoubleKnob))
				{
					((DoubleKnob)p1.Controls[i]).SumValue = ((DoubleKnob)p2.Controls[i]).SumValue;
				}
				if(p1.Controls[i].GetType() == typeof(MySpinText))
				{
					((MySpinText)p1.Controls[i]).CurrentValue = ((MySpinText)p2.Controls[i]).CurrentValue;
				}
				if(p1.Controls[i].GetType() == typeof(MyCombo))
				{
					((MyCombo)p1.Controls[i]).SelectedIndex = ((MyCombo)p2.Controls[i]).SelectedIndex;
				}
				if(p1.Controls[i].GetType() == typeof(MyNumericUpDown))
				{
					((MyNumericUpDown)p1.Controls[i]).Value = ((MyNumericUpDown)p2.Controls[i]).Value;
				}
				if(p1.Controls[i].GetType() == typeof(MySliderEQ))
				{
					((MySliderEQ)p1.Controls[i]).Value = ((MySliderEQ)p2.Controls[i]).Value;
					((MySliderEQ)p1.Controls[i]).XPosition = ((MySliderEQ)p2.Controls[i]).XPosition;
				}
			}
		}

        #region IUIControl Members

        public event System.EventHandler CoefficientChanged;
        /// <summary>
        /// While true, OnCoefficientChanged raises nothing. Edits made during that time produce no
        /// event until SuspendUpdate(false) is called.
        /// </summary>
        protected bool _bSuspendUpdate = false;/*for update suspension*/

        /// <summary>
        /// Raises CoefficientChanged only when a handler is attached and updates are not suspended.
        /// </summary>
        protected virtual void OnCoefficientChanged()
		{
			EventArgs e = new EventArgs();
			if(CoefficientChanged != null && !_bSuspendUpdate)
			{
				CoefficientChanged(this, e);
			}
		}

        /// <summary>
        ///True to suspend updates( as in more than one change at time)
        ///False to or all changes and enable updates
        ///</summary>
        /// <param name="bSuspend">True to suspend updates</param>
        public void SuspendUpdate( bool bSuspend)
        {
            // Forwards the suspension state to seven of the panels so their own change events are
            // also held back during a batch.
            peak1.SuspendUpdate(bSuspend);
            shelf2.SuspendUpdate(bSuspend);
            gen1.SuspendUpdate(bSuspend);
            tb1.SuspendUpdate(bSuspend);
            allpass.SuspendUpdate(bSuspend);
            peaking.SuspendUpdate(bSuspend);
            notch.SuspendUpdate(bSuspend);
			// The flag is cleared before OnCoefficientChanged is called, because otherwise that
			// call would still see the suspension and raise nothing. For example,
			// SuspendUpdate(true), then three panel edits, then SuspendUpdate(false) gives exactly
			// one event at the end. Calling SuspendUpdate(false) when not suspended raises
			// nothing.
			if(_bSuspendUpdate && !bSuspend )
			{
				_bSuspendUpdate = bSuspend;
				OnCoefficientChanged();
			}
			_bSuspendUpdate = bSuspend;

        }

        #endregion
	}
}
