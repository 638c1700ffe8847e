/*
 * Groups a slider and two spin boxes into a panel whose three properties read and write those
 * child controls directly, so no values are kept in fields of this class. A change to the slider's
 * Y value or to either spin box is routed through its handler into the one ParamChanged event. A
 * listener learns only that something changed and must read the properties back to find out what.
 */
namespace WeldeLin
{
 using System;
 using System.ComponentModel;
 using System.Drawing;
 using System.Windows.Forms;

 public class PureBassControl : System.Windows.Forms.UserControl
 {
  private WeldeLin.MySliderSimple mySliderSimple1;
  private WeldeLin.MySpinText mySpinText1;
  private WeldeLin.MySpinText mySpinText2;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.Label label3;
  private System.ComponentModel.Container components;
  public double Boost
  {
   get
   {
    return mySliderSimple1.Value;
   }
   set
   {
    // Writing here sets the slider directly; ParamChanged follows only if the slider then raises
    // YValueChanged.
    mySliderSimple1.Value = value;
   }
  }
  /// <summary>
  /// The designer sets this spin box to 20 through 2000, starting at 80, with no decimals.
  /// </summary>
  public double CutoffFrequency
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
  /// The designer sets this spin box to 0 through 0.8 in steps of 0.01, starting at 0.33.
  /// </summary>
  public double HarmonicContent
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
  #region Purebassevent
  public event System.EventHandler ParamChanged;
  /// <summary>
  /// The event carries empty EventArgs, so it never says which of the three values changed.
  /// </summary>
  private void OnParamChanged()
  {
   // Make a temporary copy of the event to avoid possibility of
   // a race condition if the last subscriber unsubscribes
   // immediately after the null check and before the event is raised.
   EventHandler handler = ParamChanged;

   // Event will be null if there are no subscribers
   if (handler != null)
   {
    EventArgs e = new System.EventArgs();
    // Use the () operator to raise the event.
    handler(this, e);
   }

  }
  #endregion

  public PureBassControl()
  {
   // This call is required by the Windows.Forms Form Designer.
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
   this.mySliderSimple1 = new WeldeLin.MySliderSimple();
   this.mySpinText1 = new WeldeLin.MySpinText();
   this.mySpinText2 = new WeldeLin.MySpinText();
   this.label1 = new System.Windows.Forms.Label();
   this.label2 = new System.Windows.Forms.Label();
   this.label3 = new System.Windows.Forms.Label();
   this.SuspendLayout();
   // 
   // mySliderSimple1
   // 
   this.mySliderSimple1.All = null;
   this.mySliderSimple1.CanEdit = false;
   this.mySliderSimple1.CanEditMax = false;
   this.mySliderSimple1.CanEditMin = false;
   this.mySliderSimple1.CanEditRes = false;
   this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
   this.mySliderSimple1.FreqLock = false;
   this.mySliderSimple1.HorizontalIncrement = 1;
   this.mySliderSimple1.InitialXValue = 1000;
   this.mySliderSimple1.Location = new System.Drawing.Point(-3, -3);
   this.mySliderSimple1.MajorTickFrequency = 1;
   this.mySliderSimple1.MajorTickPositions = null;
   this.mySliderSimple1.MajorTicks = true;
   this.mySliderSimple1.MajorTickValues = null;
   this.mySliderSimple1.MaximumX = 20000;
   this.mySliderSimple1.MaximumY = 10;
   this.mySliderSimple1.MaxMax = 100;
   this.mySliderSimple1.MinimumX = 20;
   this.mySliderSimple1.MinimumY = 0;
   this.mySliderSimple1.MinMin = -100;
   this.mySliderSimple1.MinorTickDivisions = 2;
   this.mySliderSimple1.MinorTickPositions = null;
   this.mySliderSimple1.MinorTicks = true;
   this.mySliderSimple1.Name = "mySliderSimple1";
   this.mySliderSimple1.Resolution = 20;
   this.mySliderSimple1.ShowLabels = true;
   this.mySliderSimple1.Size = new System.Drawing.Size(48, 128);
   this.mySliderSimple1.TabIndex = 0;
   this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
   this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
   this.mySliderSimple1.Value = 0;
   this.mySliderSimple1.XPosition = 1000;
   this.mySliderSimple1.YPosition = 0;
   this.mySliderSimple1.YValueChanged += new System.EventHandler(this.mySliderSimple1_YValueChanged);
   // 
   // mySpinText1
   // 
   this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
   this.mySpinText1.CurrentValue = 80;
   this.mySpinText1.Decimals = 0;
   this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
   this.mySpinText1.Increment = 1;
   this.mySpinText1.Location = new System.Drawing.Point(49, 40);
   this.mySpinText1.Name = "mySpinText1";
   this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
   this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
   this.mySpinText1.SetInitialValue = 80;
   this.mySpinText1.SetMax = 2000;
   this.mySpinText1.SetMin = 20;
   this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
   this.mySpinText1.SetSpeed = 1;
   this.mySpinText1.Size = new System.Drawing.Size(60, 20);
   this.mySpinText1.TabIndex = 1;
   this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
   // 
   // mySpinText2
   // 
   this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
   this.mySpinText2.CurrentValue = 0.33;
   this.mySpinText2.Decimals = 2;
   this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
   this.mySpinText2.Increment = 0.01;
   this.mySpinText2.Location = new System.Drawing.Point(49, 104);
   this.mySpinText2.Name = "mySpinText2";
   this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
   this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
   this.mySpinText2.SetInitialValue = 0.33;
   this.mySpinText2.SetMax = 0.8;
   this.mySpinText2.SetMin = 0;
   this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
   this.mySpinText2.SetSpeed = 1;
   this.mySpinText2.Size = new System.Drawing.Size(60, 20);
   this.mySpinText2.TabIndex = 2;
   this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText2_ValueChanged);
   // 
   // label1
   // 
   this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
   this.label1.Location = new System.Drawing.Point(56, 80);
   this.label1.Name = "label1";
   this.label1.Size = new System.Drawing.Size(48, 24);
   this.label1.TabIndex = 3;
   this.label1.Text = "Harmonic content";
   // 
   // label2
   // 
   this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
   this.label2.Location = new System.Drawing.Point(8, 125);
   this.label2.Name = "label2";
   this.label2.Size = new System.Drawing.Size(32, 24);
   this.label2.TabIndex = 4;
   this.label2.Text = "Boost";
   // 
   // label3
   // 
   this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
   this.label3.Location = new System.Drawing.Point(54, 15);
   this.label3.Name = "label3";
   this.label3.Size = new System.Drawing.Size(48, 24);
   this.label3.TabIndex = 5;
   this.label3.Text = "Highpass Freq.";
   // 
   // PureBassControl
   // 
   this.Controls.Add(this.label3);
   this.Controls.Add(this.label2);
   this.Controls.Add(this.label1);
   this.Controls.Add(this.mySpinText2);
   this.Controls.Add(this.mySpinText1);
   this.Controls.Add(this.mySliderSimple1);
   this.Name = "PureBassControl";
   this.Size = new System.Drawing.Size(108, 138);
   this.ResumeLayout(false);

  }
  #endregion

  private void mySliderSimple1_YValueChanged(object sender, System.EventArgs e)
  {
   OnParamChanged();
  }

  private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
  {
   OnParamChanged();
  }

  private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
  {
   OnParamChanged();
  }
 }
}
