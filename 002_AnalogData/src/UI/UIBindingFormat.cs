/*
 * Binds a control property to the text form of a data source value. With no member name the source
 * must implement ITextSource, and its DataString is used, optionally through a format string; with
 * a member name, both update directions defer to UIBinding. InitFormat checks the source and
 * records whether the member and the control property are strings, which picks the reflection path
 * or the descriptor path in each update. The Format property refreshes the control whenever its
 * value changes.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace Analog.Data.UI
{
    /// <summary>
    /// Description résumée de UIBindingFormat.
    /// </summary>
    public class UIBindingFormat : UIBinding
    {

	    protected bool _propertyIsString = false;
	    protected bool _dataMemberIsString = false;

	    protected string _format;

        public UIBindingFormat(object ctrl, string property, object dataSource, string dataMember, string format)
            : base(ctrl,property,dataSource,dataMember)
        {
	        InitFormat(format);
        }
        public UIBindingFormat(string name, object ctrl, string property, object dataSource, string dataMember, string format)
            : base(name,ctrl,property,dataSource,dataMember)
        {
	        InitFormat(format);
        }

        protected void InitFormat(string format)
        {
	        _format = string.Empty;
	        if(format != null) _format = format;
	        // A null or empty format stops here, so neither type check runs and both string flags
	        // stay false, which sends updates down the descriptor paths.
	        if(_format == string.Empty) return;

	        // This check runs only when a format is given.
	        if(_dataMember == string.Empty && !(_dataSource is ITextSource))
	        {
		        throw(new Exception("DataSource "+_dataSource.ToString() + " doesn't implement IDataSource or DataString should not be use as DataMember"));
	        }
            try{
                // An unknown name gives a null descriptor, so reading PropertyType throws and the
                // catch reports the missing property.
                PropertyDescriptor pDesc = TypeDescriptor.GetProperties(_dataSource)[_dataMember==string.Empty?"DataString":_dataMember];                
                _dataMemberIsString = pDesc.PropertyType == typeof(string);
            }catch{
                throw(new Exception("The DataSource "+_dataSource.ToString() + " doesn't have a "+_dataMember + " Property"));
            }

	        try{
                PropertyDescriptor pDesc = TypeDescriptor.GetProperties(_ctrl)[_property];
                _propertyIsString = pDesc.PropertyType == typeof(string);
            }catch{
                throw(new Exception("The Control "+_ctrl.ToString() + " doesn't have a "+_property + " Property"));
	        }
        }

        protected internal override void UpdateSource(object sender, EventArgs e)
        {
	        if(_suspendSource) return;

	        if(_dataMember == string.Empty)
	        {
		        // The cast sits outside the try, so a source that is not an ITextSource throws an
		        // InvalidCastException that is not wrapped.
		        ITextSource iText = (ITextSource) _dataSource;
		        try
		        {
			        if(_propertyIsString)
			        {
                        PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(string));
                        _currentValue = (string)property.GetValue(_ctrl,null);
				        iText.DataString = (string)_currentValue;
			        }
			        else // not a string
			        {
                        PropertyDescriptor property = TypeDescriptor.GetProperties(_ctrl)[_property];
				        _currentValue = property.GetValue(_ctrl);
                        // The control value must already be a string. With a format it is stored
                        // as the format, a space and the text, so format "N2" and text "12" give
                        // "N2 12".
                        if(_format != string.Empty)
                            iText.DataString = _format + " " + (string)_currentValue;
                        else
                            iText.DataString = (string)_currentValue;

			        }
		        }
		        catch(Exception e1)
		        {
			        throw(new UIBindException("Bond "+Name + " using Format "+ _format,this,_property,true,_dataMember,e1.InnerException)); 
		        }
	        }
	        else //dataMember of dataSource exists
	        {
		        base.UpdateSource(sender,e);
	        }
        }
        protected internal override void UpdateCtrl(object sender, EventArgs e)
        {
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
		        
		        try
		        {
			        //Get the interface
			        ITextSource iText = (ITextSource) _dataSource;

			        // With a format, the source itself must implement IFormattable and is rendered
			        // with ToString(format, null), where null selects the default format provider;
			        // without a format, DataString is shown as it is.
			        if(_format != string.Empty)
				        _currentValue = ((IFormattable) iText).ToString(_format,null);
			        else
				        _currentValue = iText.DataString;
                    
			        if(_propertyIsString)
			        {
				        PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(string));
				        property.SetValue(_ctrl,_currentValue,null);
			        }
			        else // not a string
			        {
                        PropertyDescriptor property = TypeDescriptor.GetProperties(_ctrl)[_property];
				        property.SetValue(_ctrl,(string)_currentValue);
			        }
		        }
		        catch(Exception e1)
		        {
			        throw(new UIBindException("Bond "+Name,this,_property,false,_dataMember,e1.InnerException)); 
		        }
	        }
	        else //dataMember of dataSource exists
	        {
		        base.UpdateCtrl(sender,e);
	        }
        }

	    public bool PropertyIsString
	    {
		    get
		    {
			    return _propertyIsString;
		    }
	    }

	    public bool DataMemberIsString
	    {
		    get
		    {
			    return _dataMemberIsString;
		    }
	    }

	    public string Format
	    {
		    get
		    {
			    return _format;
		    }
		    set
		    {
		        string old = _format;
		        if(value != null) _format = value; else _format = string.Empty;
		        // Only the string changes; the flags that InitFormat set are not recomputed. If
		        // redisplaying throws, the old format is restored and the exception is swallowed,
		        // so a rejected format leaves the bond as it was.
		        if(old != _format) { try { UpdateCtrl(this,new EventArgs());}catch{ _format = old;}
		        }
		    }
	    }
    }
}
