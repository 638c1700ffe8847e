/*
 * Designer-built test form holding one MySliderEQ, set to a 20 to 20000 horizontal and 0 to 100
 * vertical range, beside a NumericTextBox limited to 0 to 100; no handlers link the two here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for Form2.
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		public Form2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			System.Drawing.Region region1 = new System.Drawing.Region();
			System.Drawing.Region region2 = new System.Drawing.Region();
			System.Drawing.Region region3 = new System.Drawing.Region();
			this.mySlider1 = new WeldeLin.MySliderEQ();
			this.numericTextBox1 = new WeldeLin.NumericTextBox();
			this.SuspendLayout();
			// 
			// mySlider1
			// 
			this.mySlider1.All = region1;
			this.mySlider1.CanEdit = true;
			this.mySlider1.CanEditMax = true;
			this.mySlider1.CanEditMin = true;
			this.mySlider1.CanEditRes = true;
			this.mySlider1.CenterRegion = region2;
			this.mySlider1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySlider1.FreqLock = false;
			this.mySlider1.HorizontalIncrement = 1;
			this.mySlider1.InitialXValue = 1000;
			this.mySlider1.Location = new System.Drawing.Point(127, 12);
			this.mySlider1.MajorTickFrequency = 10;
			this.mySlider1.MajorTickPositions = null;
			this.mySlider1.MajorTicks = false;
			this.mySlider1.MajorTickValues = null;
			this.mySlider1.MaximumX = 20000;
			this.mySlider1.MaximumY = 100;
			this.mySlider1.MaxMax = 100;
			this.mySlider1.MinimumX = 20;
			this.mySlider1.MinimumY = 0;
			this.mySlider1.MinMin = -100;
			this.mySlider1.MinorTickDivisions = 1;
			this.mySlider1.MinorTickPositions = null;
			this.mySlider1.MinorTicks = false;
			this.mySlider1.Name = "mySlider1";
			this.mySlider1.Resolution = 100;
			this.mySlider1.ShowLabels = false;
			this.mySlider1.SideRegion = region3;
			this.mySlider1.Size = new System.Drawing.Size(52, 184);
			this.mySlider1.TabIndex = 0;
			this.mySlider1.TickStyle1 = ticks.linear;
			this.mySlider1.TickStyle2 = ticks2.left;
			this.mySlider1.Value = 0;
			this.mySlider1.XPosition = 1000;
			this.mySlider1.YPosition = 0;
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.Decimals = 0;
			this.numericTextBox1.Location = new System.Drawing.Point(65, 214);
			this.numericTextBox1.Maximum = 100;
			this.numericTextBox1.Minimum = 0;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(95, 20);
			this.numericTextBox1.Suffix = null;
			this.numericTextBox1.TabIndex = 1;
			this.numericTextBox1.Value = 0;
			// 
			// Form2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.numericTextBox1,
																		  this.mySlider1});
			this.Name = "Form2";
			this.Text = "Form2";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Both fields are created and configured only in InitializeComponent, where the slider's
		/// three region properties receive fresh default Region objects.
		/// </summary>
		private MySliderEQ mySlider1;
		private NumericTextBox numericTextBox1;
	}
}
