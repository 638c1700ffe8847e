/*
 * An integer bit field whose Data is an int clipped to a RangeInt32 and stored through BitMover's
 * signed helpers in BitCount bits starting at Min. Every constructor sets a NameInt preset named
 * "Default" holding the initial data. Setters funnel into CheckSet(int), which clips the value,
 * stores it and calls OnDataChanged to write the bits. Text input may name the preset, MAX or MIN,
 * a bit pattern the base class parses, or a decimal number.
 */
namespace Analog.FixInt {
	#region Using Directives

	using System;
	using System.Windows.Forms;
	using System.ComponentModel.Design;

	using Analog.Data;
	using Analog.Data.UI;


	#endregion

	public class IntField : BaseBitsField {
		///:......................... construction/destruction
		public IntField (string name) :	base (name) {
			this._range = new RangeInt32(true);
			_data = 0;
			this._presetValue = new NameInt("Default", this.Data);
		}
		public IntField (string name, bool signed, int bitsWidth) :	base (name) {
			this._range = new RangeInt32(signed, bitsWidth);
			// The width is derived from the range itself, so it always fits the range's values.
			InitWidth(Range.BitsWidth(), 32);
			_data = 0;
			this._presetValue = new NameInt("Default", this.Data);
		}
		public IntField (string name, int bitsWidth, int min, int max) :	base(name) {
			this._range = new RangeInt32(min, max);
			// The field uses the larger of the requested width and the width the range needs. Data
			// starts at the range's Offset.
			InitWidth(Math.Max(bitsWidth, Range.BitsWidth()), 32);
			_data = (int) this.Range.Offset;
			this._presetValue = new NameInt("Default", this.Data);
		}


