/*
 * A register word made of bit fields laid side by side in one shared BitArray. It converts that
 * array to and from bytes, integers, strings and bit arrays. Init sizes the word, gives each child
 * its bit offset, writes each child's value into its slice and subscribes to each child's
 * DataChanged. Incoming data is written into the shared bits first and then pushed to the children
 * by SetDataWithWord. While that runs, the child-to-word event relay is muted, and a single
 * DataChanged is raised for the word.
 */
using System;
using System.Collections;
using Analog.Data;
namespace Analog.FixInt
{
	public class FixWord : BaseBitsField
	{
		/// <summary>
		/// Children in constructor order; index 0 holds the lowest bits.
		/// </summary>
		protected BaseBitsField[] _fields;
		/// <summary>
		/// Bytes needed to hold the word, rounded up.
		/// </summary>
		protected int _bytesCount;
		/// <summary>
		/// Set to -1 by both constructors and only read through AddressByteCount.
		/// </summary>
		protected int _addressByteCount;
		
		public FixWord(params BaseBitsField[] fields)
		{
			_addressByteCount = -1;
			Init(fields);
			// _data refers to the BitArray that Init has just created.
			_data = word;
		}
		
		public FixWord(string name , params BaseBitsField[] fields)
		{
			_name = name;
			_addressByteCount = -1;
			Init(fields);
			_data = word;
		}
		
		/// <summary>
		/// Works in passes. It sums the child widths and rejects repeated names before any bits are
		/// allocated. It then attaches the children from last to first at decreasing offsets.
		/// Finally it attaches the word itself at offset 0 and computes the byte count.
		/// </summary>
		protected internal virtual void Init(BaseBitsField[] fields)
		{
			this._fields = fields;
			int fieldBitsCounter = 0;
			for (int i = 0; i < fields.Length; i++)
			{
				if (AlreadyExist(i, fields[i].Name))
				{
					throw new Exception("the field named: " + fields[i].Name + " already exist");
				}
				fieldBitsCounter += this._fields[i].BitCount;
			}
			// The word is as wide as all children together; fields of 3 and 5 bits give an 8-bit
			// word with bit range 0..7.
			word = new BitArray(fieldBitsCounter);
			_bitPosRange = new RangeInt32(0 , fieldBitsCounter - 1);
			
			// The first field gets the lowest bits, so with fields of 3 and 5 bits the first field
			// takes bits 0..2 and the second takes bits 3..7.
			for (int fieldIndex = fields.Length - 1; fieldIndex >= 0; fieldIndex--)
			{
				fieldBitsCounter -= _fields[fieldIndex].BitCount;
				object tmpData = null;
				// tmpData starts as 1, so only a field without Data is set to 1 after it is
				// attached; a field with Data keeps its own value.
				tmpData = 1;
				if (_fields[fieldIndex].Data != null)
				{
					tmpData = _fields[fieldIndex].Data;
				}
				// The child is attached before its value is reassigned, so GetDataInWord writes
				// that value into the child's slice of the shared word.
				_fields[fieldIndex].PutInParent(ref word, fieldBitsCounter);
				if (tmpData != null)
				{
					_fields[fieldIndex].Data = tmpData;
					_fields[fieldIndex].GetDataInWord();
				}
				// Child edits reach the word's listeners through ChildValueChanged unless
				// childRaiseParent is false.
				_fields[fieldIndex].DataChanged += new EventHandler(ChildValueChanged);
			}
			PutInParent(ref word , 0);
			int _WordBitAddrCount = _bitPosRange.Delta + 1;
			// Rounds up: 12 bits give 12 / 8 = 1, plus 1 for the remainder, so 2 bytes.
			_bytesCount = _WordBitAddrCount / 8 + (_WordBitAddrCount % 8 == 0 ? 0 : 1);
		}
		
		private bool AlreadyExist(int index, string fieldName)
		{
			for (int i = 0; i < index; i++)
			{
				if (_fields[i].Name == fieldName) {return true;}
			}
			return false;
		}
		
