/*
 * Keeps one property of a UI control and one value of a data source in step in both directions.
 * The source value is the Data property of an IDataSource when dataMember is empty, and otherwise
 * the property named by dataMember. Init resolves the source property and records whether it is a
 * bool. Bind then does four things: it registers the bond in the bond list, subscribes UpdateCtrl
 * to the source's DataChanged event, subscribes Unbind to the control's Disposed event and pushes
 * the current value into the control. It returns the handler that copies control to source, and
 * the caller must attach that handler to a control event. The two suspend flags each stop one
 * direction, and clearing a flag resynchronises that direction at once.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace Analog.Data.UI
{
    /// <summary>
    /// Summary description for UIBinding.
    /// </summary>
    public class UIBinding
    {
        /// <summary>
        /// Created once in Init, so Bind and UpdateSourceHandler hand out the same delegate
        /// instance and ClearEvents can later remove exactly that instance from the control's
        /// events.
        /// </summary>
        protected internal EventHandler updateSourceHandler;
        protected delegate void UpdateCtrlDelegate(object sender, EventArgs e);

	    /// <summary>
	    /// Shared with the data source when it implements IUIBindable, so the source and all its
	    /// bonds see one list; the property setters notify it, and Unbind removes from it.
	    /// </summary>
	    protected internal UIBondList _uiBonds = null;
        protected internal object _ctrl = null;
	    protected internal object _dataSource = null;
        protected internal string _name = null;
        protected internal bool _suspendSource = false;
	    protected internal bool _suspendCtrl = false;
	    protected internal bool _menu = false;
	    protected internal bool _tips = false;
	    /// <summary>
	    /// Holds the last value moved. Toward the source it holds the value after inversion; toward
	    /// the control it holds the raw source value.
	    /// </summary>
	    protected internal object _currentValue = null;
	    protected internal string _property = null;
	    protected internal string _dataMember = string.Empty;
	    /// <summary>
	    /// Applies only on the bool paths. The bool read from the control is negated before it is
	    /// written to the source, and the source bool is negated before it is set on the control.
	    /// </summary>
	    protected internal bool _invertLogic = false;
        /// <summary>
        /// True when the source property (Data or the named member) is declared bool; the control
        /// property's type is not checked. It selects the bool-typed reflection paths in both
        /// update methods.
        /// </summary>
        protected internal bool _isBool = false;

        /// <summary>
        /// Creates bond
        /// Name = Property
        /// dataMember == string.empty and dataSource isn't IDataSource -----WILL NOT WORK --- 
        /// exception raised, if Data to be used it must be DataMember not just data source
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="property"></param>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
        public UIBinding(object ctrl, string property, object dataSource, string dataMember)
        {
	        _name = null;
	        Init(ctrl,property,dataSource,dataMember,false,false);
        }
        public UIBinding(string name, object ctrl, string property, object dataSource, string dataMember)
        {
	        _name = name;
	        Init(ctrl,property,dataSource,dataMember,false,false);
        }

        protected internal virtual void Init(object ctrl, string property, object dataSource, string dataMember,bool menu,  bool tips)
        {
            updateSourceHandler = new EventHandler(UpdateSource);

            _dataMember = dataMember;
            _ctrl = ctrl;
	        _property = property;
	        _dataSource = dataSource;
	        if(_dataSource is IUIBindable) _uiBonds = (UIBondList)((IUIBindable)_dataSource).GetBonds();
	        // A source that keeps no bond list gives the bond a list of its own, so Unbind and the
	        // setters that report changes work the same for it.
	        else _uiBonds = new UIBondList();

	        // With no member name the bond can reach the value only through IDataSource.Data, so
	        // any other kind of source is rejected here.
	        if (_dataMember == string.Empty && !(_dataSource is IDataSource))
	        {
		        throw(new Exception("DataSource "+_dataSource.ToString() + " doeesn't implement IDataSource or Data should not be use as DataMember"));
	        }
            
            PropertyDescriptor pDesc = null;
            try{
                // An unknown name makes the indexer return null, and reading PropertyType then
                // throws; the catch tells that case apart by pDesc still being null.
                pDesc = TypeDescriptor.GetProperties(_dataSource)[_dataMember==string.Empty?"Data":_dataMember];
                _isBool = pDesc.PropertyType == typeof(bool);
            }catch(Exception e){
                if(pDesc == null) throw(new Exception("Binding problem couldn't find property: " + (_dataMember == string.Empty ? "Data": _dataMember) + "  of "+ (_dataSource == null ? "undefine oject" : _dataSource.GetType().ToString() + " " + _dataSource.ToString())));
                else throw(new UIBindException(e.Message + "\n\n", this, _property, true, _dataMember == string.Empty ? "Data": _dataMember, e.InnerException));
            }

	        // The public constructors pass false for both flags, and inversion stays off until
	        // InvertLogic is set.
	        _menu = menu;
	        _tips = tips;
	        _invertLogic = false;
        }

		//Update the Data Source whenever the assigned event in the Control occurs
        protected internal virtual void UpdateSource(object sender, EventArgs e)
        {
	        // While suspended, control changes are dropped, not queued; clearing SuspendSource
	        // copies the control's current value instead.
	        if(_suspendSource) return;

	        if(_dataMember == string.Empty)
	        {
		        try
		        {
			        //Get the interface
			        IDataSource iData = (IDataSource) _dataSource;

                    if(_isBool)
			        {
                        System.Reflection.PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(bool));
                        _currentValue = property.GetValue(_ctrl, null);
                        if(_invertLogic) _currentValue =! ((bool)_currentValue);
				        iData.Data = (bool)_currentValue;
			        }
			        else // not a boolean
			        {
				        // The control property is looked up by the runtime type of the current
				        // Data, so Data must be non-null and the types must match exactly. For
				        // example, if Data holds an int and the control property is the string
				        // Text, GetProperty returns null, the following GetValue fails and a
				        // UIBindException is raised.
				        Type t = iData.Data.GetType();
                        System.Reflection.PropertyInfo propertyD = _ctrl.GetType().GetProperty(_property,t);
                        _currentValue = propertyD.GetValue(_ctrl, null);
				        iData.Data = _currentValue;
			        }
		        }
		        catch(Exception ex)
		        {
			        throw(new UIBindException(ex.Message + "\n\nBond "+Name,this,_property, true,_dataMember, ex.InnerException));
		        }
	        }
	        else //dataMember of dataSource exists
	        {
		        try
		        {
			        if(_isBool)
			        {
                        // Both sides are looked up as properties typed bool, so a property not
                        // declared bool on either side gives a null PropertyInfo and ends in the
                        // exception below.
                        System.Reflection.PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(bool));
                        _currentValue = property.GetValue(_ctrl, null);
				        if(_invertLogic) _currentValue =! ((bool)_currentValue);

                        System.Reflection.PropertyInfo propertyD = _dataSource.GetType().GetProperty(_dataMember,typeof(bool));
                        propertyD.SetValue(_dataSource, _currentValue, null);
			        }
			        else
			        {
                        // Other types go through property descriptors with no type check, so any
                        // conversion or failure is left to the descriptor's SetValue.
                        PropertyDescriptor property = TypeDescriptor.GetProperties(_ctrl)[_property];
				        _currentValue = property.GetValue(_ctrl);
				        
                        PropertyDescriptor propertyD = TypeDescriptor.GetProperties(_dataSource)[_dataMember];
				        propertyD.SetValue(_dataSource,_currentValue);
			        }
		        }
		        catch(Exception ex)
		        {
			        throw(new UIBindException(ex.Message+"\n\nBond "+Name,this,_property, true,_dataMember,ex.InnerException)); 
		        }
	        }
        }
		//Update the Control whenever the Data Source Changes
        protected internal virtual void UpdateCtrl(object sender, EventArgs e)
        {
            // When DataChanged is raised on another thread, the call is re-run synchronously on
            // the control's thread through Invoke and this pass returns. The suspend flag is
            // therefore checked only on the control's thread.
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
            if (_suspendCtrl) return;
            if(_dataMember == string.Empty)
            {
                try{    
                    IDataSource iData = (IDataSource) _dataSource;

                    if(_isBool)
                    {
                        // The unboxing cast below needs Data to hold a bool; any other value
                        // throws and is wrapped in a UIBindException.
                        _currentValue = iData.Data;
                        System.Reflection.PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(bool));
                        property.SetValue(_ctrl,_invertLogic ? ! ((bool)_currentValue) : (bool)_currentValue, null);
                    }
                    else
                    {
                        _currentValue = iData.Data;
                        PropertyDescriptor property = TypeDescriptor.GetProperties(_ctrl)[_property];
                        property.SetValue(_ctrl,_currentValue);
                    }
                }catch(Exception ex){
                    throw(new UIBindException(ex.Message+"\n\nBond "+Name,this,_property,false,"Data", ex.InnerException));
                }
            }
            else{
                try{
                    if(_isBool)
                    {
                        System.Reflection.PropertyInfo propertyD = _dataSource.GetType().GetProperty(_dataMember,typeof(bool));
                        _currentValue = propertyD.GetValue(_dataSource,null);

			            System.Reflection.PropertyInfo property = _ctrl.GetType().GetProperty(_property,typeof(bool));
			            property.SetValue(_ctrl,_invertLogic ? ! ((bool)_currentValue) : (bool)_currentValue,null);
                    }
                    else
                    {
                        PropertyDescriptor propertyD = TypeDescriptor.GetProperties(_dataSource)[_dataMember];
                        _currentValue = propertyD.GetValue(_dataSource);

                        PropertyDescriptor property = TypeDescriptor.GetProperties(_ctrl)[_property];
			            property.SetValue(_ctrl,_currentValue);
                    }
		        }
		        catch(Exception ex){
			        throw(new UIBindException(ex.Message+"\nBond "+Name,this,_property,false,_dataMember, ex.InnerException));
		        }
	        }
        }

		//Bind the Controls with their Data Source
        public virtual EventHandler Bind()
        {
	        return(Bind(_ctrl));
        }
		//Bind the Controls with their Data Source
		//The control must be the one passed to the constructor

        public virtual EventHandler Bind(object ctrl)
        {
	        // Only the control given to the constructor can be bound; any other object throws,
	        // even another instance of the same type.
	        if(ctrl == _ctrl)
	        {

		        // Bind needs the source to implement IDataSource even when dataMember is set,
		        // because right after adding the bond it casts the source to subscribe to
		        // DataChanged.
		        if(_uiBonds != null)
		        {
			        _uiBonds.AddBond(this);
		        }

                ((IDataSource)_dataSource).DataChanged += new EventHandler(UpdateCtrl);	//Connect the Data Source to the Control
                if(ctrl is IComponent)
                    ((IComponent)ctrl).Disposed += new EventHandler(Unbind);
                // Runs once so the control shows the source value at bind time instead of waiting
                // for the first DataChanged.
                UpdateCtrl(this,new EventArgs());						//Force control update once to initialize the bond

                // Nothing is attached to the control here: the caller must add this handler to the
                // control's change event, as QuickBond does with CheckedChanged.
                return(updateSourceHandler);
		
	        }
	        throw(new Exception("Can't bind control in bind not define or different than proposed control"));
        }
        
        //return the event handler thus the UI bond can be easily unbind
        public virtual EventHandler UpdateSourceHandler()
        {
            return(updateSourceHandler);
        }

        //UNBIND
        internal virtual void ClearEvents()
        {
	        ((IDataSource)_dataSource).DataChanged -= new EventHandler(UpdateCtrl);

	        // Removing a newly built delegate works because delegates compare by target and
	        // method. The bond does not record which control event the caller used, so
	        // updateSourceHandler is removed from every public event of type EventHandler; events
	        // that never held it are normally left as they were.
	        EventInfo []events = _ctrl.GetType().GetEvents();
	        
	        if(_ctrl is IComponent)
                ((IComponent)_ctrl).Disposed -= new EventHandler(this.Unbind);

	        foreach(EventInfo ei in events)
	        {
		        if(ei.EventHandlerType == typeof(System.EventHandler)) 
			        ei.RemoveEventHandler(_ctrl,updateSourceHandler);
	        }

	        // From here on, UpdateSourceHandler returns null.
	        updateSourceHandler = null;
        }

        public virtual void Unbind(object sender, EventArgs ev)
        {
            // Reached from the control's Disposed event, so sender is the control. The list
            // indexer finds that control's bond, and when there is no bond the list is left
            // untouched.
            UIBinding uibond = _uiBonds[sender];
            if(uibond != null)
            {
                _uiBonds.RemoveBond(uibond);
            }
        }

        public static void Unbind(object dataSource, params object[] ctrls)
        {
	        // A source that is not IUIBindable keeps no shared list to find bonds in, so the call
	        // does nothing.
	        if(!(dataSource is IUIBindable)) return;
	        UIBondList uibonds = (UIBondList)((IUIBindable)dataSource).GetBonds();

	        // A null or empty control list means every bond of the data source is affected.
	        if(ctrls == null || ctrls.Length == 0)
	        {
                // Always removes the first entry and relies on RemoveBond shrinking the list, so
                // the loop ends only once every bond is gone.
                while (uibonds.Count > 0)
                {
			        uibonds.RemoveBond(uibonds[0]);
		        }
	        }
	        else
	        {
		        foreach(object ctrl in ctrls)
		        {
			        UIBinding binding = uibonds[ctrl];
			        if(binding != null) uibonds.RemoveBond(binding);
		        }
	        }
        }
        public static void SuspendBind(object dataSource, bool sourceUpdate, bool ctrlUpdate, params object[] ctrls)
        {
	        if(!(dataSource is IUIBindable)) return;
	        UIBondList uibonds = (UIBondList)((IUIBindable)dataSource).GetBonds();

	        // Unlike Unbind, only a null array selects every bond; a call with no controls passes
	        // an empty params array and suspends none.
	        if(ctrls == null)
	        {
                for (int i = 0; i < uibonds.Count; i++)
				        uibonds.SuspendBond(uibonds[i],sourceUpdate,ctrlUpdate);
	        }
	        else
	        {
		        foreach(object ctrl in ctrls)
		        {
			        // Controls that have no bond in this list are skipped without error.
			        UIBinding binding = uibonds[ctrl];
			        if(binding != null) uibonds.SuspendBond(binding,sourceUpdate,ctrlUpdate);
		        }
	        }
        }

        public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic)
        {
            // An empty property means the property and event are chosen from the control type:
            // Checked together with CheckedChanged. The handler is attached here, so null is
            // returned. A RadioButton is tested first, then a CheckBox, and any other control
            // throws.
            if(property == string.Empty)
            {
                if(ctrl is System.Windows.Forms.RadioButton)
                {
                    UIBinding uibond = new UIBinding(ctrl,"Checked",dataSource,dataMember);
                    uibond.InvertLogic = invertLogic;
                    ((System.Windows.Forms.RadioButton)ctrl).CheckedChanged += uibond.Bind();
                    return null;                
                }
                else if(ctrl is System.Windows.Forms.CheckBox)
                {
                    UIBinding uibond = new UIBinding(ctrl,"Checked",dataSource,dataMember);
                    uibond.InvertLogic = invertLogic;
                    ((System.Windows.Forms.CheckBox)ctrl).CheckedChanged += uibond.Bind();
                    return null;                
                }
                throw new Exception("Control : " + ctrl.ToString() + " is not a Checkbox or RadioButton");
            }
            else
            {
                // With a named property, the caller must attach the returned handler to the right
                // control event.
                UIBinding uibond = new UIBinding(ctrl,property,dataSource,dataMember);
                uibond.InvertLogic = invertLogic;
                return uibond.Bind();
            }
        }


		//PROPERTIES
        internal UIBondList UIBond
        {
            get {
                    return _uiBonds;
            }
        }

		//Read Only Control passed on constructor
        public object Ctrl
        {
            get{ return(_ctrl); }
        }

		//Read Only DataSource passed on constructor
        public object DataSource
        {
            get {
                    return(_dataSource);
            }
        }
        public string Name
        {
            get {
                    // Without an explicit name, the bound control property's name is used.
                    if(_name == null) return(_property);
                    return(_name);
            }
            set {
                    _name = value;
                    // The Name, SuspendSource, SuspendCtrl, Menu and Tips setters each report the
                    // change to the bond list; the InvertLogic setter does not.
                    _uiBonds.PerformBondChanged(this);
            }
        }
        public bool SuspendSource
        {
	        get {
                    return(_suspendSource);
            }
	        set
	        {
		        bool old = _suspendSource;
		        _suspendSource = value;
		        // Only a change from true to false copies the control's value to the source, which
		        // catches up on edits made while suspended; setting false when it is already false
		        // copies nothing.
		        if(!_suspendSource & !(old == _suspendSource))
		        {
			        UpdateSource(_ctrl,new EventArgs());
		        }
                _uiBonds.PerformBondChanged(this);
            }
        }
        public bool SuspendCtrl
        {
	        get {
                    return(_suspendCtrl);
            }
	        set
	        {
                bool old = _suspendCtrl;
                _suspendCtrl = value;
		        if(!_suspendCtrl & !(old == _suspendCtrl))
		        {
			        // In the same way, resuming refreshes the control once from the source.
			        UpdateCtrl(_dataSource,new EventArgs());
		        }
                _uiBonds.PerformBondChanged(this);
	        }
        }
        public bool Menu
        {
	        get {
                    return(_menu);
            }
	        set {
                    _menu = value;
                    _uiBonds.PerformBondChanged(this);
            }
        }
        public bool Tips
        {
	        get {
                    return(_tips);
	        }
	        set {
		            _tips = value;
                    _uiBonds.PerformBondChanged(this);
            }
        }

        internal object CurrentValue
        {
            get{ return _currentValue;}
        }
        public bool InvertLogic
        {
	        get{
		          return _invertLogic;}
	        set{
		          // Changing inversion refreshes neither side; the next update in either direction
		          // uses the new setting.
		          _invertLogic = value;
	        }
        }
        
        public bool IsBool
        {
	        get
            {
                return _isBool;
	        }
        }
    }
}
