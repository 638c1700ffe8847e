/*
 * Abstract base for a named value kept as a slice of bits inside a BitArray word that a parent
 * shares. PutInParent attaches the word and the field's lowest bit. The indexers then read and
 * write bits relative to that bit, and any write that changes a bit calls SetDataWithWord so the
 * subclass can refresh its data. Data changes go the other way through OnDataChanged. It calls the
 * subclass's GetDataInWord to write the value into the bits, then raises DataChanged and, when
 * _releaseOnChange is set, DataReleased; both events are skipped while _suspendEvents is true. The
 * other members bind the field to UI controls, format and parse it as text, and compare its data.
 */
namespace Analog.FixInt {
#region Using Directives

using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Analog.Data.UI;
using Analog.Data;

#endregion
	/// <summary>
	/// BitFields 
	/// Description of Fields that can address a few bits, or even one bit out of a few words of bits
	/// </summary>
	public abstract class BaseBitsField : IDataSource, IComparable, ITextSource, IFormattable, IUIBindable {
		// slots:
		///:......................... field info
		protected internal string _defaultFormat = "B";
		/// <summary>
		/// The BitArray shared with the parent; subclasses skip all bit syncing while it is still
		/// null, i.e. before PutInParent.
		/// </summary>
		protected internal BitArray word;
		protected internal int wordEnd = -1;		// word.Count = 14 so wordEnd = 13
													// word.Length = 14 = bitsUsed

		protected internal Type _gridControl = typeof(TextBox);
		/// <summary>
		/// Created on first call to GetBonds.
		/// </summary>
		protected internal UIBondList uiBonds;
		/// <summary>
		/// Min is added to every field-relative index in the indexers, and Delta + 1 gives
		/// BitCount.
		/// </summary>
		protected internal RangeInt32 _bitPosRange;
		///:......................... meta-field info:
		protected internal string _caption;
		protected object _owner; // ownerval it's assigned to
	
		///:......................... Field info: 
		protected internal string _name;
		protected internal object _data;
		/// <summary>
		/// Every constructor sets this true, so by default OnDataChanged also raises DataReleased.
		/// </summary>
		protected internal bool _releaseOnChange;

		protected internal RangeData _range;	//where min max relevent
		/// <summary>
		/// When null, PresetValue falls back to the current _data.
		/// </summary>
		protected internal object _presetValue;
		protected internal bool _freeze;
		/// <summary>
		/// Blocks both events in OnDataChanged; clearing it through SuspendEvents forces one
		/// PerformChange.
		/// </summary>
		protected internal bool _suspendEvents;


		///:......................... Events
		public event EventHandler DataReleased;
		public event EventHandler DataChanged;

		///:......................... construction
		public BaseBitsField() {
			_releaseOnChange = true;
		}
		public BaseBitsField (string name) {
			_name = name;
			_releaseOnChange = true;
			// Until InitWidth narrows it, the field spans a full 32-bit word.
			_bitPosRange = new RangeInt32(0, 31);
		}
		public BaseBitsField (string name, int bitsWidth) : this(name) {
			InitWidth(bitsWidth, 32);
		}
		public BaseBitsField (int bitsWidth) {
			// With no name given, the runtime type name is used.
			_name = this.GetType().Name;
			_releaseOnChange = true;
			InitWidth(bitsWidth, 32);
		}
		/// <summary>
		/// Turns a width into a top bit index and checks it against 0..maxWidth-1. For example,
		/// width 14 with maxWidth 32 gives 13, which is checked against 0..31 and becomes Max. A
		/// too-wide field such as 33 gives 32, which fails the check with "For " plus the name.
		/// </summary>
		protected internal void InitWidth(int bitsWidth, int maxWidth) {
			bitsWidth--;
			_bitPosRange = new RangeInt32(0, maxWidth - 1);
			_bitPosRange.OutThrowException(bitsWidth, "For " + _name);
			_bitPosRange.Max = bitsWidth;
		}
		/// <summary>
		/// Keeps a reference to the parent's BitArray, so bit writes through the indexers change
		/// the parent's word too.
		/// </summary>
		internal virtual void PutInParent(ref BitArray wordBits, int lsBitPosition) {
			wordEnd = wordBits.Count - 1;
			word = wordBits;

			_bitPosRange.MinD = 0;
			_bitPosRange.MinD = lsBitPosition;
		}

