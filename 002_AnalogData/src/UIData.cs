/*
 * Holds one named value inside an IUIGroup owner and tells listeners when it changes. Most write
 * paths, from the Data setter, text parsing, Preset and PerformChange, end in CheckSet. CheckSet
 * stores a value only when not frozen and different from the current one, then raises DataChanged.
 * DataReleased follows each change when ReleaseOnChange is set, or when PerformChange is asked to
 * release. SuspendEvents mutes both events and raises them once to catch up when lifted, while
 * text goes through Header and UIConverterHelper, bindings through the UIBinding helpers, and
 * serialization stores only name and data.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Analog.Data.UI;

namespace Analog.Data
{
    [Serializable]
    public class UIData : IUIData, IDataSource, IComparable, ITextSource, IFormattable,
        IUIBindable, ISerializable
    {
        /// <summary>
        /// Default name, kept when Init gets a null name.
        /// </summary>
        protected string _name = "UIData";
        private object _data;
        protected bool _active = true;
        protected internal Analog.Data.UI.UIBondList uiBonds;
        protected object _owner;
        private EventHandler dataReleased;
        private EventHandler dataChanged;
        /// <summary>
        /// When true, each raised DataChanged is followed by DataReleased, and PerformChange then
        /// skips its own release.
        /// </summary>
        protected internal bool _releaseOnChange;
        protected internal Analog.Data.RangeData _range;
        /// <summary>
        /// Null means no preset, and PresetValue then reports the current data.
        /// </summary>
        protected internal object _presetValue;
        protected bool _preset;
        /// <summary>
        /// While set, CheckSet refuses every value, so the data keeps its value through all
        /// setters.
        /// </summary>
        protected internal bool _freeze;
        protected internal bool _suspendEvents;
        protected EventHandler contextMenuPopup;
        protected Type _gridControl;
        protected string _caption;
        protected string _defaultFormat;
        protected internal string _unit;

        /// <summary>
        /// Stores the initial value directly, without raising events, then names the item and
        /// registers it with owner.
        /// </summary>
        public UIData(object owner, string name, object initValue)
        {
            _data = initValue;
            _releaseOnChange = false;
            this.Init(name, owner);
        }

        /// <summary>
        /// Leaves the data null; Init sets the same name again.
        /// </summary>
        public UIData(object owner, string name)
        {
            _name = name;
            _releaseOnChange = false;
            this.Init(name, owner);
        }

        /// <summary>
        /// Restores only the two entries GetObjectData writes. Owner, handlers, range and preset
        /// stay unset, and the item is not added to any group.
        /// </summary>
        public UIData (SerializationInfo info, StreamingContext context)
		{
            this._name = (string)info.GetValue("name", typeof(string));
            this._data = info.GetValue("data", typeof(object));
            this._releaseOnChange = false;
        }

        protected internal virtual void Init(string name, object owner)
        {
            // A null name keeps the current name.
            if (name != null) _name = name;
            this.ChangeOwner(owner);
        }

        /// <summary>
        /// Nothing happens for the same owner. Otherwise the item is removed from an old IUIGroup
        /// owner before the new one is offered it. An owner that is not an IUIGroup is only stored,
        /// without registration.
        /// </summary>
        private void ChangeOwner(object owner)
        {
            if (this._owner == owner)
                return;
            if (this._owner != null && this._owner is IUIGroup)
            {
                ((IUIGroup)_owner).Remove((IUIData)this);
            }

            if (owner != null && owner is IUIGroup)
            {
                bool added = ((IUIGroup)owner).Add(this);
                if (!added)
                {
                    // ChangeFailed re-adds the item to the old owner, if any, which stays in _owner
                    // because this method returns before the assignment.
                    ChangeFailed();
                    return;
                }
            }

            this._owner = owner;
        }

        protected virtual void ChangeFailed()
        {
            if (_owner != null)
                ((IUIGroup)_owner).Add(this);
        }

        #region IUIBindable Members


        /// <summary>
        /// The bond list is created on first use, so callers always get a list.
        /// </summary>
        public CollectionBase GetBonds()
        {
            if (uiBonds == null)
            {
                uiBonds = new Analog.Data.UI.UIBondList();
            }
            return (CollectionBase)uiBonds;
        }

        public void SuspendBind(bool sourceUpdate, bool ctrlUpdate, params object[] ctrls)
        {
            Analog.Data.UI.UIBinding.SuspendBind(this, sourceUpdate, ctrlUpdate, ctrls);
        }

        public virtual void Unbind(params object[] ctrls)
        {
            Analog.Data.UI.UIBinding.Unbind((object)this, ctrls);
        }

        public virtual EventHandler Bind(object ctrl, string property)
        {
            return this.Bind(ctrl, property, "", false, null);
        }

        public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty)
        {
            return this.Bind(ctrl, property, dataSourceProperty, false, null);
        }

        /// <summary>
        /// is used by all bind methods including alarm options
        /// </summary>
        /// <param name="ctrl">   </param>
        /// <param name="property">    </param>
        /// <param name="dataSourceProperty">    property in bind source (the source is automatically the ui data object!)
        /// all public fields, public properties and methods without parameters can be used</param> 
        /// <param name="invertLogic">    </param>
        /// <param name="alarmValues"></param>          
        public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty,
            bool invertLogic, params object[] alarmValues)
        {
            // The number of alarm values picks the binding kind: none gives a plain UIBinding
            // bond, one gives UIBindingAlarm, and more give UIBindingAlarmList.
            if (alarmValues == null || alarmValues.Length == 0)
                return Analog.Data.UI.UIBinding.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic);
            if (alarmValues.Length == 1)
                return Analog.Data.UI.UIBindingAlarm.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic, alarmValues[0]);
            if (alarmValues.Length > 1)
                return Analog.Data.UI.UIBindingAlarmList.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic, alarmValues);
            return null;
        }

        /// <summary>
        /// Bind implicit to the Data
        /// </summary>
        public virtual EventHandler BindData(object ctrl, string property)
        {
            return Bind(ctrl, property, String.Empty);
        }

        /// <summary>
        /// Bind with alarmValues to property
        /// </summary>
        public virtual EventHandler BindData(object ctrl, string property, params object[] alarmValues)
        {
            return Bind(ctrl, property, String.Empty, false, alarmValues);
        }

        public virtual EventHandler BindData(object ctrl, string property, bool invertLogic, params object[] alarmValues)
        {
            return Bind(ctrl, property, String.Empty, invertLogic, alarmValues);
        }

        /// <summary>
        /// Bind implicit to the Data with alarmValues
        /// </summary>
        public virtual EventHandler BindData(object ctrl, params object[] alarmValues)
        {
            return Bind(ctrl, String.Empty, String.Empty, false, alarmValues);
        }

        public virtual EventHandler BindData(object ctrl, bool invertLogic, params object[] alarmValues)
        {
            return Bind(ctrl, String.Empty, String.Empty, invertLogic, alarmValues);
        }

        public virtual EventHandler BindPreset(object ctrl)
        {
            // Binds ctrl to this item's Preset property instead of Data.
            return Bind(ctrl, String.Empty, "Preset");
        }

        /// <summary>
        /// Bind to the Presetted Datasource
        /// after that preset is tested with Datasource.Preset
        /// </summary>
        /// <param name="ctrl">    </param>
        /// <param name="property">    </param>
        /// <returns>    </returns>
        public virtual EventHandler BindPreset(object ctrl, string property)
        {
            return Bind(ctrl, property, "Preset");
        }

        public virtual EventHandler BindDataString(object ctrl)
        {
            return BindDataString(ctrl, string.Empty);
        }


        /// <summary>
        /// Bind with format to the Datasource
        /// <example>"G8"  for SphaeVal or "' '" for BrightSpot</example>
        /// </summary>
        public virtual EventHandler BindDataString(object ctrl, string format)
        {
            return Analog.Data.UI.UIBindingText.QuickBond(ctrl, string.Empty, this, string.Empty, format);
        }

        /// <summary>
        /// Accepts ctrlType only when Control is the type itself or one of its base types, walking
        /// BaseType upward until Control or null. Example: a TextBox type reaches Control and is
        /// stored, while string reaches null and throws.
        /// </summary>
        public void SetGridControl(Type ctrlType)
        {
            Type type = ctrlType;
            Type type2 = typeof(Control);
            while (!(type == null) & !(type == type2))
            {
                type = type.BaseType;
            }
            if (type != null)
            {
                _gridControl = ctrlType;
                return;
            }
            throw new Exception("ctrlType is not of Type control But " + ctrlType.ToString());
        }
        #endregion

        public object Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                this.ChangeOwner(value);
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }


        public virtual object Data
        {
            get
            {
                return _data;
            }
            set
            {
                // Sets without force or release: strings are parsed as text, other values go to
                // CheckSet with errors only reported, and a null value changes nothing.
                this.PerformChange(value, false, false);
            }
        }

        public bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                _active = value;
            }
        }

        public bool ReleaseOnChange
        {
            get
            {
                return _releaseOnChange;
            }
            set
            {
                _releaseOnChange = value;
            }
        }

        public Analog.Data.RangeData Range
        {
            get
            {
                return _range;
            }
            set
            {
                _range = value;
            }
        }

        #region UIData Preset
        public object PresetValue
        {
            get
            {
                // Reads fall back to the current data when no preset is set.
                if (_presetValue == null)
                {
                    return _data;
                }
                return _presetValue;
            }
            set
            {
                bool oldIsPreset = Preset;
                _presetValue = value;
                // If the data sat on the old preset, it is moved to the new one through the Data
                // setter.
                if (oldIsPreset)
                {
                    this.Data = this.PresetValue;
                }
            }
        }

        public bool Preset
        {
            get
            {
                // Compares the raw preset field, so with no preset this is true only while the
                // data is null as well.
                return CompareToData(_presetValue) == 0;
            }
            set
            {
                // Setting false does nothing. Setting true restores the preset, or the data itself
                // when there is no preset, which then changes nothing.
                if (value)
                {
                    this.CheckSet(this.PresetValue);
                }
            }
        }
        #endregion

        public virtual bool Freeze
        {
            get
            {
                return this._freeze;
            }
            set
            {
                this._freeze = value;
            }
        }

        public virtual bool SuspendEvents
        {
            get
            {
                return this._suspendEvents;
            }
            set
            {
                bool old = this._suspendEvents;
                this._suspendEvents = value;
                // Only the step from suspended to not suspended catches up. PerformChange(true,
                // true) then raises DataChanged once and DataReleased once, whether or not
                // ReleaseOnChange is set.
                if (!this._suspendEvents && !(old == this._suspendEvents))
                {
                    this.PerformChange(true, true);
                }
            }
        }

        public virtual bool UnSuspendEvents
        {
            // Sets the flag directly, without the catch-up events that SuspendEvents raises.
            set { this._suspendEvents = !value; }
        }

        public Type GridControl
        {
            get
            {
                    return null;
            }
        }

        /// <summary>
        /// Null sorts before any value and two nulls are equal. Comparable data is compared with
        /// another IDataSource's Data or with a value of exactly the same type; anything else, such
        /// as int data against a long, throws ArgumentException. Data that is not IComparable
        /// reports 0 when equal and 1 otherwise.
        /// </summary>
        public virtual int CompareToData(object y)
        {
            if (this._data == null & !(y == null))
            {
                return -1;
            }
            if (!(this._data == null) && y == null)
            {
                return 1;
            }
            if (this._data == null && y == null)
            {
                return 0;
            }
            if (this._data is IComparable)
            {
                if (y is IDataSource) return CompareTo(y);
                if (y.GetType() == _data.GetType())
                {
                    return ((IComparable)_data).CompareTo(y);
                }
            }
            else
            {
                if (_data.Equals(y))
                {
                    return 0;
                }
                return 1;
            }
            throw new ArgumentException("Can't compare Datasource " + GetName() + " to " + y.ToString());
        }

        public virtual int CompareTo(object y)
        {
            if (y is IDataSource && this._data is IComparable)
            {
                return ((IComparable)this._data).CompareTo(((IDataSource)y).Data);
            }
            throw new ArgumentException("Can't compare " + GetName() + " because " + y.ToString() + " is not a IDatasource or inner data is not comparable");
        }

        /// <summary>
        /// A non-empty caption replaces the name; this is also the name that text parsing looks for
        /// in the source.
        /// </summary>
        public string GetName()
        {
            if (this._caption != null && this._caption != "")
            {
                return this._caption;
            }
            return this._name;
        }

        public string Caption
        {
            get
            {
                if (this._caption == null)
                {
                    return string.Empty;
                }
                return this._caption;
            }
            set
            {
                this._caption = value;
            }
        }

        public string DefaultFormat
        {
            get
            {
                if (_defaultFormat == null)
                {
                    return "";
                }
                return _defaultFormat;
            }
            set
            {
                string oldString = _defaultFormat;
                _defaultFormat = value;
                // A new non-null format that differs from the old one forces a DataChanged so
                // listeners see the new text; the value itself is not touched.
                if (_defaultFormat != null)
                {
                    if (oldString == null || !(_defaultFormat == oldString))
                    {
                        this.PerformChange(null, true, false);
                    }
                }
            }
        }

        public string DataString
        {
            get
            {
                // A null format takes the plain-conversion branch of ToString.
                return this.ToString(_defaultFormat, null);
            }
            set
            {
                this.CheckSet(value);
            }
        }

        public string Unit
        {
            get
            {
                // Unset unit reads as empty text.
                if (_unit == null)
                {
                    return "";
                }
                else
                {
                    return _unit;
                }
            }
            set
            {
                _unit = value;
            }
        }

        public override string ToString()
        {
            return ToString("T", null);
        }

        /// <summary>
        /// Null data always gives UIConverterHelper.NotDefine, and an empty format converts the
        /// data alone. Otherwise Header.FindT reports whether the name is wanted and how far into
        /// format it read. If it read the whole format, only the name or nothing is returned;
        /// otherwise non-empty converted text gets the name and " = " in front when wanted.
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            if (_data == null)
            {
                return Analog.Data.UI.UIConverterHelper.NotDefine;
            }
            StringBuilder sb = new StringBuilder();
            if (format == null | format == string.Empty)
            {
                Analog.Data.UI.UIConverterHelper.ConvertToString(this._data, sb, format, provider);
                return sb.ToString();
            }
            else
            {
                int offsetStart = 0;
                bool wantForT = Header.FindT(ref format, ref offsetStart);
                string result = wantForT ? this._name : "";
                if (offsetStart == format.Length) return result;
                Analog.Data.UI.UIConverterHelper.ConvertToString(this._data, sb, format, provider);
                if (wantForT && sb.Length != 0) sb.Insert(0, this._name + " = ");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns true only when a value was set. Header.FindName moves the offset to where the
        /// value text starts. The number style is looked for in the source when there is no default
        /// format, or else in the default format with a separate offset. Text left after the offset
        /// is converted and set, and none left returns false.
        /// </summary>
        protected internal virtual bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider)
        {
            if (source == Analog.Data.UI.UIConverterHelper.NotDefine)
            {
                this.Data = null;
                return true;
            }
            sourceOffset = Header.FindName(GetName(), source, sourceOffset);
            int sourceOffset2 = 0;
            if (this._defaultFormat == null)
            {
                Header.FindNumberStyle(source, ref sourceOffset);
            }
            else
            {
                Header.FindNumberStyle(this._defaultFormat, ref sourceOffset2);
            }
            if (sourceOffset < source.Length)
            {
                // Converts a copy, typed like the current data, and sets it through CheckSet.
                object val = this._data;
                Analog.Data.UI.UIConverterHelper.ConvertFromString(ref val, source.Substring(sourceOffset), this._defaultFormat, provider);
                return this.CheckSet(val);
            }
            return false;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the two entries the serialization constructor reads back.
            info.AddValue("name", _name);
            info.AddValue("data", this.Data);
        }

        public event EventHandler DataReleased
        {
            // Synchronized accessors lock on this instance while the handler list changes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dataReleased += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dataReleased -= value;
            }
        }

        public event EventHandler DataChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dataChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dataChanged -= value;
            }
        }

        /// <summary>
        /// Parses text after the item's name. Text containing "Na" is refused. "MAX" or "MIN" in
        /// any case sets the range bound, with MAX tested first, and anything else goes to
        /// ConvertFromString. Example: "max" becomes "MAX" and sets Range.Max.
        /// </summary>
        protected internal virtual bool CheckSet(string source)
        {
            int sourceOffset = Header.FindName(GetName(), source, 0);
            int srcLen = source.Length - sourceOffset;
            if (source.IndexOf("Na", sourceOffset, srcLen) >= 0)
            {
                return false;
            }
            string upperSource = source.ToUpper();
            if (upperSource.IndexOf("MAX", sourceOffset, srcLen) >= 0)
            {
                return this.CheckSet(Range.Max);
            }
            if (upperSource.IndexOf("MIN", sourceOffset, srcLen) >= 0)
            {
                return this.CheckSet(Range.Min);
            }
            return this.ConvertFromString(source, ref sourceOffset, null);
        }

        /// <summary>
        /// Returns false with no event when frozen, when the value equals the current data, or when
        /// null is given with neither data nor preset. A null value stands for the current data,
        /// which is then equal and ignored, or for the preset when there is no data. Example: data
        /// null, preset 3, CheckSet(null) stores 3, raises DataChanged and returns true.
        /// </summary>
        protected internal virtual bool CheckSet(object val)
        {
            if (!_freeze)
            {
                if (val == null)
                {
                    if (_data != null)
                    {
                        val = this._data;
                    }
                    else if (_presetValue != null)
                    {
                        val = this._presetValue;
                    }
                    else { return false; }
                }
                if (this._data != null && this.Data.Equals(val))
                {
                    return false;
                }
                else
                {
                    this._data = val;
                    OnDataChanged(new EventArgs());
                    return true;
                }
            }
            return false;
        }

        public virtual bool PerformChange()
        {
            // Raises DataChanged and the release step without giving a value, since CheckSet is
            // not called.
            return this.PerformChange(null, true, true);
        }

        public virtual bool PerformChange(bool force, bool release)
        {
            return this.PerformChange(null, force, release);
        }

        /// <summary>
        /// Parses strings and sets other values through CheckSet, reporting exceptions instead of
        /// throwing. force raises DataChanged even when nothing changed. release raises
        /// DataReleased unless ReleaseOnChange already did so inside OnDataChanged. With
        /// ReleaseOnChange set, it still raises when nothing changed and force was off, since
        /// OnDataChanged never ran.
        /// </summary>
        public virtual bool PerformChange(object val, bool force, bool release)
        {
            bool changed = false;
            if (val != null)
            {
                if (val is string)
                {
                    changed = this.CheckSet((string)val);
                }
                else
                {
                    try
                    {
                        changed = this.CheckSet(val);
                    }
                    catch (Exception e)
                    {
                        Analog.Data.Win.ShowError.DebugOnly("Can't change the Value", e);
                        changed = false;
                    }
                }
            }
            if (force & !changed)
            {
                this.OnDataChanged(new EventArgs());
            }
            if (release & (!this._releaseOnChange | (!force & !changed)))
            {
                this.OnDataReleased(new EventArgs());
            }
            return changed;
        }

        protected internal virtual void OnDataChanged(EventArgs e)
        {
            // Nothing is raised while events are suspended; otherwise DataChanged fires and, with
            // ReleaseOnChange, DataReleased right after.
            if (!(this.dataChanged == null) & !this._suspendEvents)
            {
                this.dataChanged(this, e);
            }
            if (this._releaseOnChange && !this._suspendEvents)
            {
                this.OnDataReleased(e);
            }
        }

        protected internal virtual void OnDataReleased(EventArgs e)
        {
            // Reached from PerformChange's release step or after DataChanged with ReleaseOnChange;
            // muted while events are suspended.
            if (!(this.dataReleased == null) & !this._suspendEvents)
            {
                this.dataReleased(this, e);
            }
        }

    }
}
