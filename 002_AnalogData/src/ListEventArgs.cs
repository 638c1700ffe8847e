/*
 * Event data for a list change: an action string, the affected index and the original sender, with
 * Value starting null.
 */
using System;

namespace Analog.Data
{
    #region ListEventArgs class
    public class ListEventArgs : EventArgs
    {
        public int Index;
        public object Value;
        public string Action;
        public object OriginalSender;
        public ListEventArgs(string action, int index, object originalSender)
        {
            Action = action;
            Index = index;
            OriginalSender = originalSender;
            Value = null;
        }
    }
    #endregion
}
