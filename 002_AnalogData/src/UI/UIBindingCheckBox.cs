/*
 * Binds a CheckBox's CheckState to a data source through up to three values, one each for Checked,
 * Unchecked and Indeterminate. The first constructor value becomes both the Checked value and the
 * inherited alarm value. UpdateSource picks the value that matches the box's current state and
 * writes it through UpdateSourceWithAlarm. UpdateCtrlWithAlarm sets whichever state has a value
 * that compares equal to the source value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Analog.Data.UI
{
	/// <summary>
	/// Description résumée de UIBindingCheckBox.
	/// </summary>
	public class UIBindingCheckBox : UIBindingAlarm
	{ 
        protected internal object _checkedValue = null;
        protected internal object _indeterminateValue = null;
        protected internal object _unCheckedValue = null;

        public UIBindingCheckBox(CheckBox box, object dataSource, string dataMember, params object[] alarmValues )
            :base(box,"CheckState",dataSource,dataMember,alarmValues[0])
        {
            // Stored without CheckSet because the base constructor has already checked it as the
            // alarm value. An empty alarmValues array fails with an IndexOutOfRangeException in
            // the base call.
            _checkedValue = alarmValues[0];
        }
    	public UIBindingCheckBox(string name, CheckBox box, object dataSource, string dataMember, params object[] alarmValues )
            :base(name, box,"CheckState",dataSource,dataMember,alarmValues[0])
        {
            _checkedValue = alarmValues[0];
        }

        internal override void ClearEvents()
        {
            base.ClearEvents ();
        }
        
        /// <summary>
        /// Needs at least two entries: index 1 is the Unchecked value, and with three or more
        /// entries the last one is the Indeterminate value. More than two non-null entries throws
        /// after the values are set, so {A, B, null} passes and {A, B, C} does not.
        /// </summary>
        protected internal virtual void InitAlarms(object[] alarmValues)
		{
            UncheckedValue = alarmValues[1];
            if(alarmValues.Length > 2) IndeterminateValue = alarmValues[alarmValues.Length-1];
            	
			int count=0;
			foreach(object o in alarmValues) if(o != null) count++;
			if(count > 2) throw(new Exception("Less than 3 non null value as to be define to leave room for current value"));

        }
		protected internal override void UpdateSource(object sender, EventArgs e)
		{
			if(_suspendSource) return;

            CheckBox box = (CheckBox) _ctrl;
            
			// Inversion swaps the Checked and Unchecked values but not the Indeterminate one; if
			// the chosen value is null, UpdateSourceWithAlarm writes nothing.
			if(box.CheckState == CheckState.Checked) _alarmValue = _invertLogic ? _unCheckedValue: _checkedValue;
			if(box.CheckState == CheckState.Unchecked) _alarmValue = _invertLogic ? _checkedValue: _unCheckedValue;
			if(box.CheckState == CheckState.Indeterminate) _alarmValue = _indeterminateValue;
  
            UpdateSourceWithAlarm();

		}

		protected internal override void UpdateCtrlWithAlarm()
		{
		    CheckBox box = (CheckBox) _ctrl;
		    // The checks run in order and later matches win, so when values coincide Indeterminate
		    // beats Unchecked, which beats Checked; if nothing matches, the state stays as it is.
		    // Compare treats two nulls as equal, so a null source value with no Indeterminate
		    // value set makes the box Indeterminate.
		    if(Compare(_currentValue,_invertLogic ? _unCheckedValue : _checkedValue) == 0) box.CheckState = CheckState.Checked;
            if(Compare(_currentValue,_invertLogic ? _checkedValue : _unCheckedValue) == 0) box.CheckState = CheckState.Unchecked;
            if(Compare(_currentValue,_indeterminateValue) == 0) box.CheckState = CheckState.Indeterminate;
		}
		

		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic,object alarmValue)
		{
			if(property == string.Empty)
			{
				// This shortcut builds a plain UIBindingAlarm on CheckState, hooked to
				// CheckStateChanged, not a UIBindingCheckBox; any other control goes to
				// UIBindingAlarm.QuickBond.
				if(ctrl is CheckBox)
				{
					UIBindingAlarm uibond = new UIBindingAlarm(ctrl,"CheckState",dataSource,dataMember,alarmValue);
					uibond.InvertLogic = invertLogic;
					((CheckBox)ctrl).CheckStateChanged += uibond.Bind();
					return null;				
				}
                return(UIBindingAlarm.QuickBond(ctrl,property,dataSource,dataMember,invertLogic,alarmValue));
			}
			else
			{
				UIBindingAlarm uibond = new UIBindingAlarm(ctrl,property,dataSource,dataMember,alarmValue);
                uibond.InvertLogic = invertLogic;					
				return uibond.Bind();
			}
		}

		public object CheckedValue
		{
			get { 
                    return(_checkedValue); 
            }
			set {
                    CheckSet(ref _checkedValue, value);
            }
		}
		        
        public object IndeterminateValue
		{
			get { 
                    return(_indeterminateValue); 
            }
			set {
                    CheckSet(ref _indeterminateValue, value);
            }
		}
        
        public object UncheckedValue
		{
			get {
                    return(_unCheckedValue); 
            }
			set {
                    CheckSet(ref _unCheckedValue, value);
            }
		}
	}
}
