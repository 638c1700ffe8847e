/*
 * Windows Forms bindings that commit control edits at once and re-read the control when the data
 * source raises DataChanged. EventAddBind adds the binding to the control and subscribes
 * UpdateBinding to the source, which must be an IDataSource. It also returns another handler to
 * UpdateBinding for hooking control events. RadioButtonBinding commits on the button's Click and
 * CheckedChanged.
 */
using System;
using System.Windows.Forms;

namespace Analog.Data.UI
{
	public class CtrlBinding:Binding 
	{
		/// <summary>
		/// Cleared by each parse.
		/// </summary>
		protected internal bool isNotParsing = true;
		protected internal bool isReading = false;

		public CtrlBinding(string property,object dataSource,string dataMember):base(property,dataSource,dataMember)
		{}
	
		/// <summary>
		/// A call from the bound control writes to the source; any other sender makes the control
		/// re-read the source, once: a change raised during the read is skipped.
		/// </summary>
		protected internal virtual void UpdateBinding(object sender, EventArgs e)
		{
			Control ctrl = this.Control;
			if(sender == ctrl)
				UpdateSource();
			else if(IsBinding && !isReading)
			{
				isReading = true;
				try { ReadValue(); }
				finally { isReading = false; }
			}
		}

		protected override void OnFormat(ConvertEventArgs Cevent)
		{
			base.OnFormat(Cevent);
		}

		protected override void OnParse(ConvertEventArgs Cevent)
		{
			isNotParsing = false;
			base.OnParse(Cevent);
		}

		protected internal virtual void UpdateSource()
		{
			if(this.IsBinding)
			{
				try 
				{
					// The cast needs a PropertyManager, so the source must be a single object
					// rather than a list; EndCurrentEdit writes the control value into it.
					PropertyManager pm = (PropertyManager)this.BindingManagerBase;
					pm.EndCurrentEdit();
					pm.ResumeBinding();
				} 
				catch (Exception ex)
				{
					// Failures are rethrown as a plain Exception naming the control, property and
					// source, carrying only the inner message.
					throw new Exception("Control : "+Control.Name+" failed binding to property "+PropertyName+" of DataSource : "+DataSource+"\n"+ex.Message);
				}
			}
		}

		public virtual EventHandler EventAddBind(Control control)
		{	
			control.DataBindings.Add(this);
			((IDataSource)DataSource).DataChanged += new EventHandler(UpdateBinding);
			return new EventHandler(UpdateBinding);
		}
	}

	public class RadioButtonBinding : CtrlBinding
	{
		public RadioButtonBinding(RadioButton button,object dataSource,string dataMember):base("Checked",dataSource,dataMember)
		{
			button.Click += clickInControl2;
			button.CheckedChanged += clickInControl;
		}

		/// <summary>
		/// Same commit as UpdateSource, but without the IsBinding check or the exception wrapping.
		/// </summary>
		protected internal void clickInControl(object sender, EventArgs e)
		{
			Control ctrl = this.Control;
			if(sender == ctrl)
			{
				PropertyManager pm = (PropertyManager)this.BindingManagerBase;
				pm.EndCurrentEdit();
				pm.ResumeBinding();
			}
		}

		protected internal void clickInControl2(object sender, EventArgs e)
		{
			Control ctrl = this.Control;
			if(sender == ctrl)
			{
				PropertyManager pm = (PropertyManager)this.BindingManagerBase;
				pm.EndCurrentEdit();
				pm.ResumeBinding();
			}
		}
	}
}