		// access through this[] with the least significant bit first
		public int this[int lsBitPositionInField] {
			get {
				lsBitPositionInField += _bitPosRange.Min;
				_bitPosRange.OutThrowException(lsBitPositionInField, _name);
				return (word[lsBitPositionInField] ? 1 : 0);
			}
			set {
				lsBitPositionInField += _bitPosRange.Min;
				_bitPosRange.OutThrowException(lsBitPositionInField, _name);
				if (word[lsBitPositionInField] != (value != 0)) {
					word[lsBitPositionInField] = (value != 0);
					SetDataWithWord();
				}
			}
		}
		// access through this[] to a range of bits, from the most to the least significant bit
		public int this[int msBitPositionInField, int lsBitPositionInField] {
			get {
				lsBitPositionInField += _bitPosRange.Min;
				_bitPosRange.OutThrowException(lsBitPositionInField, _name);
				msBitPositionInField += _bitPosRange.Min;
				_bitPosRange.OutThrowException(msBitPositionInField, _name);
				int msDelta = msBitPositionInField - lsBitPositionInField;

				// The result is an int, so one read can cover at most 32 bits.
				if (msDelta + 1 > 32) {
					throw new ArgumentOutOfRangeException("number of bits", 
						Convert.ToString(msDelta + 1) + " !< 32");
				}

				int msRead = 0;
				BitMover.SetBits(word, lsBitPositionInField, ref msRead, msDelta + 1, true);
				return msRead;
			}
			set {
				lsBitPositionInField += _bitPosRange.Min;
				_bitPosRange.OutThrowException(lsBitPositionInField, _name);
				msBitPositionInField += _bitPosRange.Min;
				_bitPosRange.OutThrowException(msBitPositionInField, _name);
				int msDelta = msBitPositionInField - lsBitPositionInField;

				if (msDelta + 1 > 32) {
					throw new ArgumentOutOfRangeException("number of bits", 
						Convert.ToString(msDelta + 1) + " !< 32");
				}

				int currVal = 0;
				BitMover.SetBits(word, lsBitPositionInField, ref currVal, msDelta + 1, true);
				// Bits are rewritten and SetDataWithWord is called only when the stored value
				// differs, so writing the same value raises nothing.
				if (currVal != value) {
					BitMover.GetBits(ref word, lsBitPositionInField, value, msDelta + 1, true);

					SetDataWithWord();
				}
			}
		}

		///:......................... access to _data
		protected internal abstract void GetDataInWord();
		/// <summary>
		/// SetDataWithWord carries the bits into the data; the abstract GetDataInWord just above
		/// goes the other way, from data to bits.
		/// </summary>
		public abstract bool SetDataWithWord();
		public abstract bool PerformChange(object val, bool force, bool release);
		/// <summary>
		/// A call with no value and force and release both true re-announces the current data.
		/// </summary>
		public virtual bool PerformChange() {
			return PerformChange(null, true, true);
		}
		public virtual bool PerformChange(bool force, bool release) {
			return PerformChange(null, force, release);
		}


		///:......................... methods
		protected internal virtual void OnDataChanged(object sender, EventArgs e) {
			OnDataChanged(e);
		}
		protected internal virtual void OnDataReleased(System.EventArgs e) {
			if (DataReleased != null) {
				DataReleased(this, e);
			}
		}
		/// <summary>
		/// GetDataInWord runs first, and even while events are suspended, so the bits match _data
		/// before any handler sees the change.
		/// </summary>
		protected internal virtual void OnDataChanged(EventArgs e) {
			GetDataInWord();
			if (DataChanged != null && !_suspendEvents) {
				DataChanged(this, e);
			}
			if (_releaseOnChange && !_suspendEvents) {
				OnDataReleased(e);
			}
		}
		///:......................... UI methods
		public CollectionBase GetBonds() {
			if (uiBonds == null) {
				uiBonds = new UIBondList();
			}
			return uiBonds;
		}
		public void SuspendBind(bool sourceUpdate, bool ctrlUpdate, params object[] ctrls) {
			UIBinding.SuspendBind(this, sourceUpdate, ctrlUpdate, ctrls);
		}
		public virtual void Unbind(params object[] ctrls) {
			UIBinding.Unbind(this, ctrls);
		}

