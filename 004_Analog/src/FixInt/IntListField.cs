/*
 * An integer field whose value must be one of a list of named entries (NameInt). The current entry
 * is kept in _current, with its Data mirrored in _data. Constructors build the list from a numeric
 * range, from names (Data 0..n-1), from combo box items or from explicit entries. They also build
 * displayList, the items offered to a bound combo box, where entries named Na can be hidden. Each
 * setter resolves its input to an entry and ends in CheckSet(NameInt), and every change
 * notification also recomputes the colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Analog.Data.UI;
using Analog.Data;
namespace Analog.FixInt
{
	public class IntListField : IntField, IDataColor
	{
		protected internal object[] displayList;
		protected internal NameInt[] intList;
		protected internal NameInt newField;
		protected internal ColorInt[] _colors;
		protected bool _naAllowed = false;
		protected NameInt _current;
		protected Color _currentColor = Color.Empty;
		protected bool _naVisible = true;
		/// <summary>
		/// Each range value becomes a decimal name. Init(string[]) then resets the range to
		/// 0..count-1, so the names show min..max while the stored Data counts from 0. For example,
		/// min 2 and max 4 give names 2, 3, 4 with Data 0, 1, 2.
		/// </summary>
		public IntListField(string name, int bitsWidth,
		                    int min , int max)
	        : base(name,bitsWidth , min , max)
		{
			_naAllowed = false;
			_naVisible = false;
			int i = 0;
			string[] list;
			list = new string[Range.Delta + 1];
			while (i < Range.Delta + 1)
			{
				int j;
				j = Range.Min + i;
				list[i] = j.ToString();
				i ++;
			}
			
			
			this.Init(list);
		}
		
		public IntListField(string name, bool signed, int bitsWidth)
	        : base(name, signed, bitsWidth)
		{
			_naAllowed = false;
			_naVisible = false;
			int i = 0;
			string[] list;
			list = new string[Range.Delta + 1];
			while (i < Range.Delta + 1)
			{
				int j;
				j = Range.Min + i;
				list[i] = j.ToString();
				i ++;
			}
			
			
			this.Init(list);
		}
		public IntListField(string name, bool visibleNa, params string[] valueNames)
	        : base(name)
		{
			_naAllowed = false;
			_naVisible = visibleNa;
			this.Init(valueNames);
		}
		
		/// <summary>
		/// The items' text become the entries, and the same box is then bound to this field.
		/// </summary>
		public IntListField(string name, bool visibleNa, ComboBox comboBox)
	        : base(name)
		{
			_naAllowed = false;
			_naVisible = visibleNa;
			ComboBox.ObjectCollection co;
			co = comboBox.Items;
			string[] list = new string[co.Count];
			for (int i = 0 ; i < co.Count ; i++)
			{
				list[i] = co[i].ToString();
			}
			
			this.Init(list);
			this.BindDataName(comboBox);
		}
		
		public IntListField(string name, bool visibleNa, int bitsWidth, params NameInt[] fieldValues)
	        : base(name)
		{
			_naAllowed = false;
			_naVisible = visibleNa;
			this.Init(bitsWidth, fieldValues);
		}
		
		/// <summary>
		/// Entry i gets Data i, and the bit width is what 0..n-1 needs, checked against 0..31.
		/// Entries named Na stay in intList but are left out of displayList unless _naVisible is
		/// set. The first entry becomes current.
		/// </summary>
		protected internal virtual void Init(string[] valueNames)
		{
			_bitPosRange = new RangeInt32(0 , 31);
			
			_range = new RangeInt32(0, valueNames.Length - 1);
 
			int BitWidth;
			BitWidth = Range.BitsWidth();
			_bitPosRange.OutThrowException(BitWidth - 1 , "For " + _name);
			
			_bitPosRange.Max = BitWidth - 1;
			intList = new NameInt[valueNames.Length];
			NameInt daf;
			int naCount = 0;
			int i;
			for (i = 0 ; i < valueNames.Length ; i++)
			{
				daf = new NameInt(valueNames[i], i);
				if (valueNames[i] != "Na" || _naVisible) naCount ++;
				intList[i] = daf;
			}
			displayList = new object[naCount];
			int j = 0;
			foreach (NameInt fieldValue in intList)
			{
				if (fieldValue.Name != "Na" || _naVisible)
				{
					displayList[j] = fieldValue;
					j++;
				}
			}
			
			_current = intList[0];
			_data = _current.Data;
		}
		
		/// <summary>
		/// displayList is one longer than the largest visible Data. With Na hidden, visible entries
		/// are packed in list order. With Na shown, every slot starts as a Na placeholder. Each
		/// entry with Data in 0..Range.Max then replaces the slot at its Data index, or at the
		/// mirrored index when the last entry's Data is below the first's. For example, A=0 and C=2
		/// with Na shown give A, Na, C.
		/// </summary>
		protected internal virtual void Init(int bitsWidth, NameInt[] fieldValues)
		{
			_bitPosRange = new RangeInt32(0 , 31);
			
			_bitPosRange.OutThrowException(bitsWidth - 1 , "For " + _name);
			
			_bitPosRange.Max = bitsWidth - 1;
			int min , max;
			min = 0;max = 0;
			foreach (NameInt fieldValue in fieldValues)
			{
				int val;
				val = fieldValue.Data;
				if (val > max) max = val;
				if (val < min) min = val;
			}
			_bitPosRange.OutThrowException(bitsWidth - 1 , "For " + _name);
			_bitPosRange.Max = bitsWidth - 1;

			_range = new RangeInt32(min < 0 , bitsWidth);
			intList = fieldValues;
			int displayListLeng;
			displayListLeng = -1;
			foreach (NameInt fieldValue in fieldValues)
			{
				if (fieldValue.Name != "Na" || _naVisible)
				{
					displayListLeng = Math.Max(displayListLeng ,fieldValue.Data);
				}
				if (displayListLeng > Range.Max) break;
			}
			displayListLeng ++;
			displayList = new object[displayListLeng];
			int cnt = 0;
			if (!_naVisible)
			{
				foreach (NameInt fieldValue in fieldValues)
				{
					if (fieldValue.Name != "Na" && cnt < displayListLeng)
					{
						displayList[cnt] = fieldValue;
						cnt++;
					}
					if (cnt > Range.Max) break;
				}
			}
			else if (fieldValues[fieldValues.Length-1].Data - fieldValues[0].Data >= 0)
			{
				for (cnt = 0 ; cnt < displayListLeng ; cnt ++)
				{
					displayList[cnt] = new NameInt("Na",cnt);
				}
				foreach (NameInt fieldValue in fieldValues)
				{
					if (fieldValue.Name != "Na" && fieldValue.Data >= 0 && fieldValue.Data <= Range.Max)
					{
						displayList[fieldValue.Data] = fieldValue;
					}
				}
			}
			else
			{
				for (cnt = 0 ; cnt < displayListLeng ; cnt ++)
				{
					displayList[cnt] = new NameInt("Na",displayListLeng - 1 - cnt);
				}
				foreach (NameInt fieldValue in fieldValues)
				{
					if (fieldValue.Name != "Na" && fieldValue.Data >= 0 && fieldValue.Data <= Range.Max)
					{
						displayList[displayListLeng - 1 - fieldValue.Data] = fieldValue;
					}
				}
			}
			
			_current = intList[0];
			_data = _current.Data;
		}
		
		protected internal virtual int maxValNameLength()
		{
			int ret = 0;
			foreach (NameInt fieldValue in intList)
			{
				if (ret < fieldValue.Name.Length)
					ret = fieldValue.Name.Length;
			}
			return ret;
		}
		
		/// <summary>
		/// A copy of the array; the NameInt entries themselves are shared.
		/// </summary>
		public NameInt[] GetIntList()
		{
			return (NameInt[])intList.Clone();
		}
		
		/// <summary>
		/// The colour is recomputed after the base listeners have run.
		/// </summary>
		protected internal override void OnDataChanged(EventArgs e)
		{
			base.OnDataChanged(e);
			ColorUpdate();
		}
		
		
		/// <summary>
		/// The value is clipped into Range, then searched from the end, so with duplicate Data the
		/// last entry wins. An unknown value becomes a new Na entry only when Na is allowed.
		/// </summary>
		protected internal override bool CheckSet(int val)
		{
			Range.Clip(ref val);
			int i;
			for (i = intList.Length - 1 ; i >= 0 && intList[i].Data != val ; i --)
			{
			}
			if (i >= 0) return CheckSet(intList[i]);
			else return _naAllowed && CheckSet(new NameInt("Na" , val));
		}
		
		/// <summary>
		/// Exact, case-sensitive name match where the last duplicate wins; unknown names return
		/// false.
		/// </summary>
		protected internal override bool CheckSet(string name)
		{
			int i;
			for (i = intList.Length - 1 ; i >= 0 && intList[i].Name != name ; i --)
			{
			}
			if (i >= 0) return CheckSet(intList[i]);
			return false;
		}
		
		/// <summary>
		/// Only an accepted entry updates _current and _data and raises DataChanged, which also
		/// triggers ColorUpdate. The result tells callers whether anything changed.
		/// </summary>
		protected internal override bool CheckSet(NameInt fieldVal)
		{
			if (fieldVal.Name == "Na" && !_naAllowed) return false;
			else if (_current == fieldVal || fieldVal.Data != _range) return false;
			_current = fieldVal;
			_data = _current.Data;
			OnDataChanged(new EventArgs());
			return true;
		}
		
		/// <summary>
		/// Writes the current Data into this field's slice of the shared word, if the field is
		/// attached to one.
		/// </summary>
		protected internal override void GetDataInWord()
		{
			if (word != null)
			{
				BitMover.GetBitsSigned(ref word , _bitPosRange.Min , _current.Data , BitCount , true);
			}
		}
		
		/// <summary>
		/// Reads the field's bits as a signed value and selects the entry with that Data through
		/// the Data setter, which raises DataChanged. When no entry matches, the current value is
		/// written back over the bits and false is returned.
		/// </summary>
		public override bool SetDataWithWord()
		{
			int val = BitMover.SetBitsSigned(word, _bitPosRange.Min , BitCount, true);
			int sindex;
			for (sindex = intList.Length - 1 ; sindex >= 0 && intList[sindex].Data != val ; sindex --)
			{}
			if (sindex >= 0)
			{
				if (this._current != intList[sindex])
				{
					Data = val;
					return true;
				}
			}
			else
			{
				GetDataInWord();
			}
			return false;
		}
		
		/// <summary>
		/// Bind the curent data to the combox in parameter
		/// </summary>
		/// <param name="comboBox">the ComboBox</param>
		/// <returns>the onColorupdateEventhandler</returns>
		public virtual EventHandler BindDataName(ComboBox comboBox)
		{
			return BindDataName(comboBox , "T", false);
		}
		
		/// <summary>
		/// Bind the curent data to the combox in parameter
		/// </summary>
		/// <param name="comboBox">the ComboBox</param>
		/// <returns>the onColorupdateEventhandler</returns>
		public virtual EventHandler BindDataName(ComboBox comboBox,string format , bool valueNameOff)
		{
			// The combo box lists displayList and is bound to DataString.
			return UIBindingComboName.QuickBond(comboBox , string.Empty , this , displayList , "DataString" , format , valueNameOff);
		}
		
		public virtual void BindColor(Control ctrl, string colorProperty)
		{
			ctrl.DataBindings.Add(colorProperty, this, "DataColor");
			
		}
		
		/// <summary>
		/// compute the color of the control with arr
		/// </summary>
		protected internal virtual void ColorUpdate()
		{
			int index;
			index = _current.Data;
			if (_colors != null)
			{
				_currentColor = Color.Empty;
				if (_colors.Length > 1)
				{
					// Every entry of a multi-entry colour list is compared, and when
					// nothing matches the colour stays Empty.
					for (int i = 0 ; i < _colors.Length ; i ++)
					{
						if (_colors[i].Data == index)
						{
							_currentColor = _colors[i].Col;
						}
					}
				}
				else if (_colors.Length == 1)
				{
					_currentColor = _colors[0].Col;
				}
			}
			OnColorUpdate(new EventArgs());
		}
		
		public event EventHandler OnColorUpdateEventHandler;
		
		protected internal virtual void OnColorUpdate(EventArgs e)
		{
			if (OnColorUpdateEventHandler != null)
			{
				OnColorUpdateEventHandler(this, e);
			}
		}
		
		/// <summary>
		/// Write-only; it takes effect on the next data change.
		/// </summary>
		public ColorInt[] Colors
		{
			set
			{
				_colors = value;
			}
		}
		
		public virtual Color DataColor
		{
			get
			{
				return _currentColor;
			}
		}
		
		public virtual bool NaVisible
		{
			get
			{
				return _naVisible;
			}
		}
		
		public virtual bool NaAllowed
		{
			get
			{
				return _naAllowed;
			}
			set
			{
				_naAllowed = value;
			}
		}
		
		public NameInt DataName
		{
			get
			{
				return _current;
			}
			set
			{
				CheckSet(value);
			}
		}
		
		public override int Data
		{
			get
			{
				return _current.Data;
			}
			set
			{
				CheckSet(value);
			}
		}
		
		public override string DataString
		{
			get
			{
				return _current.Name;
			}
			set
			{
				CheckSet(value);
			}
		}
		
		/// <summary>
		/// Orders entries by name. Any failure, such as an argument that is not a NameInt, yields
		/// 0.
		/// </summary>
		public int Compare(object fieldValue1, object fieldValue2)
		{
			int deadj;
			try
			{
				NameInt one;
				one = (NameInt)fieldValue1;
				deadj = one.Name.CompareTo(((NameInt)fieldValue2).Name);
			}
			catch
			{
				deadj = 0;
			}
			return deadj;
		}
	}
}
