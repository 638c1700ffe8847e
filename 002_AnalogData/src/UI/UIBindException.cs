namespace Analog.Data.UI
{
	using System;
	

  /// <summary>
  /// Allows to Catch Errors declared by the UI Paradigm
  /// </summary>
  public class UIBindException : Exception
  {
		
		/// <summary>
		/// Create Debugging Message
		/// </summary>
		/// <param name="init">True = initializing false=changing value</param>
		/// <param name="uiBinding"></param>
		/// <param name="property"></param>
		/// <param name="ctrlToSource"></param>
		/// <param name="dataMember"></param>
		/// <param name="innerExc"></param>
		/// <returns></returns>
		protected static string UIMessage(bool init, UIBinding uiBinding, string property, bool ctrlToSource, string dataMember, Exception innerExc)
		{
			// init picks the header: true while the binding is being set up, false for a value
			// update.
			string msg = init ? " Bond Can't Initialize \n": " Can't Update \n";
			// Windows Forms controls are named by their Name property and other objects by
			// ToString. An empty property name adds no property text.
			string ctrl = (uiBinding.Ctrl == null ? " UNDEFINED Control " : 
				" Control " + (uiBinding.Ctrl is System.Windows.Forms.Control ? (uiBinding.Ctrl as System.Windows.Forms.Control).Name : uiBinding.Ctrl.ToString()) 
				) + (property == ""?"": " property " + property);

			// ITextSource is tested before IDataSource, so a source implementing both is named by
			// GetName. An empty dataMember appends "Data" with no dot.
			string dsource = (uiBinding.DataSource == null  ? " UNDEFINED DataSource " : 
				" DataSource " + ( uiBinding.DataSource is ITextSource ? ( uiBinding.DataSource as ITextSource ).GetName() :  uiBinding.DataSource is IDataSource ? (uiBinding.DataSource as IDataSource).Name : uiBinding.DataSource.ToString() ) )
				+ (dataMember == string.Empty? "Data" : "." + dataMember);
			// The direction sets the word order: the control comes first when the value flows from
			// the control to the source.
			if (ctrlToSource)
				msg += "From " + ctrl + " To " + dsource + "\n";
			else
				msg += "From " + dsource + " To " + ctrl + "\n";
			
			if (!init)
			{
				// Only update messages report the proposed value. A null CurrentValue is reported
				// as undefined or type mismatched.
				msg += (uiBinding.CurrentValue == null ? " with UNDEFINED or TYPE MISMATCHED proposed value " : " with proposed value of type " + uiBinding.CurrentValue.GetType().ToString() );
			}
			// The data type is shown only for an IDataSource with no data member. A null source,
			// or one that is not an IDataSource, gets the property-or-control hint instead.
			if (uiBinding.DataSource != null && uiBinding.DataSource is IDataSource)
			{
				if (dataMember == string.Empty)
				{
					object tmp = (uiBinding.DataSource as IDataSource).Data;
					msg += (tmp	== null ? " with UNDEFINED data" : " and data of type " + tmp.GetType().ToString() );
				}
			}
			else
			{
        msg += "\nCould be a problem with the property or the Control itself ";
			}
			// Only the inner exception's Message and Source are copied into the text.
			if (innerExc != null)
				msg += "\nInner Exception: " + innerExc.Message + "Source" + innerExc.Source;
			return msg;
		}
    /// <summary>
    /// Create Debugging Message for initialization Only
    /// </summary>
    /// <param name="uiBinding"></param>
    /// <param name="property"></param>
    /// <param name="ctrlToSource"></param>
    /// <param name="dataMember"></param>
    /// <param name="innerExc"></param>
    public UIBindException(UIBinding uiBinding, string property, bool ctrlToSource, string dataMember, System.Exception innerExc):
			base(UIMessage(true, uiBinding, property, ctrlToSource, dataMember, innerExc))
    {

    }
    /// <summary>
    /// Create Debugging Message for a value update
    /// </summary>
    /// <param name="header"></param>
    /// <param name="uiBinding"></param>
    /// <param name="property"></param>
    /// <param name="ctrlToSource"></param>
    /// <param name="dataMember"></param>
    /// <param name="innerExc"></param>
    public UIBindException(string header, UIBinding uiBinding, string property, bool ctrlToSource, string dataMember, Exception innerExc):
			base(header + UIMessage(false, uiBinding, property, ctrlToSource, dataMember, innerExc))
		{

		}
  }
}
