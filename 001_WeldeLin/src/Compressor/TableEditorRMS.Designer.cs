using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for TableEditor.
	/// </summary>
	public class TableEditorRMS : System.Windows.Forms.Form
	{
		private ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		double[] values;
		bool saveopen;
		bool openopen;

		public delegate void TableChangeHandler(object sender, double[] values,int numValues);

		public event TableChangeHandler TableChanged;
		
		protected virtual void OnTableChanged(object sender,double[] values,int numValues)
		{
			if (TableChanged != null)
				TableChanged(sender,values,numValues);
		}



		public TableEditorRMS(double[] points, Control owner)
		{
			InitializeComponent();
			values=points;
			this.syntaxEditor1.Text="";
			for(int i=0;i<points.Length;i++)
			{
				syntaxEditor1.Text+=points[i].ToString();
				if(i==points.Length-1)break;
				syntaxEditor1.Text+="\n";
			}
			this.LostFocus+=new EventHandler(TableEditor_LostFocus);
			openFileDialog1.Disposed+=new EventHandler(openFileDialog1_Disposed);
			saveFileDialog1.Disposed+=new EventHandler(saveFileDialog1_Disposed);
			owner.Disposed+=new EventHandler(owner_Disposed);			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableEditorRMS));
			this.syntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// syntaxEditor1
			// 
			this.syntaxEditor1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.syntaxEditor1.Font = new System.Drawing.Font("Courier New", 10F);
			this.syntaxEditor1.LineModificationMarkingEnabled = true;
			this.syntaxEditor1.LineNumberMarginVisible = true;
			this.syntaxEditor1.LineNumberMarginWidth = 25;
			this.syntaxEditor1.Location = new System.Drawing.Point(6, 30);
			this.syntaxEditor1.Name = "syntaxEditor1";
			this.syntaxEditor1.Size = new System.Drawing.Size(334, 242);
			this.syntaxEditor1.SplitterType = ActiproSoftware.WinUICore.ViewSplitter.UIViewSplitterType.None;
			this.syntaxEditor1.TabIndex = 0;
			this.syntaxEditor1.Text = "Table Editor";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button1.Location = new System.Drawing.Point(124, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(112, 22);
			this.button1.TabIndex = 1;
			this.button1.Text = "Load table values";
			this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button2.Location = new System.Drawing.Point(6, 4);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(112, 22);
			this.button2.TabIndex = 2;
			this.button2.Text = "Save table values";
			this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button3.Font = new System.Drawing.Font("Aharoni", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.button3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.button3.Location = new System.Drawing.Point(324, 4);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(20, 20);
			this.button3.TabIndex = 3;
			this.button3.Text = "X";
			this.button3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button3.Visible = false;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "txt";
			this.openFileDialog1.Filter = "Text files|*.txt|All files|*.*";
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "txt";
			this.saveFileDialog1.Filter = "Text files|*.txt|All files|*.*";
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// TableEditorRMS
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(344, 276);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.syntaxEditor1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "TableEditorRMS";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "RMS Table Editor";
			this.Deactivate += new System.EventHandler(this.TableEditor_Deactivate);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TableEditor_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void button2_Click(object sender, System.EventArgs e)
		{
			saveopen=true;
			saveFileDialog1.ShowDialog(this);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			
			openopen=true;
			openFileDialog1.ShowDialog(this);
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			SaveValues();
			this.Close();
		}

		private void TableEditor_LostFocus(object sender, System.EventArgs e)
		{
			
		}

		private void TableEditor_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(new Pen(Color.LightGray,1),0,0,this.Width-1,this.Height-1);
		}

		private void TableEditor_Deactivate(object sender, System.EventArgs e)
		{
			
		}

		public void SaveValues()
		{
			int numValues=syntaxEditor1.Document.Lines.Count;
			if(values.Length<numValues)
			{
				values=new double[numValues];
			}
			// A shorter table leaves zeros after its lines, not the old values.
			Array.Clear(values, numValues, values.Length-numValues);

			for(int i=0;i<syntaxEditor1.Document.Lines.Count;i++)
			{
				try
				{
					values[i]=double.Parse(syntaxEditor1.Document.Lines[i].Text);
				}
				catch
				{
					values[i]=0;
				}
			}
			
			OnTableChanged(this,values,syntaxEditor1.Document.Lines.Count);
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
            syntaxEditor1.LoadFile(openFileDialog1.FileName);
			openopen=false;
		}

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			syntaxEditor1.SaveFile(saveFileDialog1.FileName, ActiproSoftware.SyntaxEditor.LineEndStyle.System );
			saveopen=false;
		}

		private void openFileDialog1_Disposed(object sender, System.EventArgs e)
		{
			
		}

		private void saveFileDialog1_Disposed(object sender, System.EventArgs e)
		{
		
		}

		private void owner_Disposed(object sender, EventArgs e)
		{
			this.Dispose(); 
		}

	}
}
