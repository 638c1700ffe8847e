/*
 * Small tool-window dialog for editing a list of strings, one per line, in a rich text box;
 * SetText fills it from a string or from lines, and GetLines reads it back. OK sets
 * DialogResult.OK and closes only when CheckText is null or accepts the lines. Cancel closes with
 * DialogResult.Cancel, and Enter and Escape map to the two buttons.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Analog.Data
{
	public class WinStringCollectionEditor : System.Windows.Forms.Form
	{
		public delegate bool VerifyText (object sender, string[] text);
		/// <summary>
		/// Runs on OK with the current lines; returning false keeps the editor open.
		/// </summary>
		public VerifyText CheckText;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label whatTodo_Label;
		private System.Windows.Forms.RichTextBox list_TextBox;
		private System.Windows.Forms.Panel outsideOkCancelPanel;
		private System.Windows.Forms.Button ok_Button;
		private System.Windows.Forms.Button cancel_Button;
		private System.Windows.Forms.SplitContainer mainSplitContainer;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The list fills the upper panel of a horizontal split whose lower panel keeps a fixed
		/// height and holds both buttons docked right; OK keeps DialogResult None so its click
		/// handler decides.
		/// </summary>
		private void InitializeComponent()
		{
			whatTodo_Label = new System.Windows.Forms.Label();
			list_TextBox = new System.Windows.Forms.RichTextBox();
			outsideOkCancelPanel = new System.Windows.Forms.Panel();
			ok_Button = new System.Windows.Forms.Button();
			cancel_Button = new System.Windows.Forms.Button();
			mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// whatTodo_Label
			// 
			this.whatTodo_Label.AutoSize = true;
			this.whatTodo_Label.Dock = System.Windows.Forms.DockStyle.Top;
			this.whatTodo_Label.Location = new System.Drawing.Point(8, 8);
			this.whatTodo_Label.Name = "whatTodo_Label";
			this.whatTodo_Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.whatTodo_Label.Size = new System.Drawing.Size(93, 17);
			this.whatTodo_Label.TabIndex = 0;
			this.whatTodo_Label.Text = "Edit the List below";
			// 
			// list_TextBox
			// 
			this.list_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.list_TextBox.Location = new System.Drawing.Point(0, 0);
			this.list_TextBox.Name = "list_TextBox";
			this.list_TextBox.ShowSelectionMargin = true;
			this.list_TextBox.Size = new System.Drawing.Size(281, 198);
			this.list_TextBox.TabIndex = 1;
			this.list_TextBox.Text = "";
			// 
			// outsideOkCancelPanel
			// 
			this.outsideOkCancelPanel.Location = new System.Drawing.Point(8, 25);
			this.outsideOkCancelPanel.MaximumSize = new System.Drawing.Size(0, 36);
			this.outsideOkCancelPanel.Name = "outsideOkCancelPanel";
			this.outsideOkCancelPanel.Padding = new System.Windows.Forms.Padding(8, 7, 8, 0);
			this.outsideOkCancelPanel.Size = new System.Drawing.Size(0, 36);
			this.outsideOkCancelPanel.TabIndex = 16;
			// 
			// ok_Button
			// 
			this.ok_Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ok_Button.Dock = System.Windows.Forms.DockStyle.Right;
			this.ok_Button.Font = new System.Drawing.Font("MS Reference Sans Serif",8F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ok_Button.Location = new System.Drawing.Point(146, 7);
			this.ok_Button.Name = "ok_Button";
			this.ok_Button.Size = new System.Drawing.Size(66, 27);
			this.ok_Button.TabIndex = 2;
			this.ok_Button.Text = "OK";
			this.ok_Button.UseVisualStyleBackColor = true;
			this.ok_Button.Click += new System.EventHandler(this.ok_Button_Click);
			// 
			// cancel_Button
			// 
			this.cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel_Button.Dock = System.Windows.Forms.DockStyle.Right;
			this.cancel_Button.Font = new System.Drawing.Font("MS Reference Sans Serif",7F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancel_Button.Location = new System.Drawing.Point(212, 7);
			this.cancel_Button.Name = "cancel_Button";
			this.cancel_Button.Size = new System.Drawing.Size(61, 27);
			this.cancel_Button.TabIndex = 4;
			this.cancel_Button.Text = "Cancel";
			this.cancel_Button.UseVisualStyleBackColor = true;
			this.cancel_Button.Click += new System.EventHandler(this.cancel_Button_Click);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.mainSplitContainer.Location = new System.Drawing.Point(8, 25);
			this.mainSplitContainer.Name = "mainSplitContainer";
			this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.list_TextBox);
			// 
			// mainSplitContainer.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.ok_Button);
			this.mainSplitContainer.Panel2.Controls.Add(this.cancel_Button);
			this.mainSplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(8, 7, 8, 0);
			this.mainSplitContainer.Size = new System.Drawing.Size(281, 236);
			this.mainSplitContainer.SplitterDistance = 198;
			this.mainSplitContainer.TabIndex = 17;
			// 
			// WinStringCollectionEditor
			// 
			this.AcceptButton = this.ok_Button;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancel_Button;
			this.ClientSize = new System.Drawing.Size(297,269);
			this.Controls.Add(this.mainSplitContainer);
			this.Controls.Add(this.outsideOkCancelPanel);
			this.Controls.Add(this.whatTodo_Label);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WinStringCollectionEditor";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "String CollectionEditor";
			this.TopMost = true;
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			this.mainSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		public WinStringCollectionEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public void SetText(string text)
		{
			list_TextBox.Text = text;
		}
		public void SetText(string[] lines)
		{
			list_TextBox.Lines = lines;
		}
		public string[] GetLines()
		{
			return list_TextBox.Lines;
		}
		private void ok_Button_Click(object sender, System.EventArgs e)
		{
			bool verified = (CheckText != null ? CheckText(this, list_TextBox.Lines) : true);
			if(verified)
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}
		private void cancel_Button_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
