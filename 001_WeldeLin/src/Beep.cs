/*
 * Lets the user pick a frequency between 0 and 20000 Hz, with a default of 1000, and press a
 * button. A change in the spin control copies the value into the cached freq through Frequency and
 * then raises FrequencyChanged. The button's own ButtonPressed event is passed on as
 * ButtonPressed, and its raw mouse down and up are passed on as ButtonDown and ButtonUp.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.Data;

namespace WeldeLin {
    /// <summary>
    /// Summary description for Beep.
    /// </summary>
    public class Beep : System.Windows.Forms.UserControl {
        private WeldeLin.MySpinText mySpinText1;
        private WeldeLin.NewButton newButton1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the cached frequency that Frequency returns; it starts at 1000 to match the spin
        /// control's initial value.
        /// </summary>
        double freq = 1000.0;


        public Beep() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // These mouse hooks are separate from the ButtonPressed hook set in
            // InitializeComponent, so one click can raise ButtonDown, ButtonPressed and ButtonUp
            // to subscribers.
            newButton1.MouseDown += new MouseEventHandler(newButton1_MouseDown);
            newButton1.MouseUp += new MouseEventHandler(newButton1_MouseUp);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.newButton1 = new WeldeLin.NewButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.mySpinText1.CurrentValue = 1000;
            this.mySpinText1.Decimals = 0;
            this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText1.Increment = 1;
            this.mySpinText1.Location = new System.Drawing.Point(1, 1);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 1000;
            this.mySpinText1.SetMax = 20000;
            this.mySpinText1.SetMin = 0;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.AliceBlue;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 0;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
            // 
            // newButton1
            // 
            this.newButton1.ArrowUpOrDown = ArrowDirection.Down;
            this.newButton1.BText = "Beep";
            this.newButton1.ButtonColor = System.Drawing.Color.White;
            this.newButton1.ButtonDark = System.Drawing.Color.CornflowerBlue;
            this.newButton1.ButtonLight = System.Drawing.Color.LightSteelBlue;
            this.newButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.newButton1.Location = new System.Drawing.Point(8, 23);
            this.newButton1.Name = "newButton1";
            this.newButton1.Pressed = false;
            this.newButton1.ShowArrow = false;
            this.newButton1.ShowText = true;
            this.newButton1.Size = new System.Drawing.Size(56, 25);
            this.newButton1.TabIndex = 1;
            this.newButton1.ButtonPressed += new System.EventHandler(this.newButton1_ButtonPressed);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(60, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Hz";
            // 
            // Beep
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.newButton1);
            this.Controls.Add(this.mySpinText1);
            this.ForeColor = System.Drawing.Color.Gray;
            this.Name = "Beep";
            this.Size = new System.Drawing.Size(75, 50);
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Params
        public double Frequency {
            get {
                return freq;
            }
            // Setting Frequency from outside stores the value and updates the spin display, but it
            // does not itself call OnFrequencyChanged.
            set {
                freq = value;
                mySpinText1.CurrentValue = value;
            }
        }
        #endregion

        private void mySpinText1_ValueChanged(object sender, System.EventArgs e) {
            // The value goes through the setter so that freq and the display stay equal, and then
            // listeners are notified.
            Frequency = mySpinText1.CurrentValue;
            OnFrequencyChanged();
        }

        private void newButton1_ButtonPressed(object sender, System.EventArgs e) {
            OnButtonPressed();
        }

        #region .NET controls Events
        public event EventHandler ButtonPressed;

        protected virtual void OnButtonPressed() {
            EventArgs e = new EventArgs();
            // Each raiser sends this control as the sender with an empty EventArgs, and does
            // nothing when no handler is attached.
            if (ButtonPressed != null) {
                ButtonPressed(this, e);
            }
        }

        public event EventHandler FrequencyChanged;

        protected virtual void OnFrequencyChanged() {
            EventArgs e = new EventArgs();
            if (FrequencyChanged != null) {
                FrequencyChanged(this, e);
            }
        }
        public event EventHandler ButtonDown;

        protected virtual void OnButtonDown() {
            EventArgs e = new EventArgs();
            if (ButtonDown != null) {
                ButtonDown(this, e);
            }
        }

        public event EventHandler ButtonUp;

        protected virtual void OnButtonUp() {
            EventArgs e = new EventArgs();
            if (ButtonUp != null) {
                ButtonUp(this, e);
            }
        }
        #endregion

        #region RALDAREN Control Hooks

        new private void newButton1_MouseDown(object sender, MouseEventArgs e) {
            OnButtonDown();
        }

        new private void newButton1_MouseUp(object sender, MouseEventArgs e) {
            OnButtonUp();
        }
        #endregion
    }
}
