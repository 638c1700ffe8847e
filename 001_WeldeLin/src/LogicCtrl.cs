/*
 * Lets the user pick one of five two-input logic operations (and, nand, or, nor, xor) through an
 * embedded BitmapBox, with a small text label naming the current choice. The constructor fills the
 * box with five embedded bitmaps, and the box's Index serves as the operation number. Index
 * changes and clicks from the box first refresh the label and then raise this control's own
 * IndexChanged or Clicked event, so a container is told only after the text is current.
 */
namespace WeldeLin
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	public class LogicCtrl : System.Windows.Forms.UserControl
	{
		public BitmapBox bitmapBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label6;

		private System.ComponentModel.Container components = null;

		public LogicCtrl()
		{
			InitializeComponent();
			// This must run after InitializeComponent, because the designer code sets B1 to B9 to
			// null and would otherwise wipe the loaded images. The bitmaps go into B1 to B5 in the
			// same order that UpdateLabel uses for Index 0 to 4.
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream s = asm.GetManifestResourceStream("WeldeLin.bitmaps.and.bmp");
			bitmapBox1.B1 = new Bitmap(s);
			s = asm.GetManifestResourceStream("WeldeLin.bitmaps.nand.bmp");
			bitmapBox1.B2 = new Bitmap(s);
			s = asm.GetManifestResourceStream("WeldeLin.bitmaps.or.bmp");
			bitmapBox1.B3 = new Bitmap(s);
			s = asm.GetManifestResourceStream("WeldeLin.bitmaps.nor.bmp");
			bitmapBox1.B4 = new Bitmap(s);
			s = asm.GetManifestResourceStream("WeldeLin.bitmaps.xor.bmp");
			bitmapBox1.B5 = new Bitmap(s);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bitmapBox1 = new WeldeLin.BitmapBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bitmapBox1
			// 
			this.bitmapBox1.B1 = null;
			this.bitmapBox1.B2 = null;
			this.bitmapBox1.B3 = null;
			this.bitmapBox1.B4 = null;
			this.bitmapBox1.B5 = null;
			this.bitmapBox1.B6 = null;
			this.bitmapBox1.B7 = null;
			this.bitmapBox1.B8 = null;
			this.bitmapBox1.B9 = null;
			this.bitmapBox1.ClickChange = true;
			this.bitmapBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bitmapBox1.Index = 0;
			this.bitmapBox1.Location = new System.Drawing.Point(18, 2);
			this.bitmapBox1.Name = "bitmapBox1";
			this.bitmapBox1.Size = new System.Drawing.Size(20, 20);
			this.bitmapBox1.TabIndex = 0;
			this.bitmapBox1.Click += new System.EventHandler(this.bitmapBox1_Click);
			this.bitmapBox1.IndexChanged += new System.EventHandler(this.bitmapBox1_IndexChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Gray;
			this.label3.Location = new System.Drawing.Point(1, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(8, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "a";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Gray;
			this.label4.Location = new System.Drawing.Point(-1, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(10, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "b";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.Gray;
			this.label5.Location = new System.Drawing.Point(47, 13);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(21, 16);
			this.label5.TabIndex = 5;
			this.label5.Text = " =";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Gray;
			this.label2.Location = new System.Drawing.Point(40, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "b";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Gray;
			this.label1.Location = new System.Drawing.Point(10, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "a";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.Gray;
			this.label6.Location = new System.Drawing.Point(18, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(28, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "And";
			// 
			// LogicCtrl
			// 
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.bitmapBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label1);
			this.Name = "LogicCtrl";
			this.Size = new System.Drawing.Size(60, 31);
			this.ResumeLayout(false);

		}
		#endregion

		public event EventHandler IndexChanged;
		protected virtual void OnIndexChanged()
		{
			EventArgs e = new EventArgs();
			if (IndexChanged != null)
				IndexChanged(this, e);
		}
		/// <summary>
		/// The setter only acts when the value differs from the box's Index, so assigning the
		/// current operation again leaves the label untouched.
		/// </summary>
		public int OperationType
		{
			get
			{
				return bitmapBox1.Index;
			}
			set
			{
				if (bitmapBox1.Index != value) 
				{
					bitmapBox1.Index = value;
					this.UpdateLabel();
				}
			}
		}

		public event EventHandler Clicked;
		protected virtual void OnClicked()
		{
			EventArgs e = new EventArgs();
			if (Clicked != null)
				Clicked(this, e);
		}

		/// <summary>
		/// Until this first runs, label6 keeps the designer text "And", which is capitalised unlike
		/// the "and" written here. For an Index outside 0 to 4, the default branch leaves the
		/// previous text in place.
		/// </summary>
		public void UpdateLabel()
		{
			switch(bitmapBox1.Index)
			{
				case 0:
					label6.Text = "and";
					break;
				case 1:
					label6.Text = "nand";
					break;
				case 2:
					label6.Text = "or";
					break;
				case 3:
					label6.Text = "nor";
					break;
				case 4:
					label6.Text = "xor";
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// The label is refreshed before Clicked is raised, so a handler that reads label6 sees the
		/// new operation name.
		/// </summary>
		private void bitmapBox1_Click(object sender, System.EventArgs e)
		{
			this.UpdateLabel();
			this.OnClicked();
		}

		/// <summary>
		/// Refreshes the label on every index change, a double click's second press included, and
		/// passes the change on to the container.
		/// </summary>
		private void bitmapBox1_IndexChanged(object sender, System.EventArgs e)
		{
			this.UpdateLabel();
			this.OnIndexChanged();
		}


	}
}