		/// <summary>
		/// Writes most significant byte first. Bits 0..7 go to destination[msBytePosition +
		/// _bytesCount - 1] and the next 8 bits go to the byte before it. A last partial byte gets
		/// only the remaining high bits. Any failure, such as a too-short array, is rethrown as
		/// IndexOutOfRangeException naming the bit index reached.
		/// </summary>
		public virtual void GetBytes(ref byte[] destination, int msBytePosition)
		{
			byte _data;
			int bitIndex = _bitPosRange.Min;
			try
			{
				for (int i = _bytesCount - 1 ; i >= 0 ; i --)
				{
					_data = 0;
					int end = bitIndex + 8;
					if (end > _bitPosRange) end = _bitPosRange.Max + 1;
					BitMover.SetBits(word , bitIndex , ref _data , end - bitIndex , true);
					destination[i + msBytePosition] = _data;
					bitIndex += 8;
				}
			}
			catch
			{
				throw new IndexOutOfRangeException("Can't GetBytes from word :" + this.GetName() +  " at bit index" + bitIndex);
			}
		}
		
		/// <summary>
		/// The reverse of GetBytes: each word bit is read with the last byte, msBytePosition +
		/// _bytesCount - 1, as the least significant reference. The children are then refreshed
		/// from the word, and the result says whether any child changed. Failures are rethrown with
		/// the bit index reached.
		/// </summary>
		public virtual bool SetBytes(byte[] source , int msBytePosition)
		{
			int index = -1;
			try
			{
				for (index = 0 ; index < word.Count; index ++)
				{
					word[index] = ByteMover.GetFromLsbit(source , msBytePosition + _bytesCount - 1, index);
				}
				return SetDataWithWord();
				
			}
			catch
			{
				throw new IndexOutOfRangeException("Can't SetBytes in word :" + this.GetName() + " at bit index" + index);
			}
		}
		
		public override void Unbind(params object[] ctrls)
		{
			base.Unbind(ctrls);
			foreach (BaseBitsField tmp in _fields)
			{
				tmp.Unbind(ctrls);
			}
		}
		
		/// <summary>
		/// Nothing to write here; each child writes its own slice of the shared bits.
		/// </summary>
		protected internal override void GetDataInWord()
		{
		}
		public override bool SetDataWithWord()
		{
			if (word != null)
			{
				bool hasChanged = false;
				// Muting the relay stops each changed child from raising the word's event
				// separately. The non-short-circuit |= still refreshes every child after one
				// reports a change.
				childRaiseParent = false;
				foreach (BaseBitsField field in _fields)
				{
					hasChanged |= field.SetDataWithWord();
				}
				childRaiseParent = true;
				if (hasChanged) OnDataChanged(new EventArgs());
				return hasChanged;
			}
			return false;
		}
		
		protected internal bool CheckSet(string val)
		{
			int sourceOffset = 0;
			// The parse writes only the bits. Because of &&, the children are updated only when
			// parsing succeeds.
			return (ConvertFromString(val, ref sourceOffset, null) && SetDataWithWord());
		}
		
		/// <summary>
		/// Goes through the indexer over bits BitCount-1..0, so only words of at most 32 bits are
		/// accepted. Returns whether the value read back differs from the one before.
		/// </summary>
		protected internal bool CheckSet(int val)
		{
			if (BitCount <= 32)
			{
				int tmp = this[BitCount - 1, 0];
				this[BitCount - 1, 0] = val;
				int tmp2 = this[BitCount - 1, 0];
				return (!(tmp == tmp2));
			}
			else
			{
				throw new IndexOutOfRangeException("word :" + GetName() + " has " + BitCount + "bits, DataInt can only be use for word with less than 32 bits");
			}
		}
		
		protected internal bool CheckSet(BitArray val)
		{
			// Copies only the overlapping low bits; a 4-bit array written into an 8-bit word
			// changes bits 0..3 and leaves 4..7 as they were.
			for (int i = 0; (i < word.Count && i < val.Count); i++)
			{
				word[i] = val[i];
			}
			return SetDataWithWord();
		}
		
		protected internal bool CheckSet(byte[] val)
		{
			return SetBytes(val , 0);
		}
		
		protected internal bool childRaiseParent = true;
		
		protected internal void ChildValueChanged(object sender ,EventArgs e)
		{
			if (childRaiseParent) OnDataChanged(sender, e);
		}
		