		public virtual EventHandler Bind(object ctrl, string property) {
			return Bind(ctrl, property, "", false, null);
		}
		public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty) {
			return Bind(ctrl, property, dataSourceProperty, false, null);
		}
		/// <summary>
		/// Picks the binding kind by the number of alarm values: none gives a plain UIBinding, one
		/// gives UIBindingAlarm, and several give UIBindingAlarmList.
		/// </summary>
		public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty, bool invertLogic
			, params object[] alarmValues) {
			if (alarmValues == null || alarmValues.Length == 0) {
				return UIBinding.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic);
			} else if (alarmValues.Length == 1) {
				return UIBindingAlarm.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic, alarmValues[0]);
			} else if (alarmValues.Length > 1) {
				return UIBindingAlarmList.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic, alarmValues);
			}
			return null;
		}

		public virtual EventHandler BindData(object ctrl, string property) {
				return Bind(ctrl, property, string.Empty);
		} 
		/// <summary>
		/// These BindData overloads pass an empty data source property, which binds the control to
		/// the field's data itself.
		/// </summary>
		public virtual EventHandler BindData(object ctrl, string property, params object[] alarmValues) {
			return Bind(ctrl, property, string.Empty, false, alarmValues);
		}
		public virtual EventHandler BindData(object ctrl, string property, bool invertLogic, params object[] alarmValues) {
			return Bind(ctrl, property, string.Empty, invertLogic, alarmValues);
		}
		public virtual EventHandler BindData(object ctrl, params object[] alarmValues) {
			return Bind(ctrl, string.Empty, string.Empty, false, alarmValues);
		}
		public virtual EventHandler BindData(object ctrl, bool invertLogic, params object[] alarmValues) {
			return Bind(ctrl, string.Empty, string.Empty, invertLogic, alarmValues);
		}

		/// <summary>
		/// Binds the control to this field's "Preset" property rather than its data.
		/// </summary>
		public virtual EventHandler BindPreset (object ctrl) {
			return Bind(ctrl, string.Empty, "Preset");
		}
		public virtual EventHandler BindPreset(object ctrl, string property) {
			return Bind(ctrl, property, "Preset");
		}

		public virtual EventHandler BindDataString(object ctrl) {
			return BindDataString(ctrl, string.Empty);
		}
		public virtual EventHandler BindDataString(object ctrl, string format) {
			// A Control is passed with an empty property name; any other object is bound to its
			// "Text" property.
			if (ctrl is System.Windows.Forms.Control) {
				return UIBindingText.QuickBond(ctrl as System.Windows.Forms.Control, string.Empty, this, string.Empty, format);
			} else {
				return UIBindingText.QuickBond(ctrl, "Text", this, string.Empty, format);
			}
		}
		public virtual EventHandler BindDataString(object ctrl, string property, string format) {
			return UIBindingText.QuickBond(ctrl, property, this, string.Empty, format);
		}
		///:......................... Properties
		public RangeInt32 BitPosRange {
			get {
				return _bitPosRange;
			}
		}
		/// <summary>
		/// For example, a Delta of 7 gives 8 bits.
		/// </summary>
		public int BitCount {
			get {
				return _bitPosRange.Delta + 1;
			}
		}

		/// <summary>
		/// Always reads false. Setting true clears every bit of word, including bits owned by other
		/// fields in the same word. Any set, true or false, then calls SetDataWithWord.
		/// </summary>
		public bool Reset {
			get { return false;}
			set  { 
				if (value) {
					word.SetAll(false);
				}
				SetDataWithWord();
			}
		}

		public string GetName() {
			// An empty or null caption falls back to _name.
			if (_caption != null &&  _caption != "") {
				return _caption;
			} else {
				return _name;
			}
		}
		public string Caption {
				get { 
					if (_caption == null) {
						return "";
					} else {
						return _caption;
					}
				}
				set { _caption = value;}
			}
		public string DefaultFormat {
			get { 
				return _defaultFormat;
			}
			set { 
				string last = _defaultFormat;
				_defaultFormat = value;
				// Only a new non-null format triggers PerformChange(null, true, false), which
				// forces DataChanged without a release.
				if (_defaultFormat != null && (last == null || _defaultFormat != last)) {
					PerformChange(null, true, false);
				}
			}
		}
		public object Owner {
			get {
				return _owner;
			}
		}

		[ParenthesizePropertyName(true)]
		public string Name {
			get {
				return _name;
			}
		}
		public virtual object Data {
			get { return _data;}
			set { 
				// Goes through PerformChange without force, so an unchanged value raises no
				// DataChanged.
				PerformChange(value, false, _releaseOnChange);
			}
		}
		abstract public string DataString {
			get;
			set;
		}

		public bool ReleaseOnChange {
			get {
				return _releaseOnChange;
			}
			set {
				_releaseOnChange = value;
			}
		}
		public virtual RangeData Range {
			get {
				return _range;
			}
			set {
				_range = value;
			}
		}
		public virtual object PresetValue {
			get {
				if (_presetValue == null) {
					return _data;
				} else {
					return _presetValue;
				}
			}
			set {
					// Checks whether the field is at its preset before replacing it. If it was,
					// the data moves to the new preset so the field stays at preset.
					bool preset = this.Preset;
					_presetValue = value;
					if (preset) {
						this.Data = this.PresetValue;
					}
			}
		}
		abstract public bool Preset {
			get;
			set;
		}

		public virtual bool Freeze {
			get {
				return _freeze;
			}
			set {
				_freeze = value;
			}
		}

		public virtual bool SuspendEvents {
			get {
				return _suspendEvents;
			}
			set {
				bool last = _suspendEvents;
				_suspendEvents = value;
				// Only the change from suspended to unsuspended forces PerformChange(true, true),
				// which announces the current state once.
				if (last != _suspendEvents && !_suspendEvents) {
					this.PerformChange(true, true);
				}
			}
		}
		public virtual bool UnSuspendEvents {
			set {
				// Sets the flag directly, without the forced PerformChange that SuspendEvents
				// does.
				_suspendEvents = !value;
			}
		}
		public virtual Type GridControl {
			get { 
				return _gridControl;
			}
		}
		/// <summary>
		/// set grid control type when bonding grid control form System.Data.DataTable
		/// </summary>
		public void SetGridControl(Type ctrlType) {
			Type test = ctrlType;
			Type contorlType = typeof(Control);
			// Walks the base types until Control is found; reaching null means the type does not
			// derive from Control.
			while (test != null && test != contorlType) {
				test = test.BaseType;
			}
			if (test != null) {
				_gridControl = ctrlType;
			} else {
				throw new Exception("ctrlType is not of Type control But " + ctrlType.ToString());
			}
		}


		///:......................... ...
		public virtual int CompareToData (object y) {
			// Null data sorts below any value, and two nulls are equal. Comparable data defers to
			// CompareTo for another IDataSource, or compares directly with a value of the same
			// type. Non-comparable data gives 0 when Equals holds and 1 otherwise. Comparable data
			// against any other type reaches the throw.
			if (_data == null && y != null) {
				return -1;
			}
			if (_data != null && y == null) {
				return 1;
			}
			if (_data == null && y == null) {
				return 0;
			}

			if (_data is IComparable) {
				if (y is IDataSource) {
					return this.CompareTo(y);
				} else if (y.GetType() == _data.GetType()) {
					return (_data as IComparable).CompareTo(y);
				}
			} else {
				if (_data.Equals(y)) {
					return 0;
				} else {
					return 1;
				}
			}
			throw new ArgumentException("Can't compare Datasource " + this.GetName() + " to " + y.ToString());
		}
		public virtual int CompareTo(object y) {
			if (y is IDataSource && _data is IComparable) {
				// Compares this field's inner data with the other source's Data, not the sources
				// themselves.
				return (_data as IComparable).CompareTo(((IDataSource) y).Data);
			} else {
				throw new ArgumentException("Can't compare " + this.GetName() + 
					" because " + y.ToString() + " is not a IDatasource or inner data is not comparable");
			}
		}		
		public override string ToString() {
			return ToString("T", null);	// adds _name , since not specifying format, will also include formated _data
		}
		public virtual string ToString(string format, IFormatProvider provider) {
			// note: format: "NTBHNS" where N= name, B= bits, H= bitshex
			int startIndex = 0;
			string str;

			// Header.FindT decides whether the name is printed and advances startIndex past what
			// it consumed. If nothing remains in the format, only the name is returned.
			str = Header.FindT(ref format, ref startIndex) ? this.GetName() : "";

			if (startIndex == format.Length) {
				return str;
			}
			string bits = BitMover.ConvertToString(format, ref startIndex, word, _bitPosRange);
			// " = " is inserted only when both the name and the bits text are non-empty.
			return str + ((bits.Length == 0 || str.Length == 0) ? "" : " = ") + bits;
		}
		protected internal virtual bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider) {
			int endOfRead = 0;
			// Moves past this field's name in the text. The parse then writes straight into word
			// without calling SetDataWithWord, so callers must carry the bits into the data
			// themselves.
			sourceOffset = Header.FindName(this.GetName(), source, sourceOffset);
			if (BitMover.ConvertFromString(source, sourceOffset, ref word, ref endOfRead, _bitPosRange)) {

				// On success the offset ends after the parsed text, ready for the next field.
				sourceOffset = sourceOffset + endOfRead; 
				return true;
			}
			return false;
		}
	}
}
