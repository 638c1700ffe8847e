namespace WeldeLin
{
 using System;
 using System.ComponentModel;
 using System.Windows.Forms;
 using System.Runtime.Serialization;

 /// <summary>
 /// Base panel for filter controls. It holds the coefficients B0, B1, B2, A1 and A2 and saves the
 /// values of its child controls.
 /// </summary>
 [Serializable]
 public class FilterBase : System.Windows.Forms.UserControl,ISerializable
 {
  private System.ComponentModel.Container components;
  /// <summary>
  /// Setting a coefficient does not raise CoefficientChanged. Callers must call
  /// OnCoefficientChanged themselves.
  /// </summary>
  public double B0 { get { return b0; } set { b0 = value; } }
  public double B1 { get { return b1; } set { b1 = value; } }
  public double B2 { get { return b2; } set { b2 = value; } }
  public double A1 { get { return a1; } set { a1 = value; } }
  public double A2 { get { return a2; } set { a2 = value; } }
  private double b0;
  private double b1;
  private double b2;
  private double a1;
  private double a2;
  #region CoefficientUpdated
  public event System.EventHandler CoefficientChanged;
  private bool holdCoefficientChanged;
  protected virtual void OnCoefficientChanged()
  {
   if (holdCoefficientChanged)
    return;
   EventHandler handler = CoefficientChanged;
   if (handler != null)
   {
    EventArgs e = new System.EventArgs();
    handler(this, e);
   }

  }

  /// <summary>
  /// While held, CoefficientChanged is not raised; ending a hold raises it once for the changes
  /// made meanwhile. A panel's SuspendUpdate holds it after suspending its child controls, so
  /// their catch-up events on resuming are part of the batch.
  /// </summary>
  protected void HoldCoefficientChanged(bool hold)
  {
   bool release = holdCoefficientChanged && !hold;
   holdCoefficientChanged = hold;
   if (release)
    OnCoefficientChanged();
  }
  #endregion

  public FilterBase()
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
   components = new System.ComponentModel.Container();
  }
  #endregion
  #region SerializationHandling


  
  /// <summary>
  /// Keys are built from the child's index in Controls plus the class name, which a reloaded panel
  /// reads as its Name. Reordering the children changes the keys. Types are matched exactly, so
  /// subclasses of these controls are not saved. The coefficients themselves are not written.
  /// </summary>
  public virtual void GetObjectData(SerializationInfo info,StreamingContext context)
  {
   for (int i=0;i<Controls.Count;i++)
   {
    if (Controls[i].GetType()==typeof(newknob))
    {
     double newctrl=((newknob)Controls[i]).Value;
     info.AddValue("ArrayCtrlValue"+i+GetType().Name,newctrl);
    }
    if (Controls[i].GetType()==typeof(DoubleKnob))
    {
     double newctrl=((DoubleKnob)Controls[i]).SumValue;
     info.AddValue("ArrayCtrlValue"+i+GetType().Name,newctrl);
    }
    if (Controls[i].GetType()==typeof(MySpinText))
    {
     double newctrl=((MySpinText)Controls[i]).CurrentValue;
     info.AddValue("ArrayCtrlValue"+i+GetType().Name,newctrl);
    }
    if(Controls[i].GetType()==typeof(MyCombo))
    {
     int newctrl=((MyCombo)Controls[i]).SelectedIndex;
     info.AddValue("ArrayCtrlValue"+i+GetType().Name,newctrl);
    }
    if(Controls[i].GetType()==typeof(MyNumericUpDown))
    {
     decimal newctrl=((MyNumericUpDown)Controls[i]).Value;
     info.AddValue("ArrayCtrlValue"+i+GetType().Name,newctrl);
    }
    // A slider stores two entries, one for XPosition and one for Value. They use an "x" or "y"
    // prefix so they don't clash with the single-value key.
    if(Controls[i].GetType()==typeof(MySliderEQ))
    {
     double newctrl=((MySliderEQ)Controls[i]).XPosition;
     info.AddValue("ArrayCtrlValuex"+i+GetType().Name,newctrl);
     double newctrl2=((MySliderEQ)Controls[i]).Value;
     info.AddValue("ArrayCtrlValuey"+i+GetType().Name,newctrl2);

    }




   }


  }

  /// <summary>
  /// Restricts deserialization to the types a saved filter holds.
  /// </summary>
  protected sealed class FilterBinder : System.Runtime.Serialization.SerializationBinder
  {
   public override Type BindToType(string assemblyName, string typeName)
   {
    System.Reflection.Assembly own = typeof(FilterBase).Assembly;
    // Only simple names are compared, so the version, culture and key token in the
    // stored assembly name are ignored.
    string simpleName = new System.Reflection.AssemblyName(assemblyName).Name;
    Type found = null;
    if (simpleName == own.GetName().Name)
    {
     found = own.GetType(typeName, false);
    }
    else if (simpleName == typeof(object).Assembly.GetName().Name)
    {
     Type candidate = typeof(object).Assembly.GetType(typeName, false);
     // From the core library, only primitives, decimal and string are accepted,
     // which covers the doubles, ints and decimals the saved fields hold.
     if (candidate != null && (candidate.IsPrimitive || candidate == typeof(decimal) || candidate == typeof(string)))
     {
      found = candidate;
     }
    }
    if (found == null)
    {
     throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
    }
    return found;
   }
  }
  #endregion
 }
}
