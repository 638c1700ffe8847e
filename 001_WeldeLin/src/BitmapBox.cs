/*
 * Shows one bitmap from a list, stretched over the whole control, and can step through the list on
 * mouse clicks. The B1 to B9 setters append each non-null image to blist. Index picks which entry
 * Paint draws, and MouseDown advances Index when ClickChange is set. Hover state from MouseEnter
 * and MouseLeave adds a thin black edge along the left and top sides. Changing Index repaints and
 * raises IndexChanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms; 
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace WeldeLin
{
	public class BitmapBox : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
        private bool ismouseontop;

    
	    private bool clickchange;
		private Bitmap b1;
		private Bitmap b2;
		private Bitmap b3;
		private Bitmap b4;
		private Bitmap b5;
		private Bitmap b6;
		private Bitmap b7;
		private Bitmap b8;
		private Bitmap b9;
		/// <summary>
		/// Holds the images in the order their setters were called. Null assignments are ignored.
		/// Assigning the same property again appends another entry instead of replacing the earlier
		/// one.
		/// </summary>
		private ArrayList blist=new ArrayList();
		private int index;

		public bool ClickChange
		{
			get{return clickchange;}
			set{clickchange=value;}
		}

		public Bitmap B1
		{
			get{return b1;}
			set
			{ 
				if(value!=null)
				{
					b1=value;
					blist.Add(b1);
				}
			}
		}

		public Bitmap B2
		{
			get{return b2;}
			set
			{ 
				if(value!=null)
				{
					b2=value;
					blist.Add(b2);
				}
			}
		}

		public Bitmap B3
		{
			get{return b3;}
			set
			{ 
				if(value!=null)
				{
					b3=value;
					blist.Add(b3);
				}
			}
		}

		public Bitmap B4
		{
			get{return b4;}
			set
			{ 
				if(value!=null)
				{
					b4=value;
					blist.Add(b4);
				}
			}
		}

		public Bitmap B5
		{
			get{return b5;}
			set
			{ 
				if(value!=null)
				{
					b5=value;
					blist.Add(b5);
				}
			}
		}

		public Bitmap B6
		{
			get{return b6;}
			set
			{ 
				if(value!=null)
				{
					b6=value;
					blist.Add(b6);
				}
			}
		}

		public Bitmap B7
		{
			get{return b7;}
			set
			{ 
				if(value!=null)
				{
					b7=value;
					blist.Add(b7);
				}
			}
		}

		public Bitmap B8
		{
			get{return b8;}
			set
			{ 
				if(value!=null)
				{
					b8=value;
					blist.Add(b8);
				}
			}
		}

		public Bitmap B9
		{
			get{return b9;}
			set
			{ 
				if(value!=null)
				{
					b9=value;
					blist.Add(b9);
				}
			}
		}
		
		public int Index
		{
			get{return index;}
			set
			{
				int oldIndex=index;
				index=value;
				// Repainting and notification happen only when the value actually changes, so
				// assigning the current index again raises nothing.
				if(oldIndex!=index)
				{
					this.Invalidate();	             
					OnIndexChanged();
				}			
			}
		}

		public BitmapBox()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Double buffering with all painting done in WM_PAINT stops flicker when the image is
			// redrawn on hover and on index changes.
			SetStyle(ControlStyles.DoubleBuffer,true);				
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.SuspendLayout();
			// 
			// BitmapBox
			// 
			this.Name = "BitmapBox";
			this.MouseDown+=new MouseEventHandler(BitmapBox_MouseDown);
			this.Resize+=new EventHandler(BitmapBox_Resize);
			this.MouseEnter+=new EventHandler(BitmapBox_MouseEnter);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.BitmapBox_Paint);
			this.MouseLeave+=new EventHandler(BitmapBox_MouseLeave);
			this.ResumeLayout(false);
		}
		#endregion

		private void BitmapBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// With an empty list nothing is drawn and the background shows through.
			if(blist.Count>0)
			{
				e.Graphics.DrawImage((Bitmap)blist[Index],this.ClientRectangle);
			    if(ismouseontop)
                {   Point[] p=new Point[2];
                    p[0]=new Point(this.ClientRectangle.Left,this.ClientRectangle.Bottom-3);
                    p[1]=new Point(this.ClientRectangle.Left,this.ClientRectangle.Top+2);
                    e.Graphics.DrawLine(Pens.Black,p[0],p[1]);
                    Point[] p1=new Point[2];
                    p1[0]=new Point(this.ClientRectangle.Left+2,this.ClientRectangle.Top);
                    p1[1]=new Point(this.ClientRectangle.Right-3,this.ClientRectangle.Top);
                    e.Graphics.DrawLine(Pens.Black,p1[0],p1[1]);
                }


			}

		}

		private void BitmapBox_MouseDown(object sender, MouseEventArgs e)
		{
			if(ClickChange)
			{
				// Wraps around: with three images, clicks move Index through 0, 1 and 2, then back
				// to 0.
				if(Index+1==blist.Count)
				{
					Index=0;
				}
				else
				{
					if(Index+1<blist.Count)
					{
						Index+=1;
					}
				}
			}
		}

		/// <summary>
		/// Empties the list but leaves Index and the B1 to B9 fields as they are.
		/// </summary>
		public void Clear()
		{
			blist.Clear();
		}

		private void BitmapBox_Resize(object sender, System.EventArgs e)
		{
			this.Invalidate();		
		}

		public event EventHandler IndexChanged;

		/// <summary>
		/// Raised by the Index setter after the control has been invalidated.
		/// </summary>
		protected virtual void OnIndexChanged()
		{
			EventArgs ea=new EventArgs();
			if(IndexChanged!=null)
			{
				IndexChanged(this,ea);
				
			}
		}

		private void BitmapBox_MouseEnter(object sender, EventArgs e)
		{
            ismouseontop=true;
		    this.Invalidate();
		}

		private void BitmapBox_MouseLeave(object sender, EventArgs e)
		{
		    ismouseontop=false;
			this.Invalidate();
		}



	}
}