		/// <summary>
		/// Follows the same change, force and release rules as the other fields; string, BitArray
		/// and byte[] have their own paths, and anything else is tried as int.
		/// </summary>
		public override bool PerformChange(object val , bool force, bool release)
		{
			bool _ret = false;
			if (val != null)
			{
				if (val is string)
				{
					_ret = CheckSet((string)val);
				}
				else if (val is BitArray)
				{
					_ret = CheckSet((BitArray)val);
				}
				else if (val is byte[])
				{
					_ret = CheckSet((byte[])val);
				}
				else
				{
					try
					{
						_ret = CheckSet((int)val);
					}
					catch
					{
						_ret = false;
					}
				}
			}
			if (force && !_ret)
			{
				OnDataChanged(new EventArgs());
			}
			if (release && (!_releaseOnChange || (!force && !_ret)))
			{
				OnDataReleased(new EventArgs());
			}
			return _ret;
		}
		
		public BaseBitsField GetField(string name)
		{
			foreach(BaseBitsField bbf in _fields)
			{
				if (bbf.Name == name) return bbf;
			}
			throw new Exception("Can't find Field name: " + name + " in: " + _name + "\n Possible Name Mismatch");
		}
		
		/// <summary>
		/// Matches the position against each child's bit range, and returns null instead of
		/// throwing when none matches.
		/// </summary>
		public BaseBitsField GetField(int bitPositionInReg)
		{
			foreach (BaseBitsField field in _fields)
			{
				if (bitPositionInReg == field.BitPosRange)
				{
					return field;
				}
			}
			return null;
		}
		
		/// <summary>
		/// A leading T in the format prefixes the word name. Without ';', the whole word is printed
		/// by BitMover. If that gives nothing and the word fits 32 bits, it falls back to the
		/// signed integer formatted with the rest of the format. With ';', each child from the
		/// highest index down is printed and followed by ';', optionally limited to a field index
		/// range given in brackets.
		/// </summary>
		public override string ToString(string format, IFormatProvider provider)
		{
			int proc = 0;
			bool isT = Header.FindT(ref format, ref proc);
			string nStr = (isT) ? GetName() : "";
			if (proc == format.Length)
			{
				return nStr;
			}
			int rangeIndex = 0;
			string _ret ="";
			// Only the first 15 characters of the format are searched for ';' and brackets.
			int displayLenth = Math.Min(format.Length,15);
			int end = format.IndexOf(';', proc , displayLenth - proc);
			if (end < 0)
			{
				_ret = BitMover.ConvertToString(format, ref proc, word, _bitPosRange);
				if (_ret == "" && BitCount <= 32)
				{
					int  _data = BitMover.SetBitsSigned(word, _bitPosRange.Min , _bitPosRange.Delta + 1 , true);
					try
					{
						_ret = _data.ToString(format.Substring(proc) , provider);
					}
					catch
					{
						_ret = _data.ToString();
					}
				}
			}
			else
			{
				int breacket = Header.FindBracket('[' , ']' , format , proc + 1 ,displayLenth);
				RangeInt32 fieldRange = new RangeInt32(0 , Fields.Length - 1);
				if (isT)
				{
					format = format.Remove(0,1);
				}
				if (breacket >=0)
				{
					rangeIndex = 0;
					fieldRange = RangeInt32.ConvertFromString(format, breacket + 1, displayLenth, ref rangeIndex,fieldRange);
					// Removes the bracketed range so the per-field conversion sees only the plain
					// format.
					format = format.Remove(breacket, rangeIndex + 2);
				}
				// A range prefix (b, x or none, after the format letter) is shown only when a
				// subset of the fields is printed.
				if (fieldRange.Delta != Fields.Length - 1)
				{
					if (format[proc] == 'B')
					{
						_ret = "b" + fieldRange.ToString() + " " ;
					}
					else if (format[proc] == 'X')
					{
						_ret = "x" + fieldRange.ToString() + " " ;
					}
					else
					{
						_ret = fieldRange.ToString() + " " ;
					}
				}
				for (int i = fieldRange.Max; i >= fieldRange.Min; i--)
				{
					proc = 0;
					_ret += BitMover.ConvertToString(format, ref proc, word, _fields[i].BitPosRange , false) + ';';
				}
			}
			// " = " is inserted only when both the name and the value text are non-empty.
			return nStr + ((_ret.Length == 0 || nStr.Length == 0) ? "" : " = ") + _ret;
		}
		
