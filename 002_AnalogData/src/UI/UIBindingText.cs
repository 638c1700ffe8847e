/*
 * Text binding built on UIBindingFormat that holds off writing while the user types. TextChanged
 * from an unfocused control writes at once. From a focused one it unhooks itself and waits for
 * Return, a mouse leave without capture, or loss of focus. Each of these calls ValidateText, which
 * unhooks all three, writes once and hooks TextChanged again. QuickBond builds this class for an
 * empty property name and a plain UIBindingFormat otherwise.
 */
using System;
using System.Windows.Forms;


namespace Analog.Data.UI
{
	public class UIBindingText:UIBindingFormat
	{


		public UIBindingText(Control ctrl,object dataSource,string dataMember, string format):
			base(ctrl,"Text",dataSource,dataMember,format)
		{}

		public UIBindingText(string name,Control ctrl,object dataSource,string dataMember, string format):
			base(name,ctrl,"Text",dataSource,dataMember,format)
		{}

		internal override void ClearEvents()
		{
			base.ClearEvents();
			((Control)_ctrl).TextChanged -= TextChanged;
		}

		public override EventHandler Bind(object ctrl)
		{
			((Control)ctrl).TextChanged +=TextChanged;
			base.Bind(ctrl);
			return null;
		}

		protected virtual void TextChanged(object sender,System.EventArgs e)
		{
			if(sender is Control)
			{
				Control ctrl = (Control)sender;
				if(ctrl.Focused)
				{
					// Unhooking keeps each keystroke from writing to the source during editing.
					ctrl.TextChanged -= TextChanged;
					// re activate it after. If you use the Control.Text =value 
					// it will not activate in the KeyEventArgs the KeyData correct
					ctrl.MouseLeave += EditModeOutMouse;
					ctrl.KeyUp+=new KeyEventHandler(EditModeOutKey);
					ctrl.LostFocus +=EditModeOutLostFocus;
					return;
				}
				UpdateSource(sender,e);
			}
		}

		protected virtual void EditModeOutKey(object sender,KeyEventArgs e)
		{
			if(e.KeyData==Keys.Return)
				ValidateText();
		}

		protected virtual void EditModeOutMouse(object sender,EventArgs e)
		{
			if(!((Control)_ctrl).Capture)
				ValidateText();
		}
		
		protected virtual void EditModeOutLostFocus(object sender,EventArgs e)
		{
			ValidateText();
		}

		protected virtual void ValidateText()
		{
			Control ctrl = (Control)_ctrl;
			ctrl.MouseLeave -= EditModeOutMouse;
			ctrl.KeyUp-=new KeyEventHandler(EditModeOutKey);
			ctrl.LostFocus -=EditModeOutLostFocus;
			// Hooked again even when the source refuses the text, so later edits still write.
			try { UpdateSource(this,new EventArgs()); }
			finally { ctrl.TextChanged += TextChanged; }

		}

		public new static EventHandler QuickBond(object ctrl,string property,object dataSource,string dataMember,string format)
		{
			// An empty property selects the Text binding, which needs a Control; any other object
			// throws.
			if(property==string.Empty)
			{
				if(ctrl is Control)
				{
					UIBindingText binder = new UIBindingText((Control)ctrl,dataSource,dataMember,format);
					binder.Bind();
					return null;
				}
				else throw new Exception("Control : "+ctrl.ToString()+" is not a .Net Control with no Text property");
			}
			UIBindingFormat cbinder = new UIBindingFormat(ctrl,property,dataSource,dataMember,format);
			// Any other property gets a UIBindingFormat, whose handler is returned for the caller
			// to hook.
			return cbinder.Bind();
		}
	}
}
