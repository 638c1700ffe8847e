/*
 * Static wrappers around MessageBox.Show for user-facing messages. The main message is uppercased,
 * while sub-messages and exception text are shown as given. Overloads differ only in caption, icon
 * and the text they assemble.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Analog.Data.Win
{
    public class ShowError
    {
        #region Release show message
        public static void DebugRelease(string message)
        {
            MessageBox.Show(message.ToUpper());
        }
        public static void DebugRelease(string message, bool exclamation)
        {
            // No caption is given here, so the box has an empty title.
            if (exclamation) { MessageBox.Show(message.ToUpper(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            else { MessageBox.Show(message.ToUpper()); }
        }
        public static void DebugRelease(string message, bool exclamation, string caption)
        {
            message = message.ToUpper();
            if (exclamation) { MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
            else { MessageBox.Show(message, caption, MessageBoxButtons.OK); }
        }
        public static void DebugRelease(string message, string subMessage, bool exclamation, string caption)
        {
            // The sub-message goes on a new line and keeps its original case.
            message = message.ToUpper() + '\n' + subMessage;
            if (exclamation) { MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
            else { MessageBox.Show(message, caption, MessageBoxButtons.OK); }
        }
        /// <summary>
        /// Shows the message, the inner exception's string form, and the stack trace on separate
        /// lines.
        /// </summary>
        public static void DebugRelease(Exception ex)
        { MessageBox.Show(ex.Message + '\n' + ex.InnerException + "\nSTACK :\n" + ex.StackTrace); }
        /// <summary>
        /// Only the uppercased message is displayed.
        /// </summary>
        public static void DebugRelease(string message, Exception ex)
        { message = message.ToUpper(); MessageBox.Show(message); }
        public static void DebugRelease(string message, Exception ex, bool exclamation, string caption)
        { message = message.ToUpper(); if (exclamation) { MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); } else { MessageBox.Show(message, caption, MessageBoxButtons.OK); } }
        #endregion
        #region DebugOnly
        public static void DebugOnly(string message) { }
        public static void DebugOnly(Exception ex) { }
        public static void DebugOnly(string message, Exception ex) { }
        #endregion
    }
}