		/// <summary>
		/// Parses a ';'-separated list of child values located by Header.RangeOut for the given
		/// format letter. Values are assigned from the highest field index in the scan range
		/// downward. Each piece reaches the child prefixed with the format letter and a space.
		/// Returns true as soon as RangeOut finds a start, whatever the children do with their
		/// pieces.
		/// </summary>
		private bool ConcatField(char format, string source, int sourceOffset, int numCharLeft, RangeInt32 scanRange, IFormatProvider provider)
		{
			int progress = 0;
			int bIndex = Header.RangeOut(format, source, sourceOffset, numCharLeft, ref progress, ref scanRange);
			if (bIndex >= 0)
			{
				int i;
				int semiDot = source.IndexOf(';', bIndex);
				for (i = scanRange.Max ; i >= scanRange.Min && semiDot < source.Length ; i --)
				{
					if (semiDot - bIndex > 0)
					{
						int j = 0;
						string str = format+" "+source.Substring(bIndex , semiDot - bIndex);
						_fields[i].ConvertFromString(str, ref j, provider);
						bIndex = semiDot + 1;
						semiDot = source.IndexOf(';', bIndex);
					}
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Skips the word's name first. Text without ';' is parsed by the base class and, failing
		/// that, as a signed integer written into the bits when the word fits 32 bits. Text with
		/// ';' is tried as a field list in binary, then hex, then plain form. Only the bits are
		/// written; callers such as CheckSet(string) push them to the children.
		/// </summary>
		protected internal override bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider)
		{
			sourceOffset = Header.FindName(GetName() , source , sourceOffset);
			int semiDot = source.IndexOf(';', sourceOffset);
			if (semiDot < 0)
			{
				if (base.ConvertFromString(source, ref sourceOffset, provider))
				{
					return true;
				}
				else
				{
					if (sourceOffset < source.Length && this.BitCount <= 32)
					{
						try
						{
							if (BitCount <= 32)
							{
								BitMover.GetBitsSigned(ref word, _bitPosRange.Min, int.Parse(source.Substring(sourceOffset) , provider), _bitPosRange.Delta + 1, true);
								return true;
							}
							else
							{
								return false;
							}
						}
						catch
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
			}
			else
			{
				int end = source.Length;
				RangeInt32 scanRange = new RangeInt32(0 , Fields.Length - 1);
				if (ConcatField('b', source, sourceOffset, end, scanRange, provider)) return true;
				if (ConcatField('x', source, sourceOffset, end, scanRange, provider)) return true;
				if (ConcatField('\0', source, sourceOffset, end, scanRange, provider)) return true;
				return false;
			}
		}
		
		public BaseBitsField[] Fields
		{
			get
			{
				return this._fields;
			}
		}
		
		public int BytesCount
		{
			get
			{
				return _bytesCount;
			}
		}
		
		public int AddressByteCount
		{
			get
			{
				return _addressByteCount;
			}
		}
		
		
		/// <summary>
		/// Returns a copy, so changing the returned array leaves the word untouched.
		/// </summary>
		public BitArray Data
		{
			get
			{
				return (BitArray) word.Clone();
			}
			set
			{
				CheckSet(value);
			}
		}
		
		public int DataInt
		{
			get
			{
				if (BitCount <= 32)
				{
					return this[BitCount - 1, 0];
				}
				else
				{
					throw new IndexOutOfRangeException("word :" + GetName() + " has " + BitCount + "bits, DataInt can only be use for word with less than 32 bits");
				}
			}
			set
			{
				CheckSet(value);
			}
		}
		
		public virtual BitArray PresetValue
		{
			get
			{
				return (BitArray)_presetValue ;
			}
			set
			{
				_presetValue = value;
			}
		}
		
		/// <summary>
		/// True only when every overlapping bit equals the preset, and false when no preset is set.
		/// Assigning any value applies the preset, regardless of the value given.
		/// </summary>
		public override bool Preset
		{
			get
			{
				if (_presetValue != null)
				{
					BitArray barr = (BitArray)_presetValue;
					bool hd = false;
					for (int i = 0 ; i < word.Count && i < barr.Count ; i ++)
					{
						if (word[i] != barr[i])
						{
							hd = true;
						}
					}
					return !(hd);
				}
				return false;
			}
			set
			{
				if (_presetValue != null)
				{
					BitArray val = (BitArray)_presetValue;
					CheckSet(val);
				}
			}
		}
		public override string DataString
		{
			get
			{
				return ToString(_defaultFormat, null);
			}
			set
			{
				CheckSet(value);
			}
		}
	}
}
