/*
 * A bit field whose value is a fixed-point number held in a FixInt32. Data is a double clipped to
 * a RangeDouble taken from the size's Min and Max, and the bits in word hold the FixInt32's
 * integer form. Setters for double, decimal, int and string all end in CheckSet(double). It clips
 * the value, ignores one that truncates to the current value, and otherwise updates _data and
 * fixData and calls OnDataChanged, which writes the bits. Bit edits made through the base indexers
 * come back through SetDataWithWord.
 */
namespace Analog.FixInt {
	#region Using Directives

	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel.Design;

	using Analog.Data;
	using Analog.Data.UI;

	#endregion

		#region FixField
	public class FixInt32Field : BaseBitsField {
		/// <summary>
		/// Holds the fixed-point form; _data keeps the same value as a boxed double.
		/// </summary>
		private FixInt32 fixData;

		///:......................... construction/destruction
		public FixInt32Field (string name) : base (name) {
			FixIntSize size = new FixIntSize(true, 2, 20);
			Init(size.UsedBitsCount, new FixInt32(size));
		}

		public FixInt32Field (string name, FixIntSize fixSize) : base (name) {
			Init(fixSize.UsedBitsCount, new FixInt32(fixSize));
		}
		public FixInt32Field (string name, FixInt32 fixInt) : base (name) {
			Init(fixInt.Size.UsedBitsCount, fixInt);
		}
		public FixInt32Field (string name, int bitsWidth, FixIntSize fixSize) : base (name) {
			Init(bitsWidth, new FixInt32(fixSize));
		}
		public FixInt32Field (string name, int bitsWidth, FixInt32 fixInt) : base (name, bitsWidth) {
			Init(bitsWidth, fixInt);
		}

		/// <summary>
		/// The field's width comes from the size's UsedBitsCount, and bitsWidth serves only as the
		/// upper limit. For example, a size using 16 bits under a limit of 32 gives bit positions
		/// 0..15.
		/// </summary>
		protected internal virtual void Init(int bitsWidth, FixInt32 fixInt) {
			fixData = fixInt;
			_data = fixInt.DataFloat;

			InitWidth(fixInt.Size.UsedBitsCount, bitsWidth);
			_range = new RangeDouble(fixInt.Size.Min, fixInt.Size.Max);
		}

		protected internal virtual bool CheckSet(decimal val) {
			return CheckSet((double) val);
		}

		/// <summary>
		/// Takes the raw fixed-point integer, not a plain number. It is converted to its truncated
		/// double before the usual clip-and-compare; an equal raw value returns false at once.
		/// </summary>
		protected internal virtual bool CheckSet(int val) {
			if (!fixData.EqualDataInt(val)) {
				return CheckSet(FixInt32.IntFracToTruncated(this.FixSize, val));
			}
			return false;
		}

		/// <summary>
		/// Text after the field's name that contains "Na" is rejected. "MAX" or "MIN" in any case
		/// sets the range end. Anything else is parsed by ConvertFromString, which applies the
		/// value through CheckSet(double), so true means the data changed.
		/// </summary>
		protected internal virtual bool CheckSet(string source) {
			int	endOfRead = Header.FindName((this as BaseBitsField).GetName(), source, 0);
			int sourceDelta = source.Length - endOfRead;

			if (source.IndexOf("Na", endOfRead, sourceDelta) >= 0) {
				return false;
			}
			string upperSource = source.ToUpper();
			if (upperSource.IndexOf("MAX", endOfRead, sourceDelta) >= 0) {
				return CheckSet((double) this.Range.Max);
			} else if (upperSource.IndexOf("MIN", endOfRead, sourceDelta) >= 0) {
				return this.CheckSet((double) this.Range.Min);
			} else {
				if (!this.ConvertFromString(source, ref endOfRead, null)) {		// also moves up endOfRead;
					return false;
				} else {
					return true;
				}
			}
		}
		/// <summary>
		/// Values are compared after truncation to the fixed-point grid, so a double that rounds to
		/// the current value counts as no change and raises no event.
		/// </summary>
		protected internal virtual bool CheckSet(double val) {
			Range.Clip(ref val);
			if (!fixData.EqualTruncated(val)) {
				_data = val;
				fixData.DataFloat = val;
				OnDataChanged(new EventArgs());
				return true;
			} else
				return false;
		}
		public override bool PerformChange(object val, bool force, bool release) {
			bool changed = false;
			if (val != null) {
				if (val is string) {
					changed = CheckSet(val as string);
				} else {
					try {
						// Unboxing to double succeeds only for a boxed double; other types, such
						// as a boxed int, throw and count as no change.
						changed = CheckSet((double) val);
					} catch { changed = false;}
				}
			}
			// With force set, DataChanged is raised even when nothing changed.
			if (force && !changed) {
				OnDataChanged(new EventArgs());
			}
			// DataReleased is raised here only when OnDataChanged would not have raised it: either
			// _releaseOnChange is off, or nothing changed and nothing was forced.
			if (release && ((!_releaseOnChange) || (!force && !changed))) {
				OnDataReleased(new EventArgs());
			}
			return changed;
		}
		protected internal override void GetDataInWord() {
			if (word != null) {
				fixData.GetBits(ref word, this._bitPosRange.Min);
			}
		}
		/// <summary>
		/// Reads BitCount bits at Min as the raw integer and applies it through FixDataInt. If the
		/// truncated value is still the previous one afterwards, the bits are rewritten from
		/// fixData and false is returned. On an exception the old value is restored and the bits
		/// rewritten.
		/// </summary>
		public override bool SetDataWithWord() {
			if (word != null) {
				double last = this.Data;
				try {
					int wordValue = 0;
					BitMover.SetBits(word, this._bitPosRange.Min, ref wordValue, this.BitCount, true);
					if (!this.fixData.EqualDataInt(wordValue)) {
						this.FixDataInt = wordValue;
						if (this.fixData.EqualTruncated(last)) {
							GetDataInWord();
							return false;
						}
						return true;
					}
					return false;
				} catch { // if bits a.k.a. position+ size are not within Range
					this.Data = last;
					GetDataInWord();		// restore.
				}
			}
			return false;
		}

