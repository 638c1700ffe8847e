/*
 * Shows each word as a root node in a tree, with one child node per field, beside an owner-drawn
 * list box holding each word's DataString. Expanding a word's node inserts its fields' DataString
 * rows just under the word's row in the list, and collapsing removes them. The list rows and the
 * tree stay in step through the shared words array and the root-node order. ListRow converts a
 * root-node index into a list row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Analog.FixInt
{

	public class FixWordGridPopup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private FixWord[] words;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.CheckedListBox checkedListBox1;

		public FixWordGridPopup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		public FixWordGridPopup( FixWord[] fixWords  ) 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Kept for the expand and collapse handlers. Index i here is also the index of root
			// node i.
			words = fixWords;
			treeView1.ItemHeight = 18;
			treeView1.ShowPlusMinus = true;
			treeView1.ShowLines = true;
			listBox1.IntegralHeight = true; // Make visible the full line items 
			//
			// Build the tree and add to the list the Field enabled
			//

			// Populate Tree
			System.Windows.Forms.TreeNode[] rootNode = new System.Windows.Forms.TreeNode[fixWords.Length];
			// Every node starts collapsed, so the list holds only one row per word, in the same
			// order as the root nodes.
			for(int i = 0; i < fixWords.Length; i++) 
			{
				System.Windows.Forms.TreeNode[] childNode = new System.Windows.Forms.TreeNode[fixWords[i].Fields.Length];
				// 18 matches the tree's ItemHeight set above, so each list row sits beside its
				// tree line.
				listBox1.ItemHeight = 18;
				listBox1.Items.Add(fixWords[i].DataString);
				int j = 0;
				foreach (BaseBitsField bbf in fixWords[i].Fields) 
				{
					childNode[j++] = new System.Windows.Forms.TreeNode(bbf.Name);
				}
				rootNode[i] = new System.Windows.Forms.TreeNode(fixWords[i].Name, childNode);
			}
			treeView1.Nodes.AddRange(rootNode);

		}

		/// <summary>
		/// Paints the row highlighted first. If the row lacks focus, it repaints the row in the
		/// list's normal colors with a border, so only the focused row stays highlighted.
		/// </summary>
		private void treeGrid_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			ListBox list = (ListBox)sender;
			e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
			e.Graphics.DrawString(list.Items[e.Index].ToString(),
				list.Font, 
				SystemBrushes.HighlightText, 
				new Point(e.Bounds.X, e.Bounds.Y));
			if ((e.State & DrawItemState.Focus) == 0)
			{
				// Not focused, clear the background
				e.Graphics.FillRectangle(new SolidBrush(list.BackColor), e.Bounds);
				e.Graphics.DrawString(list.Items[e.Index].ToString(),
					list.Font, 
					new SolidBrush(list.ForeColor), 
					new Point(e.Bounds.X, e.Bounds.Y));
				e.Graphics.DrawRectangle(SystemPens.Control, e.Bounds);
			}
		}
		private void treeGrid2_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			ListBox list = (ListBox)sender;
			e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
			e.Graphics.DrawString(list.Items[e.Index].ToString(),
				list.Font, 
				SystemBrushes.HighlightText, 
				new Point(e.Bounds.X, e.Bounds.Y));
			if ((e.State & DrawItemState.Focus) == 0)
			{
				// Not focused, clear the background
				e.Graphics.FillRectangle(new SolidBrush(list.BackColor), e.Bounds);
				e.Graphics.DrawString(list.Items[e.Index].ToString(),
					list.Font, 
					new SolidBrush(list.ForeColor), 
					new Point(e.Bounds.X, e.Bounds.Y));
				e.Graphics.DrawRectangle(SystemPens.Control, e.Bounds);
			}
		}

		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// This is the position among the root nodes. It matches the words index because the
			// roots were added in the same order. The field rows are inserted in order just below
			// the word's row.
			int nodeIndex = treeView1.Nodes.IndexOf( e.Node );
			int row = ListRow(nodeIndex);

			// Update the list to reflect the number of Modules Added
			foreach (BaseBitsField bbf in words[nodeIndex].Fields) 
			{
				listBox1.ItemHeight = 18;
				// The pre-increment puts the first field right after the word's row. For example,
				// a word at row 5 with 2 fields gets its fields inserted at rows 6 and 7.
				listBox1.Items.Insert(++row, bbf.DataString);
			}

		}

		private void treeView1_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			
			System.Diagnostics.Debug.WriteLine("nodeCollapsed");
			// ListRow only looks at nodes above this one, so it doesn't matter that this node is
			// already collapsed.
			int nodeIndex = treeView1.Nodes.IndexOf( e.Node );
			int row = ListRow(nodeIndex);

			foreach (BaseBitsField bbf in words[nodeIndex].Fields) 
			{
				// Each removal shifts later rows up, so removing at the same index once per field
				// deletes the word's whole block of field rows.
				listBox1.Items.RemoveAt(row+1);
			}
		}

		/// <summary>
		/// The word's row in the list: its place among the words plus the field rows of the
		/// expanded words above it.
		/// </summary>
		private int ListRow(int nodeIndex)
		{
			// For example, if word 0 is expanded with 3 fields and word 1 is collapsed, nodeIndex
			// 2 gives 2 + 3 = 5.
			int row = nodeIndex;
			for(int i = 0; i < nodeIndex; i++)
				if (treeView1.Nodes[i].IsExpanded) row += words[i].Fields.Length;
			return row;
		}
		private void FixWordGridPopup_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call. In that case the managed
			// components are released before the base form cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Indent = 15;
			this.treeView1.ItemHeight = 16;
			this.treeView1.Location = new System.Drawing.Point(40, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Scrollable = false;
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(200, 500);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Window;
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 500);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.SystemColors.Window;
			this.splitter2.Location = new System.Drawing.Point(8, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(8, 500);
			this.splitter2.TabIndex = 4;
			this.splitter2.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.checkedListBox1);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.trackBar1);
			this.panel1.Location = new System.Drawing.Point(472, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 500);
			this.panel1.TabIndex = 5;
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.Items.AddRange(new object[] {
				"toto",
				"tata"});
			this.checkedListBox1.Location = new System.Drawing.Point(8, 168);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(176, 184);
			this.checkedListBox1.TabIndex = 2;
			this.checkedListBox1.ThreeDCheckBoxes = true;
			this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBox1.Location = new System.Drawing.Point(0, 42);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "textBox1";
			// 
			// trackBar1
			// 
			this.trackBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.trackBar1.Location = new System.Drawing.Point(0, 0);
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(200, 42);
			this.trackBar1.TabIndex = 0;
			// 
			// listBox1
			// 
			this.listBox1.BackColor = System.Drawing.SystemColors.Window;
			this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(264, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(216, 496);
			this.listBox1.TabIndex = 7;
			this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.treeGrid_DrawItem);
			// 
			// FixWordGridPopup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 500);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.treeView1);
			this.Name = "FixWordGridPopup";
			this.Text = "FixWordGridPopup";
			this.Load += new System.EventHandler(this.FixWordGridPopup_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void checkedListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}


	}
}
