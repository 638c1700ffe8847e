/*
 * Binds a control property to a data source and keeps a list of alarm values. The first value goes
 * to the UIBindingAlarm base, and all of them are stored in _alarmValues. QuickBond picks the
 * path: an empty property name sends a ComboBox nowhere and any other control to the base
 * QuickBond, while a named property builds one of these lists and binds it.
 */
namespace Analog.Data.UI
{
	using System;
  using System.Windows.Forms;
	using System.Collections;

/// <summary>An UIBinding Allowing to get alerted if values on the boundaries of the UIBinging
/// provided alarmValues occur on the control properties</summary>
  public class UIBindingAlarmList : UIBindingAlarm
	{
    protected internal ArrayList _alarmValues = new ArrayList();
    protected internal int _currentIndex;

    /// <summary>
    /// alarmValues must hold at least one value, since alarmValues[0] is read for the base call
    /// before InitPreset runs.
    /// </summary>
    public UIBindingAlarmList(object ctrl, string propertyBool, 
      object dataSource, string dataMember, params object[] alarmValues
      ):
      base(ctrl, propertyBool, dataSource, dataMember, alarmValues[0])
    {
      InitPreset(alarmValues);
    }
    public UIBindingAlarmList
      (string name, object ctrl, string propertyBool, object dataSource, 
      string dataMember, params object[] alarmValues):
      base(name, ctrl, propertyBool, dataSource, dataMember, alarmValues[0])
    {
      InitPreset(alarmValues);
    }
    protected internal void InitPreset(object[] alarmValues)
    {
      // AddRange appends, so a second call adds the values again instead of replacing them.
      if(alarmValues != null)
        this._alarmValues.AddRange(alarmValues);
    }
    new public void Add(object val)
    {
    }
    new public void Insert(object val, int index)
    {
    }
    new public void Remove(object val)
    {
    }
    new public void RemoveAt(int index)
    {
    }

    public new object this[int index]
    {
      get
      {
        // The ArrayList indexer throws ArgumentOutOfRangeException for an index outside 0 to Count
        // - 1.
        return this._alarmValues[index];
      }
      set
      {

      }
    }
    // this will bind a control to a source
    public static EventHandler QuickBond(object ctrl, string property, object dataSource,
      string dataMember, bool invertLogic, object[] alarmValues)
    {
        if(property == string.Empty)
        {
          if(ctrl is System.Windows.Forms.ComboBox)
          {
            // A ComboBox with no property name gets no binding, so the caller receives null.
            return null;
          }
          else
            return UIBindingAlarm.QuickBond(ctrl, property, dataSource, dataMember, invertLogic, alarmValues);
        }
        else
        {
          UIBindingAlarmList alarmList = new UIBindingAlarmList(ctrl, property, dataSource, dataMember, alarmValues);
          alarmList.InvertLogic = invertLogic;
          // The caller gets back the EventHandler that Bind returns.
          return alarmList.Bind();
        }
    }
    /// <summary>Index of Alarm Provide</summary>
    public int CurrentIndex
    {
      get
      {
        return this._currentIndex;
      }
    }
    new public object CurrentValue
    {
      get
      {
        return this._currentValue;
      }
      set
      {
        
      }
    }
    /// <summary>Get list of values we want to bond with</summary>
    public object AlarmValues
    {
      get
      {
        // Hands back the live ArrayList typed as object, so a caller that casts it can change the
        // stored values.
        return this._alarmValues;
      }
    }


	}
}
