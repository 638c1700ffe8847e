/*
 * A two-state field built on the list field. It uses the first two entries of its value list:
 * entry 0 stands for false and entry 1 for true. Booleans, integers and strings are each mapped to
 * one of those entries. Every setter ends in the NameInt overload of CheckSet, which stores the
 * entry and raises DataChanged only when the Data differs. The bind helpers attach a UI binding to
 * the DataBool property.
 */
using System;
using Analog.Data.UI;
using System.Windows.Forms;
using Analog.Data;

namespace Analog.FixInt
{
	public class BoolField : IntListField
	{
		/// <summary>
		/// Init(string[]) turns the names into entries with Data 0 and 1. Passing false hides any
		/// entry named Na from the display list.
		/// </summary>
		public BoolField(string name) : base(name ,false , "False" , "True")
		{
		}
		
		public BoolField(string name , string falseName , string trueName)
		:base(name , false , falseName , trueName)
		{
		}
		
		public BoolField(string name , ComboBox comboBox)
		: base(name , false , comboBox)
		{
		}
		
		/// <summary>
		/// The two entries may carry any Data values, which is why the int overload of CheckSet
		/// first checks which entry holds 0.
		/// </summary>
		public BoolField(string name , NameInt firstFieldVal , NameInt secondFieldVal)
		:base(name , false , 1, firstFieldVal , secondFieldVal)
		{
		}
		
		protected internal virtual bool CheckSet(bool val)
		{
			NameInt _next;
			_next = (val == true) ? intList[1] : intList[0];
			return CheckSet(_next);
		}
		
		/// <summary>
		/// Maps any nonzero value to the entry whose Data is not 0. For example, with entries of
		/// Data 5 and 0, the value 3 takes the else branch and picks entry 0.
		/// </summary>
		protected internal override bool CheckSet(int val)
		{
			if (intList[0].Data == 0)
			{
				NameInt _next;
				_next = (val != 0) ? intList[1] : intList[0];
				return CheckSet(_next);
			}
			else
			{
				NameInt _next;
				_next = (val != 0) ? intList[0] : intList[1];
				return CheckSet(_next);
			}
		}
		
		/// <summary>
		/// Exact entry names are tried first. After that, TRUE and FALSE match in any letter case,
		/// and "1" and "0" go through the int overload. Any other text changes nothing and returns
		/// false.
		/// </summary>
		protected internal override bool CheckSet(string name)
		{
			if (name == intList[0].Name) return CheckSet(intList[0]);
			else if (name == intList[1].Name) return CheckSet(intList[1]);
			else
			{
				switch(name.ToUpper())
				{
					case "TRUE" :
						return CheckSet(true);
					case "FALSE" :
						return CheckSet(false);
					case "1" :
						return CheckSet(1);
					case "0" :
						return CheckSet(0);
					default :
						return false;
				}
			}
		}
		
		/// <summary>
		/// Unlike the base overload, this skips the Na and range checks and compares Data only. A
		/// different entry with the same Data therefore counts as no change.
		/// </summary>
		protected internal override bool CheckSet(NameInt fieldVal)
		{
			if(_current.Data == fieldVal.Data) return false;
			_current = fieldVal;
			_data = _current.Data;
			OnDataChanged(new EventArgs());
			return true;
		}
		
		/// <summary>
		/// Returns whether the value changed. With force set, DataChanged fires even when nothing
		/// changed. DataReleased fires when release is set and either release-on-change is off or
		/// no change or forced event was raised.
		/// </summary>
		public override bool PerformChange(object val , bool force, bool release)
		{
			bool _ret = false;
			if (val != null)
			{
				if (val is bool)
				{
					_ret = CheckSet((bool)val);
				}
				else if (val is string)
				{
					_ret = CheckSet((string)val);
				}
				else if (val is NameInt)
				{
					_ret = CheckSet((NameInt)val);
				}
				else
				{
					// Any other type is unboxed as int, and a failed cast leaves the result false.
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
		
		public EventHandler BindDataBool(object ctrl , string property)
		{
			return BindDataBool(ctrl , property , false);
		}
		
		public EventHandler BindDataBool(object ctrl , string property , bool inverted)
		{
			UIBinding bin = new UIBinding(ctrl , property , this , "DataBool");
			if (inverted)
			{
				bin.InvertLogic = inverted;
			}
			return bin.Bind();
		}
		
		public EventHandler BindDataBool(CheckBox checkBox)
		{
			return BindDataBool(checkBox , false);
		}
		
		public EventHandler BindDataBool(CheckBox checkBox , bool inverted)
		{
			UIBinding bin = new UIBinding(checkBox , "Checked" , this , "DataBool");
			if (inverted)
			{
				bin.InvertLogic = inverted;
			}
			// The handler is attached to CheckStateChanged here, so this overload returns null
			// instead of the handler.
			checkBox.CheckStateChanged += bin.Bind();
			return null;
		}
	
		public EventHandler BindDataBool(RadioButton button)
		{
			return BindDataBool(button , false);
		}
		
		public EventHandler BindDataBool(RadioButton button , bool inverted)
		{
			UIBinding bin = new UIBinding(button , "Checked" , this , "DataBool");
			if (inverted)
			{
				bin.InvertLogic = inverted;
			}
			button.CheckedChanged += bin.Bind();
			return null;
		}
		
		
		public override bool NaVisible
		{
			get
			{
				return false;
			}
		}
		
		public override bool NaAllowed
		{
			get
			{
				return false;
			}
			set
			{}
		}
		
		public bool DataBool
		{
			get
			{
				// Compares references, so this is true only while that exact second entry is
				// current.
				return _current == intList[1];
			}
			set
			{
				CheckSet(value);
			}
		}
		
		/// <summary>
		/// Always 0..1; assignments are ignored.
		/// </summary>
		public override RangeInt32 Range
		{
			get
			{
				return new RangeInt32(0,1);
			}
			set
			{}
		}
	}
}