		///:......................... set value
		protected internal virtual bool CheckSet(decimal val) {
			return CheckSet((int) val);
		}
		/// <summary>
		/// Checks run in a set order: "Na" rejects the text, then the preset's name is matched
		/// case-sensitively, then MAX and MIN in any case, then the text is parsed.
		/// </summary>
		protected internal virtual bool CheckSet(string source) {
			int	endOfRead = Header.FindName((this as BaseBitsField).GetName(), source, 0);
			int	sourceDelta = source.Length - endOfRead;

			if (source.IndexOf("Na", endOfRead, sourceDelta) >= 0) {
				return false;
			}
			NameInt val = this.PresetValue;
			if (val.Name != null) {
				if (source.IndexOf(this.PresetValue.Name, endOfRead, sourceDelta) >= 0) {
					return CheckSet(this.PresetValue);
				}
			}
			string upperSource = source.ToUpper();
			if (upperSource.IndexOf("MAX", endOfRead, sourceDelta) >= 0) {
				return this.CheckSet(this.Range.Max);
			} else if (upperSource.IndexOf("MIN", endOfRead, sourceDelta) >= 0) {
				return this.CheckSet(this.Range.Min);
			} else {		// will perform copy within ConvertFromString()
				// ConvertFromString may only write the bits, so SetDataWithWord is needed to carry
				// them into Data. A failed parse rejects the text; one that leaves Data as it was is
				// no change.
				int before = this.Data;
				if (!this.ConvertFromString(source, ref endOfRead, null)) { // also moves up endOfRead
					return false;
				} else {
					SetDataWithWord();
					return this.Data != before;
				}
			}
		}
		protected internal virtual bool CheckSet(NameInt fieldVal) {
			if (fieldVal.Name != "Na" && (object) fieldVal.Data == this._range) {
				return this.CheckSet(fieldVal.Data);
			} else {
				return false;
			}
		}
		/// <summary>
		/// Clips the value first, so an out-of-range value is stored as its clipped form. An equal
		/// value raises nothing.
		/// </summary>
		protected internal virtual bool CheckSet(int val) {
			Range.Clip (ref val);
			if (this.Data != val) {
				_data = val;
				OnDataChanged(new EventArgs());
				return true;
			} else {
				return false;
			}
		}
		public override bool PerformChange(object val, bool force, bool release) {
			bool changed = false;
			if (val != null) {
				if (val is string) {
					changed = CheckSet(val as string);
				} else if (val is NameInt) {
					changed = CheckSet((NameInt) val);
				} else {
					try {
						// Only a boxed int unboxes here; other types, such as a boxed double,
						// throw and count as no change.
						changed = CheckSet((int) val);
					} catch { changed = false;}
				}
			}
			if (force && !changed) {
				OnDataChanged(new EventArgs());
			}
			if (release && ((!_releaseOnChange) || (!force && !changed))) {
				OnDataReleased(new EventArgs());
			}
			return changed;
		}
		protected internal override void GetDataInWord() {
			if (word != null) {
				// Writes Data into the field's bits starting at Min.
				BitMover.GetBitsSigned(ref word, this._bitPosRange.Min, this.Data, this.BitCount, true);
			}
		}
		public override bool SetDataWithWord() {
			if (word != null) {
				int wordValInt = BitMover.SetBitsSigned(word, this._bitPosRange.Min, this.BitCount, true);
				// A signed range reads the field's top bit as its sign: 3 bits 101 give -3.
				if (Range.Min < 0) wordValInt = wordValInt << (32 - BitCount) >> (32 - BitCount);
				// After the assignment, CheckSet may have clipped the value. If Data then differs
				// from the bits read, the bits are rewritten from Data and false is returned.
				if (wordValInt != this.Data) {
					this.Data = wordValInt;	// will check zone, and test for stuckness
					if (this.Data == wordValInt) {
						return true;
					}
					GetDataInWord();
				}
			}
			return false;
		}
		///:......................... UI
		public EventHandler BindDataDecimal(NumericUpDown upDown) {
			UIBinding bind = new UIBinding(upDown, "Value", this, "DataDecimal");
			// The handler is attached to ValueChanged here, so the return value is always null.
			upDown.ValueChanged += bind.Bind();
			return null;
		}
		///:......................... Properties
		public decimal DataDecimal {
			get {
				return (decimal) this.Data;
			}
			set {
				CheckSet(value);
			}
		}
		public override string DataString {
			get {
				return this.ToString(_defaultFormat, null);
			}
			set {
				CheckSet(value);
			}
		}
		//note.1		need to do type-casting here because property hiding is not polymorphic
		//				to access base property we need to declare it as this
		//				otherwise we will access the new property over and over again
		public virtual int Data {
			get {
				return (int) _data;
			}
			set {
				CheckSet(value);
			}
		}
		public new virtual RangeInt32 Range {
			get {
				return (RangeInt32) _range;
			}
			set {
				_range = value;
			}
		}
		public virtual NameInt PresetValue {
			get {
				if (_presetValue == null) {
					return (NameInt) _data;
				} else {
					return (NameInt) _presetValue;
				}
			}
			set {
				// If the field was at its old preset, the data moves to the new preset's value.
				bool preset = this.Preset;
				_presetValue = value;
				if (preset) {
					this.Data = this.PresetValue.Data;
				}
			}
		}
		public override bool Preset {
			get {
				// Compares only the preset's Data, so its name plays no part in the check.
				return this.CompareToData(this.PresetValue.Data) == 0;
			}
			set {
				if (value) {
					CheckSet(this.PresetValue);
				}
			}
		}

		///:..........................UI stuff
		public override string ToString(string format, IFormatProvider provider) {
			// note: format: "NTBHNS" where N= name, B= bits, H= bitshex

			int startIndex = 0;
			string strName;
			strName = Header.FindT(ref format, ref startIndex) ? this.GetName() : "";

			if (startIndex == format.Length) {
				return strName;
			}
			string filedBits = BitMover.ConvertToString(format, ref startIndex, word, this._bitPosRange);
			// When the format asks for no bit text, the decimal value is printed instead.
			if (filedBits == "") {
				filedBits = this.Data.ToString();
			}
			return strName + ((filedBits.Length == 0 || strName.Length == 0) ? "" : " = ") + filedBits;
		}
		protected internal override bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider) {
			bool returnStatus = false;
			// A bit pattern the base class can parse wins. Otherwise the rest of the text is
			// parsed as a decimal int.
			if (base.ConvertFromString(source, ref sourceOffset, provider)) {
				return true;
			}

			// An offset at or past the end leaves nothing to parse.
			if (sourceOffset < source.Length) {
				try {
					// The parsed number goes through CheckSet(int), so it is clipped, and the
					// result is true only if the data changed.
					returnStatus = CheckSet(Int32.Parse(source.Substring(sourceOffset)));
				} catch {
					returnStatus = false;
				}
			} else {
				return false;
			}
			return returnStatus;
		}
	}
}
