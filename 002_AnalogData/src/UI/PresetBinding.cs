using System;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using System.Reflection;

namespace Analog.Data.UI
{
	/// <summary>
	/// Ties a check or radio box to one preset value: checked means the source's Data equals the
	/// preset.
	/// </summary>
	public class PresetBinding : CtrlBinding
	{

		private object _presetValue;
		private object _tempValue;

		public PresetBinding(Control ctrl,string propertyBool,object dataSource):base(propertyBool,dataSource,"Preset")
		{}

		public PresetBinding(Control ctrl,object presetValue,string propertyBool,object dataSource):base(propertyBool,dataSource,"Preset")
		{
			if(presetValue!=null)
				PresetValue = presetValue;
		}
	
		protected override void OnFormat(ConvertEventArgs Cevent)
		{
			// Every format, the one right after a parse too, shows whether Data holds the preset, so
			// a clicked box stays checked while its preset is in Data.
			if(_presetValue!=null)
			{
				try
				{
					Type presetType = _presetValue.GetType();
					// Data is looked up with the preset's type, so a source whose Data has
					// another type yields null and the catch leaves the value unchanged.
					PropertyInfo info = this.DataSource.GetType().GetProperty("Data",presetType);
					_tempValue = info.GetValue(this.DataSource,null);
					Cevent.Value = _tempValue.Equals(_presetValue);
				}
				catch{}
			}
		}

		protected override void OnParse(ConvertEventArgs Cevent)
		{
			isNotParsing = false;
			if(_presetValue!=null)
			{
				try
				{
					// Only a checked box writes; unchecking never clears Data. A checked box,
					// written or finding the preset already there, sends false to the bound
					// member, so the preset lives only in Data.
					if(((bool)Cevent.Value) == true)
					{
						Type presetType = _presetValue.GetType();
						PropertyInfo info = this.DataSource.GetType().GetProperty("Data",presetType);
						_tempValue = info.GetValue(this.DataSource,null);
						if(!_tempValue.Equals(_presetValue))
							info.SetValue(this.DataSource,_presetValue,null);
						Cevent.Value = false;
					}
				}
				catch{}
			}
		}

		protected internal override void UpdateSource()
		{
			base.UpdateSource();
			// Windows formats the control again after its parse, Mono doesn't: reading it here shows
			// a box that the user unchecked checked again while its preset stays in Data, on both.
			if(this.IsBinding)
				ReadValue();
		}

		public object PresetValue
		{
			get { return _presetValue;}
			set
			{
				PropertyInfo info=null;
				// A null value throws here, which is why the constructor skips null.
				Type presetType = value.GetType();
				try
				{
					info = this.DataSource.GetType().GetProperty("Data",presetType);
					// The preset is kept only when Data currently reads non-null; a null Data
					// falls through to the mismatch exception.
					if( info.GetValue(this.DataSource,null)!=null)
					{
						_presetValue = value;
						return;
					}	
				}
				catch
				{
					// A null info means the source has no Data property of this type, as opposed
					// to a failing read.
					if(info==null)
						throw new Exception("The DataSource "+DataSource.ToString()+" doesn't have a Data Property");
				}				
				throw new Exception("Type mismatch between Data property and PresetValue ");
			}
		}

		public static Binding Bind(Control ctrl,object val,object dataSource)
		{
			PresetBinding pb = new PresetBinding(ctrl,val,"Checked",dataSource);
			if(ctrl is RadioButton)
			{
				pb.EventAddBind(ctrl);
				return pb;
			}
			else 
				if(ctrl is CheckBox)
				{
					((CheckBox)ctrl).CheckStateChanged += pb.EventAddBind(ctrl);
					return pb;
				}
			throw new Exception("Control : "+ctrl.Name+"is not a Checkbox or RadioButton");
		}

		public static Binding BindPreset(Control ctrl,IDataSource dataSource)
		{
			// With a null preset PresetValue stays unset, so format and parse leave values as they
			// are until it is set.
			return Bind(ctrl,null,dataSource);
		}
	}


	/// <summary>
	/// Binds a list control's selection to the source's Data member; the preset list is only
	/// stored.
	/// </summary>
	public class PresetListBinding : CtrlBinding
	{

		private object _presetValues;

		public PresetListBinding(Control ctrl, object presetValues,string propertySelection,object dataSource):base(propertySelection,dataSource,"Data")
		{
			this.PresetValues = presetValues;
			if(ctrl is ComboBox)
			{
				ComboBox cb = (ComboBox)ctrl;
				// ValueMember set to "This" makes the selected item's own This member the value.
				cb.ValueMember = "This";
				cb.SelectedIndexChanged +=IndexChanged;
				cb.CausesValidation = true;
			}
		}
	
		protected override void OnFormat(ConvertEventArgs Cevent)
		{
			base.OnFormat(Cevent);
		}

		protected override void OnParse(ConvertEventArgs Cevent)
		{
			base.OnParse(Cevent);
		}

		public object PresetValues
		{
			get { return _presetValues;}
			set{_presetValues = value;}
		}


		protected void IndexChanged(object sender,System.EventArgs e)
		{
			Control source = this.Control;
			if(sender == source)
				UpdateSource();
		}

	}

}