		///:......................... UI
		public EventHandler BindDataDecimal(NumericUpDown upDown) {
			// The handler is attached to ValueChanged here, so the return value is always null.
			UIBinding bind = new UIBinding(upDown, "Value", this, "DataDecimal");
			upDown.ValueChanged += bind.Bind();
			return null;
		}
		///:......................... Properties
		public int FixDataInt {
			get {
				return fixData.DataInt;
			}
			set {
				CheckSet(value);
			}
		}
		private double DataTruncated {
			get {
				return fixData.DataFloat;
			}
			set {
				CheckSet(value);
			}
		}

		public FixIntSize FixSize {
			get {
				return fixData.Size;
			}
		}
		public decimal DataDecimal {
			get {
				return (decimal) this.Data;
			}
			set {
				CheckSet(value);
			}
		}
		public new double Data {
			get {
				return (double) _data;
			}
			set {
				CheckSet(value);
			}
		}
		public new RangeDouble Range {
			get {
				return (RangeDouble) _range;
			}
			set {
				// clips value
				RangeDouble newRange = new RangeDouble (this.FixSize.Min, this.FixSize.Max);
				_range = (RangeData) (newRange - value);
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
		public new virtual double PresetValue {
			get {
				if (_presetValue == null) {
					return (double) _data;
				} else {
					return (double) _presetValue;
				}
			}
			set {
				bool preset = this.Preset;
				_presetValue = value;
				if (preset) {
					this.Data = this.PresetValue;
				}
			}
		}
		public override bool Preset {
			get {
				// True when the current value equals the preset after truncation. Setting false
				// does nothing.
				return fixData.EqualTruncated(this.PresetValue);
			}
			set {
				if (value) {
					CheckSet(this.PresetValue);
				}
			}
		}

		///:..........................UI stuff
		public override string ToString(string format, IFormatProvider provider) {
			// note: format: "NTOTUB" where N= name ,O= offset, U= unit+scale, B= bits
			int startIndex = 0;

			string strName;
			// Same name handling as the base, but the value text comes from fixData.ToString,
			// which formats the fixed-point number instead of raw bits.
			strName = Header.FindT(ref format, ref startIndex) ? this.GetName() : "";

			if (startIndex == format.Length) {
				return strName;
			}

			string fixString = this.fixData.ToString(format, provider);
			if (fixString.Length == 0 || strName.Length == 0) {
				return strName + fixString;
			} else {
				return strName + " = " + fixString;
			}
		}
		protected internal override bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider) {
			// Parses a FixInt32 after the field's name and applies its value through CheckSet, so
			// clipping and change events still apply.
			sourceOffset = Header.FindName((this as BaseBitsField).GetName(), source, sourceOffset);
			FixInt32 readInt = fixData;
			if (FixInt32.ConvertFromString(source, ref sourceOffset, ref readInt)) {
				return CheckSet(readInt.DataFloat);
			}
			return false;
		}

		public override int CompareToData(object y) {
			if (_data == null && y != null) {
				return -1;
			}
			if (_data != null && y == null) {
				return 1;
			}
			if (_data == null && y == null) {
				return 0;
			}
			// Values equal after truncation compare as 0. Otherwise the other operand's data, or
			// the value itself, is unboxed as a double and compared.
			if (y is IDataSource)	{		// y is IDataSource
				if (fixData.EqualTruncated((double) ((IDataSource) y).Data)) {
					return 0;
				} else {
					return CompareTo(y);
				}
			} else {	// y is not IDataSource, 
				if (fixData.EqualTruncated((double) y)) {
					return 0;
				} else {		// inner object must be IComparable
					return ((IComparable) _data).CompareTo((double) y);
				}
			}
		}
	}
	#endregion
}
