using System;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

namespace Analog.Data.UI
{
	/// <summary>
	/// Formats the source value with a format fixed at bind time instead of the source's current
	/// default.
	/// </summary>
	public class FormatBinding:CtrlBinding
	{
		protected string _formatAtBind;

		public FormatBinding(string property,object dataSource,string dataMember,string format):base(property,dataSource,dataMember)
		{
			_formatAtBind = format;		
		}

		protected override void OnFormat(ConvertEventArgs Cevent)
		{
			// The single | still evaluates the null test, but || lets an empty format skip the
			// rest.
			if((!(this.DataSource is ITextSource))
				|(null == _formatAtBind)
				||(""    == _formatAtBind)
				)
			{
				base.OnFormat (Cevent);
				return;
			}
			ITextSource ds = (ITextSource)this.DataSource;
			if(_formatAtBind == ds.DefaultFormat)
			{
				base.OnFormat (Cevent);
				return;
			}
			string dataMember = BindingMemberInfo.BindingMember;
			string origin = ds.DefaultFormat;
			// DefaultFormat is swapped for the read and put back afterwards, each time with the
			// source's events held, so the swap raises no DataChanged; an exception in between
			// leaves the bind format in place.
			IDataSource src = (IDataSource)this.DataSource;
			bool suspended = src.SuspendEvents;
			src.UnSuspendEvents = false;
			ds.DefaultFormat = _formatAtBind;
			src.UnSuspendEvents = !suspended;
			if(dataMember == "DataString")
				Cevent.Value = ds.DataString;
			else 
			{
				// A member other than DataString must be a string property on the source, or info
				// is null and the read throws.
				PropertyInfo info = DataSource.GetType().GetProperty(dataMember,typeof(string));
				Cevent.Value = info.GetValue(DataSource,null);
			}
			base.OnFormat(Cevent);
			src.UnSuspendEvents = false;
			ds.DefaultFormat = origin == "" ? null : origin;
			src.UnSuspendEvents = !suspended;
		}

		public string FormatAtBind
		{
			get {return _formatAtBind;}
			set {_formatAtBind = value;}
		}
	}

	/// <summary>
	/// Text binding that writes only when editing ends: Return, mouse leaving without capture, or
	/// lost focus.
	/// </summary>
	public class TextBinding:FormatBinding
	{

		public TextBinding(Control ctrl,object dataSource,string dataMember,string aformat):base("Text",dataSource,dataMember,aformat)
		{
			ctrl.TextChanged += TextChanged;
		}

		protected virtual void TextChanged(object sender,System.EventArgs e)
		{
			if(sender is Control)
			{
				Control ctrl = (Control)sender;
				// While focused, keystrokes do not write; TextChanged is unhooked until
				// ValidateText re-adds it, so each edit is written once.
				if(ctrl.Focused)
				{
					ctrl.TextChanged -= TextChanged;
					// re activate it after. If you use the Control.Text =value 
					// it will not activate in the KeyEventArgs the KeyData correct
					ctrl.MouseLeave += EditModeOutMouse;
					ctrl.KeyUp+=new KeyEventHandler(EditModeOutKey);
					ctrl.LostFocus +=EditModeOutLostFocus;
					return;
				}
				UpdateSource();
			}
		}

		protected virtual void EditModeOutKey(object sender,KeyEventArgs e)
		{
			if(e.KeyData==Keys.Return)
				ValidateText();
		}

		protected virtual void EditModeOutMouse(object sender,EventArgs e)
		{
			if(!this.Control.Capture)
				ValidateText();
		}
		
		protected virtual void EditModeOutLostFocus(object sender,EventArgs e)
		{
			ValidateText();
		}

		/// <summary>
		/// Unhooks all three end-of-edit handlers before writing, so several ending events in a row
		/// write once.
		/// </summary>
		protected virtual void ValidateText()
		{
			Control ctrl = this.Control;
			ctrl.MouseLeave -= EditModeOutMouse;
			ctrl.KeyUp-=new KeyEventHandler(EditModeOutKey);
			ctrl.LostFocus -=EditModeOutLostFocus;
			// Hooked again even when the source refuses the text, so later edits still write.
			try { UpdateSource(); }
			finally { ctrl.TextChanged += TextChanged; }

		}
	}
}
