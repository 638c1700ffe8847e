/*
 * Binds a bool control property to one chosen source value, the alarm value. When the control
 * reads true, after optional inversion, UpdateSource writes the alarm value into the source. When
 * the source changes, UpdateCtrl reads the source value into _currentValue. UpdateCtrlWithAlarm
 * then sets the control to true exactly when that value compares equal to the alarm value through
 * Compare. CheckSet checks and converts each proposed value against the source member's type, and
 * derived classes reuse it for their own values.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;


namespace Analog.Data.UI
{
	/// <summary>
	/// Description résumée de UIBindingAlarm.
	/// </summary>
	public class UIBindingAlarm : UIBinding, IComparer
	{
        /// <summary>
        /// Null switches off both directions: UpdateSource, UpdateSourceWithAlarm and
        /// UpdateCtrlWithAlarm all return without doing anything.
        /// </summary>
        protected internal object _alarmValue = null;
		public UIBindingAlarm(object ctrl, string propertyBool, object dataSource, string dataMember, object alarmValue)
			:base(ctrl,propertyBool,dataSource,dataMember)
		{
			// Runs after the base constructor, so _isBool and _dataMember are already set when
			// CheckSet checks the value.
			InitAlarm(alarmValue);
		}
		public UIBindingAlarm(string name, object ctrl, string propertyBool, object dataSource, string dataMember, object alarmValue)
			:base(name, ctrl,propertyBool,dataSource,dataMember)
		{
			InitAlarm(alarmValue);
		}
	
		protected internal virtual void InitAlarm(object alarmValue)
		{
			try{
                _ctrl.GetType().GetProperty(_property,typeof(bool));
			}
			catch
			{
				throw(new Exception("The control" +_ctrl.ToString() + " property "+_property.ToString()+" doesn't exist or is not a bool"));
			}

			AlarmValue = alarmValue;
		}   

		protected internal void CheckSet(ref object innerVal, object proposedVal)
		{
			// A null value is always accepted and switches the alarm off.
			if(proposedVal == null) { innerVal = null; return; }
			Type t = proposedVal.GetType();
			if(_isBool)
			{
				if(t == typeof(bool))
				{
					innerVal = proposedVal;
				}
				else if(t == typeof(string))
				{	
					// bool.Parse accepts only "True" or "False" in any letter case; other text
					// throws a FormatException, which is not wrapped.
					innerVal = bool.Parse((string) proposedVal);
				}				
				else
				{
					// Any other type must unbox to bool; for example, a boxed int 1 throws an
					// InvalidCastException.
					innerVal = (bool) proposedVal;
				}
			}
			else 
            {
                PropertyInfo property = null;
				try{
				
					if(_dataMember == string.Empty)  //dataMember == string.empty so _dataSource is an IDataSource
					{
                        // With no member name, a null Data or a value of the same runtime type is
                        // accepted as it is. Otherwise _dataMember becomes "Data" for the checks
                        // below, and the change is kept: later updates of this bond then take the
                        // named-member paths, using Data.
                        if(((IDataSource)_dataSource).Data == null || ((IDataSource)_dataSource).Data.GetType() == t)
						{
							innerVal = proposedVal;
							return;
						}
						else _dataMember = "Data";
					}
					
					//Check if it is a field or a property
					property =  _dataSource.GetType().GetProperty(_dataMember,t);
                    // A property whose declared type matches is accepted here; otherwise the
                    // descriptor check runs.
                    if(property != null)
					{
						innerVal = proposedVal;
						return;
					}
					
					// Last check: the current value's runtime type must equal the proposed type.
					// For example, a member declared object that holds int 5 fails the
					// GetProperty(name, typeof(int)) match above but passes here for a proposed
					// int 3. A null current value throws and is reported as a missing property.
					PropertyDescriptor pDesc = TypeDescriptor.GetProperties(_dataSource)[_dataMember];
					if(pDesc.GetValue(_dataSource).GetType() == t)
					{
						innerVal = proposedVal;
						return;
					}

				}
				catch
				{
					throw(new Exception("The DataSource "+_dataSource.ToString() + " doesn't have a proper "+_dataMember + " Property"));
				}
				// Reached only when neither the declared type nor the current value's type
				// matched.
				throw(new Exception("Type mismatch between Data property "+_property+" and proposed AlarmValue "+t.ToString()));
			}
		}
		protected internal virtual void UpdateSourceWithAlarm()
		{
			if(_alarmValue == null) return;

			if(_dataMember == string.Empty)
			{
				try
				{
					_currentValue = _alarmValue;
					//Get the interface
					IDataSource iData = (IDataSource) _dataSource;
					iData.Data = _currentValue;
				}
				catch(Exception e)
				{
					throw(new UIBindException("BondAlarm "+Name,this,_property,true,"Data",e.InnerException)); 
				}
			}
			else
			{
				try
				{
					_currentValue = _alarmValue;
					if(_isBool)
					{
                        System.Reflection.PropertyInfo property = _dataSource.GetType().GetProperty(_dataMember,typeof(bool));
                        property.SetValue(_dataSource,_currentValue, null);
					}
					else
					{
						PropertyDescriptor property = TypeDescriptor.GetProperties(_dataSource)[_dataMember];
						property.SetValue(_dataSource,_currentValue);
					}
				}
				catch(Exception e)
				{
					throw(new UIBindException("BondAlarm "+Name,this,_property,true,_dataMember,e.InnerException)); 
				}
			}
		}

		//Update the Data Source whenever the assigned event in the Control occurs
		protected internal override void UpdateSource(object sender, EventArgs e)
		{
            string name = ((Control)_ctrl).Name;
            if(_suspendSource) return;
			if(_alarmValue == null) return;
			
			//Get the interface
            PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(bool));
            // Only a true reading writes. Unchecking writes nothing, so the source keeps the alarm
            // value until something else changes it. With InvertLogic, an unchecked control writes
            // the alarm value.
            bool val = (bool) property.GetValue(_ctrl, null);
			if(_invertLogic) val =!val;
			
			//if it is an alarm then perform the update otherwise do nothing
			if(val) UpdateSourceWithAlarm();
		}

		protected internal virtual void UpdateCtrlWithAlarm()
		{
			if(_alarmValue == null) return;
			
            // Compare uses CompareTo when the value is IComparable, so values of different types,
            // such as an int against a long, can throw here.
            bool val =(Compare(_currentValue,_alarmValue) == 0);
		
            PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(bool));
            property.SetValue(_ctrl,_invertLogic ? ! val : val, null);
		}

		//Update the Control whenever the Data Source Changes
		protected internal override void UpdateCtrl(object sender, EventArgs e)
		{
            // Same thread handling as in UIBinding.UpdateCtrl: the call is re-run on the control's
            // thread before the suspend check.
            ISynchronizeInvoke syncronize = (_ctrl as ISynchronizeInvoke);
            if (syncronize != null)
            {
                if (syncronize.InvokeRequired)
                {
                    UpdateCtrlDelegate update = new UpdateCtrlDelegate(UpdateCtrl);
                    syncronize.Invoke(update, new Object[] { sender, e });
                    return;
                }
            }
            if(_suspendCtrl) return;

			if(_dataMember == string.Empty)
			{
				try{	
					//Get the interface
					IDataSource iData = (IDataSource) _dataSource;
					_currentValue = iData.Data;
					UpdateCtrlWithAlarm();
				}catch(Exception ex){
					throw(new UIBindException("BondAlarm "+Name,this,_property,false,_dataMember, ex.InnerException));
				}
			}
			else{
				try{
					// The source value is only read here; the control is set by
					// UpdateCtrlWithAlarm, which subclasses override.
					if(_isBool) 
					{
						PropertyInfo property = _dataSource.GetType().GetProperty(_dataMember,typeof(bool));
						_currentValue = property.GetValue(_dataSource,null);
					}
					else
					{
						PropertyDescriptor property = TypeDescriptor.GetProperties(_dataSource)[_dataMember];
						_currentValue = property.GetValue(_dataSource);
					}
					UpdateCtrlWithAlarm();
				}
				catch(Exception ex){
					throw(new UIBindException("BondAlarm "+Name,this,_property,false,_dataMember, ex.InnerException));
				}
			}
		}
		
		/// <summary>
		/// Chooses property and event the same way as UIBinding.QuickBond, but the bond writes
		/// alarmValue and matches against it.
		/// </summary>
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic,object alarmValue)
		{
			if(property == string.Empty)
			{
				if(ctrl is RadioButton)
				{
					UIBindingAlarm uibond = new UIBindingAlarm(ctrl,"Checked",dataSource,dataMember,alarmValue);
					uibond.InvertLogic = invertLogic;
					((RadioButton)ctrl).CheckedChanged += uibond.Bind();
					return null;				
				}
				else if(ctrl is CheckBox)
				{
					UIBindingAlarm uibond = new UIBindingAlarm(ctrl,"Checked",dataSource,dataMember,alarmValue);
					uibond.InvertLogic = invertLogic;
					((CheckBox)ctrl).CheckedChanged += uibond.Bind();
					return null;				
				}
				throw new Exception("Control : " + ctrl.ToString()+ " is not a Checkbox or RadioButton");
			}
				else
			{
				UIBindingAlarm uibond = new UIBindingAlarm(ctrl,property,dataSource,dataMember,alarmValue);
				uibond.InvertLogic = invertLogic;
				return uibond.Bind();
			}
		}
		
		public object AlarmValue
		{
			get { 
                    return(_alarmValue); 
            }
			set { 
                    CheckSet(ref _alarmValue, value);
             }
		}
			
		/// <summary>
		/// Falls back to Equals for non-comparable values and reports any inequality as 1; a null
		/// x equals only a null y.
		/// </summary>
		public int Compare(object x, object y)
		{
			if(x == null) return (y == null) ? 0 : 1;
			// Callers in this class and in UIBindingCheckBox treat only a zero result as equal.
			if(x is IComparable) return ((IComparable)x).CompareTo(y);
            else if(x.Equals(y)) return 0;
            return 1;
		}

	}
}
