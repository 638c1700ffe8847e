/*
 * Builds a Windows Forms window that creates, sizes and places a set of WeldeLin controls: four
 * MySliderEQ sliders, twelve narrower MySliderEQMini sliders, one MySliderSimple, two MySpinText
 * boxes and one newknob. Main starts the window on an STA thread. Only mySliderEQ2 and
 * mySliderEQMini14 have their CoefficientChanged events subscribed, and both handlers have empty
 * bodies. The knob's tick position and value lists are loaded from the form's resources.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WeldeLin;

namespace WindowsApplication2
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Of the four EQ sliders, only this one has its CoefficientChanged event subscribed.
		/// </summary>
		private WeldeLin.MySliderEQ mySliderEQ2;
		private WeldeLin.MySliderEQMini mySliderEQMini13;
		private WeldeLin.MySliderEQ mySliderEQ3;
		private WeldeLin.MySliderEQ mySliderEQ4;
		private WeldeLin.MySliderEQ mySliderEQ5;
		/// <summary>
		/// Of the mini sliders, only this one has its CoefficientChanged event subscribed.
		/// </summary>
		private WeldeLin.MySliderEQMini mySliderEQMini14;
		private WeldeLin.MySliderEQMini mySliderEQMini15;
		private WeldeLin.MySliderEQMini mySliderEQMini16;
		private WeldeLin.MySliderEQMini mySliderEQMini17;
		private WeldeLin.MySliderEQMini mySliderEQMini18;
		private WeldeLin.MySliderEQMini mySliderEQMini19;
		private WeldeLin.MySliderEQMini mySliderEQMini20;
		private WeldeLin.MySliderEQMini mySliderEQMini21;
		private WeldeLin.MySliderEQMini mySliderEQMini22;
		private WeldeLin.MySliderEQMini mySliderEQMini23;
		private WeldeLin.MySliderEQMini mySliderEQMini24;
		private WeldeLin.MySliderSimple mySliderSimple1;
		private WeldeLin.MySpinText mySpinText1;
		private WeldeLin.MySpinText mySpinText2;
		private WeldeLin.newknob newknob1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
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
				// InitializeComponent never assigns components, so this check is what prevents a
				// null dereference.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mySliderEQ2 = new WeldeLin.MySliderEQ();
			this.mySliderEQMini13 = new WeldeLin.MySliderEQMini();
			this.mySliderEQ3 = new WeldeLin.MySliderEQ();
			this.mySliderEQ4 = new WeldeLin.MySliderEQ();
			this.mySliderEQ5 = new WeldeLin.MySliderEQ();
			this.mySliderEQMini14 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini15 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini16 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini17 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini18 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini19 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini20 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini21 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini22 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini23 = new WeldeLin.MySliderEQMini();
			this.mySliderEQMini24 = new WeldeLin.MySliderEQMini();
			this.mySliderSimple1 = new WeldeLin.MySliderSimple();
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.mySpinText2 = new WeldeLin.MySpinText();
			this.newknob1 = new WeldeLin.newknob();
			this.SuspendLayout();
			// 
			// mySliderEQ2
			// 
			this.mySliderEQ2.A1 = -0.24442029455350736;
			this.mySliderEQ2.A2 = -0.7530777591195333;
			this.mySliderEQ2.B0 = 1;
			this.mySliderEQ2.B1 = -0.24442029455350736;
			this.mySliderEQ2.B2 = -0.7530777591195335;
			this.mySliderEQ2.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQ2.FreqLock = false;
			this.mySliderEQ2.HorizontalIncrement = 1;
			this.mySliderEQ2.InitialXValue = 1000;
			this.mySliderEQ2.Location = new System.Drawing.Point(37, 16);
			this.mySliderEQ2.MajorTickFrequency = 2;
			this.mySliderEQ2.MajorTickPositions = null;
			this.mySliderEQ2.MajorTicks = true;
			this.mySliderEQ2.MajorTickValues = null;
			this.mySliderEQ2.MaximumX = 20000;
			this.mySliderEQ2.MaximumY = 10;
			this.mySliderEQ2.MinimumX = 20;
			this.mySliderEQ2.MinimumY = -10;
			this.mySliderEQ2.MinorTickDivisions = 4;
			this.mySliderEQ2.MinorTickPositions = null;
			this.mySliderEQ2.MinorTicks = true;
			this.mySliderEQ2.Name = "mySliderEQ2";
			this.mySliderEQ2.Resolution = 100;
			this.mySliderEQ2.ShowLabels = true;
			this.mySliderEQ2.Size = new System.Drawing.Size(52, 213);
			this.mySliderEQ2.TabIndex = 0;
			this.mySliderEQ2.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQ2.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQ2.Value = 0;
			this.mySliderEQ2.XPosition = 1000;
			this.mySliderEQ2.YPosition = 50;
			this.mySliderEQ2.CoefficientChanged += new System.EventHandler(this.mySliderEQ2_CoefficientChanged);
			// 
			// mySliderEQMini13
			// 
			this.mySliderEQMini13.A1 = -0.24442029455350736;
			this.mySliderEQMini13.A2 = -0.7530777591195333;
			this.mySliderEQMini13.All = null;
			this.mySliderEQMini13.B0 = 1;
			this.mySliderEQMini13.B1 = -0.24442029455350736;
			this.mySliderEQMini13.B2 = -0.7530777591195335;
			this.mySliderEQMini13.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini13.FreqLock = false;
			this.mySliderEQMini13.HorizontalIncrement = 1;
			this.mySliderEQMini13.InitialXValue = 1000;
			this.mySliderEQMini13.Location = new System.Drawing.Point(348, 26);
			this.mySliderEQMini13.MajorTickFrequency = 5;
			this.mySliderEQMini13.MajorTickPositions = null;
			this.mySliderEQMini13.MajorTicks = false;
			this.mySliderEQMini13.MajorTickValues = null;
			this.mySliderEQMini13.MaximumX = 20000;
			this.mySliderEQMini13.MaximumY = 10;
			this.mySliderEQMini13.MinimumX = 20;
			this.mySliderEQMini13.MinimumY = -10;
			this.mySliderEQMini13.MinorTickDivisions = 4;
			this.mySliderEQMini13.MinorTickPositions = null;
			this.mySliderEQMini13.MinorTicks = true;
			this.mySliderEQMini13.Name = "mySliderEQMini13";
			this.mySliderEQMini13.Resolution = 100;
			this.mySliderEQMini13.ShowLabels = false;
			this.mySliderEQMini13.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini13.TabIndex = 1;
			this.mySliderEQMini13.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini13.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini13.Value = 0;
			this.mySliderEQMini13.XPosition = 1000;
			this.mySliderEQMini13.YPosition = 50;
			// 
			// mySliderEQ3
			// 
			this.mySliderEQ3.A1 = -0.24442029455350736;
			this.mySliderEQ3.A2 = -0.7530777591195333;
			this.mySliderEQ3.B0 = 1;
			this.mySliderEQ3.B1 = -0.24442029455350736;
			this.mySliderEQ3.B2 = -0.7530777591195335;
			this.mySliderEQ3.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQ3.FreqLock = false;
			this.mySliderEQ3.HorizontalIncrement = 1;
			this.mySliderEQ3.InitialXValue = 1000;
			this.mySliderEQ3.Location = new System.Drawing.Point(90, 16);
			this.mySliderEQ3.MajorTickFrequency = 2;
			this.mySliderEQ3.MajorTickPositions = null;
			this.mySliderEQ3.MajorTicks = true;
			this.mySliderEQ3.MajorTickValues = null;
			this.mySliderEQ3.MaximumX = 20000;
			this.mySliderEQ3.MaximumY = 10;
			this.mySliderEQ3.MinimumX = 20;
			this.mySliderEQ3.MinimumY = -10;
			this.mySliderEQ3.MinorTickDivisions = 4;
			this.mySliderEQ3.MinorTickPositions = null;
			this.mySliderEQ3.MinorTicks = true;
			this.mySliderEQ3.Name = "mySliderEQ3";
			this.mySliderEQ3.Resolution = 100;
			this.mySliderEQ3.ShowLabels = true;
			this.mySliderEQ3.Size = new System.Drawing.Size(52, 213);
			this.mySliderEQ3.TabIndex = 2;
			this.mySliderEQ3.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQ3.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQ3.Value = 0;
			this.mySliderEQ3.XPosition = 1000;
			this.mySliderEQ3.YPosition = 50;
			// 
			// mySliderEQ4
			// 
			this.mySliderEQ4.A1 = -0.24442029455350736;
			this.mySliderEQ4.A2 = -0.7530777591195333;
			this.mySliderEQ4.B0 = 1;
			this.mySliderEQ4.B1 = -0.24442029455350736;
			this.mySliderEQ4.B2 = -0.7530777591195335;
			this.mySliderEQ4.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQ4.FreqLock = false;
			this.mySliderEQ4.HorizontalIncrement = 1;
			this.mySliderEQ4.InitialXValue = 1000;
			this.mySliderEQ4.Location = new System.Drawing.Point(143, 16);
			this.mySliderEQ4.MajorTickFrequency = 2;
			this.mySliderEQ4.MajorTickPositions = null;
			this.mySliderEQ4.MajorTicks = true;
			this.mySliderEQ4.MajorTickValues = null;
			this.mySliderEQ4.MaximumX = 20000;
			this.mySliderEQ4.MaximumY = 10;
			this.mySliderEQ4.MinimumX = 20;
			this.mySliderEQ4.MinimumY = -10;
			this.mySliderEQ4.MinorTickDivisions = 4;
			this.mySliderEQ4.MinorTickPositions = null;
			this.mySliderEQ4.MinorTicks = true;
			this.mySliderEQ4.Name = "mySliderEQ4";
			this.mySliderEQ4.Resolution = 100;
			this.mySliderEQ4.ShowLabels = true;
			this.mySliderEQ4.Size = new System.Drawing.Size(52, 213);
			this.mySliderEQ4.TabIndex = 3;
			this.mySliderEQ4.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQ4.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQ4.Value = 0;
			this.mySliderEQ4.XPosition = 1000;
			this.mySliderEQ4.YPosition = 50;
			// 
			// mySliderEQ5
			// 
			this.mySliderEQ5.A1 = -0.24442029455350736;
			this.mySliderEQ5.A2 = -0.7530777591195333;
			this.mySliderEQ5.B0 = 1;
			this.mySliderEQ5.B1 = -0.24442029455350736;
			this.mySliderEQ5.B2 = -0.7530777591195335;
			this.mySliderEQ5.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQ5.FreqLock = false;
			this.mySliderEQ5.HorizontalIncrement = 1;
			this.mySliderEQ5.InitialXValue = 1000;
			this.mySliderEQ5.Location = new System.Drawing.Point(196, 16);
			this.mySliderEQ5.MajorTickFrequency = 2;
			this.mySliderEQ5.MajorTickPositions = null;
			this.mySliderEQ5.MajorTicks = true;
			this.mySliderEQ5.MajorTickValues = null;
			this.mySliderEQ5.MaximumX = 20000;
			this.mySliderEQ5.MaximumY = 10;
			this.mySliderEQ5.MinimumX = 20;
			this.mySliderEQ5.MinimumY = -10;
			this.mySliderEQ5.MinorTickDivisions = 4;
			this.mySliderEQ5.MinorTickPositions = null;
			this.mySliderEQ5.MinorTicks = true;
			this.mySliderEQ5.Name = "mySliderEQ5";
			this.mySliderEQ5.Resolution = 100;
			this.mySliderEQ5.ShowLabels = true;
			this.mySliderEQ5.Size = new System.Drawing.Size(52, 213);
			this.mySliderEQ5.TabIndex = 4;
			this.mySliderEQ5.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQ5.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQ5.Value = 0;
			this.mySliderEQ5.XPosition = 1000;
			this.mySliderEQ5.YPosition = 50;
			// 
			// mySliderEQMini14
			// 
			this.mySliderEQMini14.A1 = -0.24442029455350736;
			this.mySliderEQMini14.A2 = -0.7530777591195333;
			this.mySliderEQMini14.All = null;
			this.mySliderEQMini14.B0 = 1;
			this.mySliderEQMini14.B1 = -0.24442029455350736;
			this.mySliderEQMini14.B2 = -0.7530777591195335;
			this.mySliderEQMini14.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini14.FreqLock = false;
			this.mySliderEQMini14.HorizontalIncrement = 1;
			this.mySliderEQMini14.InitialXValue = 1000;
			this.mySliderEQMini14.Location = new System.Drawing.Point(310, 26);
			this.mySliderEQMini14.MajorTickFrequency = 5;
			this.mySliderEQMini14.MajorTickPositions = null;
			this.mySliderEQMini14.MajorTicks = false;
			this.mySliderEQMini14.MajorTickValues = null;
			this.mySliderEQMini14.MaximumX = 20000;
			this.mySliderEQMini14.MaximumY = 10;
			this.mySliderEQMini14.MinimumX = 20;
			this.mySliderEQMini14.MinimumY = -10;
			this.mySliderEQMini14.MinorTickDivisions = 4;
			this.mySliderEQMini14.MinorTickPositions = null;
			this.mySliderEQMini14.MinorTicks = true;
			this.mySliderEQMini14.Name = "mySliderEQMini14";
			this.mySliderEQMini14.Resolution = 100;
			this.mySliderEQMini14.ShowLabels = false;
			this.mySliderEQMini14.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini14.TabIndex = 5;
			this.mySliderEQMini14.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini14.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini14.Value = 0;
			this.mySliderEQMini14.XPosition = 1000;
			this.mySliderEQMini14.YPosition = 50;
			this.mySliderEQMini14.CoefficientChanged += new System.EventHandler(this.mySliderEQMini14_CoefficientChanged);
			// 
			// mySliderEQMini15
			// 
			this.mySliderEQMini15.A1 = -0.24442029455350736;
			this.mySliderEQMini15.A2 = -0.7530777591195333;
			this.mySliderEQMini15.All = null;
			this.mySliderEQMini15.B0 = 1;
			this.mySliderEQMini15.B1 = -0.24442029455350736;
			this.mySliderEQMini15.B2 = -0.7530777591195335;
			this.mySliderEQMini15.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini15.FreqLock = false;
			this.mySliderEQMini15.HorizontalIncrement = 1;
			this.mySliderEQMini15.InitialXValue = 1000;
			this.mySliderEQMini15.Location = new System.Drawing.Point(329, 26);
			this.mySliderEQMini15.MajorTickFrequency = 5;
			this.mySliderEQMini15.MajorTickPositions = null;
			this.mySliderEQMini15.MajorTicks = false;
			this.mySliderEQMini15.MajorTickValues = null;
			this.mySliderEQMini15.MaximumX = 20000;
			this.mySliderEQMini15.MaximumY = 10;
			this.mySliderEQMini15.MinimumX = 20;
			this.mySliderEQMini15.MinimumY = -10;
			this.mySliderEQMini15.MinorTickDivisions = 4;
			this.mySliderEQMini15.MinorTickPositions = null;
			this.mySliderEQMini15.MinorTicks = true;
			this.mySliderEQMini15.Name = "mySliderEQMini15";
			this.mySliderEQMini15.Resolution = 100;
			this.mySliderEQMini15.ShowLabels = false;
			this.mySliderEQMini15.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini15.TabIndex = 6;
			this.mySliderEQMini15.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini15.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini15.Value = 0;
			this.mySliderEQMini15.XPosition = 1000;
			this.mySliderEQMini15.YPosition = 50;
			// 
			// mySliderEQMini16
			// 
			this.mySliderEQMini16.A1 = -0.24442029455350736;
			this.mySliderEQMini16.A2 = -0.7530777591195333;
			this.mySliderEQMini16.All = null;
			this.mySliderEQMini16.B0 = 1;
			this.mySliderEQMini16.B1 = -0.24442029455350736;
			this.mySliderEQMini16.B2 = -0.7530777591195335;
			this.mySliderEQMini16.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini16.FreqLock = false;
			this.mySliderEQMini16.HorizontalIncrement = 1;
			this.mySliderEQMini16.InitialXValue = 1000;
			this.mySliderEQMini16.Location = new System.Drawing.Point(367, 26);
			this.mySliderEQMini16.MajorTickFrequency = 5;
			this.mySliderEQMini16.MajorTickPositions = null;
			this.mySliderEQMini16.MajorTicks = false;
			this.mySliderEQMini16.MajorTickValues = null;
			this.mySliderEQMini16.MaximumX = 20000;
			this.mySliderEQMini16.MaximumY = 10;
			this.mySliderEQMini16.MinimumX = 20;
			this.mySliderEQMini16.MinimumY = -10;
			this.mySliderEQMini16.MinorTickDivisions = 4;
			this.mySliderEQMini16.MinorTickPositions = null;
			this.mySliderEQMini16.MinorTicks = true;
			this.mySliderEQMini16.Name = "mySliderEQMini16";
			this.mySliderEQMini16.Resolution = 100;
			this.mySliderEQMini16.ShowLabels = false;
			this.mySliderEQMini16.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini16.TabIndex = 7;
			this.mySliderEQMini16.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini16.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini16.Value = 0;
			this.mySliderEQMini16.XPosition = 1000;
			this.mySliderEQMini16.YPosition = 50;
			// 
			// mySliderEQMini17
			// 
			this.mySliderEQMini17.A1 = -0.24442029455350736;
			this.mySliderEQMini17.A2 = -0.7530777591195333;
			this.mySliderEQMini17.All = null;
			this.mySliderEQMini17.B0 = 1;
			this.mySliderEQMini17.B1 = -0.24442029455350736;
			this.mySliderEQMini17.B2 = -0.7530777591195335;
			this.mySliderEQMini17.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini17.FreqLock = false;
			this.mySliderEQMini17.HorizontalIncrement = 1;
			this.mySliderEQMini17.InitialXValue = 1000;
			this.mySliderEQMini17.Location = new System.Drawing.Point(386, 26);
			this.mySliderEQMini17.MajorTickFrequency = 5;
			this.mySliderEQMini17.MajorTickPositions = null;
			this.mySliderEQMini17.MajorTicks = false;
			this.mySliderEQMini17.MajorTickValues = null;
			this.mySliderEQMini17.MaximumX = 20000;
			this.mySliderEQMini17.MaximumY = 10;
			this.mySliderEQMini17.MinimumX = 20;
			this.mySliderEQMini17.MinimumY = -10;
			this.mySliderEQMini17.MinorTickDivisions = 4;
			this.mySliderEQMini17.MinorTickPositions = null;
			this.mySliderEQMini17.MinorTicks = true;
			this.mySliderEQMini17.Name = "mySliderEQMini17";
			this.mySliderEQMini17.Resolution = 100;
			this.mySliderEQMini17.ShowLabels = false;
			this.mySliderEQMini17.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini17.TabIndex = 8;
			this.mySliderEQMini17.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini17.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini17.Value = 0;
			this.mySliderEQMini17.XPosition = 1000;
			this.mySliderEQMini17.YPosition = 50;
			// 
			// mySliderEQMini18
			// 
			this.mySliderEQMini18.A1 = -0.24442029455350736;
			this.mySliderEQMini18.A2 = -0.7530777591195333;
			this.mySliderEQMini18.All = null;
			this.mySliderEQMini18.B0 = 1;
			this.mySliderEQMini18.B1 = -0.24442029455350736;
			this.mySliderEQMini18.B2 = -0.7530777591195335;
			this.mySliderEQMini18.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini18.FreqLock = false;
			this.mySliderEQMini18.HorizontalIncrement = 1;
			this.mySliderEQMini18.InitialXValue = 1000;
			this.mySliderEQMini18.Location = new System.Drawing.Point(405, 26);
			this.mySliderEQMini18.MajorTickFrequency = 5;
			this.mySliderEQMini18.MajorTickPositions = null;
			this.mySliderEQMini18.MajorTicks = false;
			this.mySliderEQMini18.MajorTickValues = null;
			this.mySliderEQMini18.MaximumX = 20000;
			this.mySliderEQMini18.MaximumY = 10;
			this.mySliderEQMini18.MinimumX = 20;
			this.mySliderEQMini18.MinimumY = -10;
			this.mySliderEQMini18.MinorTickDivisions = 4;
			this.mySliderEQMini18.MinorTickPositions = null;
			this.mySliderEQMini18.MinorTicks = true;
			this.mySliderEQMini18.Name = "mySliderEQMini18";
			this.mySliderEQMini18.Resolution = 100;
			this.mySliderEQMini18.ShowLabels = false;
			this.mySliderEQMini18.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini18.TabIndex = 9;
			this.mySliderEQMini18.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini18.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini18.Value = 0;
			this.mySliderEQMini18.XPosition = 1000;
			this.mySliderEQMini18.YPosition = 50;
			// 
			// mySliderEQMini19
			// 
			this.mySliderEQMini19.A1 = -0.24442029455350736;
			this.mySliderEQMini19.A2 = -0.7530777591195333;
			this.mySliderEQMini19.All = null;
			this.mySliderEQMini19.B0 = 1;
			this.mySliderEQMini19.B1 = -0.24442029455350736;
			this.mySliderEQMini19.B2 = -0.7530777591195335;
			this.mySliderEQMini19.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini19.FreqLock = false;
			this.mySliderEQMini19.HorizontalIncrement = 1;
			this.mySliderEQMini19.InitialXValue = 1000;
			this.mySliderEQMini19.Location = new System.Drawing.Point(424, 26);
			this.mySliderEQMini19.MajorTickFrequency = 5;
			this.mySliderEQMini19.MajorTickPositions = null;
			this.mySliderEQMini19.MajorTicks = false;
			this.mySliderEQMini19.MajorTickValues = null;
			this.mySliderEQMini19.MaximumX = 20000;
			this.mySliderEQMini19.MaximumY = 10;
			this.mySliderEQMini19.MinimumX = 20;
			this.mySliderEQMini19.MinimumY = -10;
			this.mySliderEQMini19.MinorTickDivisions = 4;
			this.mySliderEQMini19.MinorTickPositions = null;
			this.mySliderEQMini19.MinorTicks = true;
			this.mySliderEQMini19.Name = "mySliderEQMini19";
			this.mySliderEQMini19.Resolution = 100;
			this.mySliderEQMini19.ShowLabels = false;
			this.mySliderEQMini19.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini19.TabIndex = 10;
			this.mySliderEQMini19.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini19.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini19.Value = 0;
			this.mySliderEQMini19.XPosition = 1000;
			this.mySliderEQMini19.YPosition = 50;
			// 
			// mySliderEQMini20
			// 
			this.mySliderEQMini20.A1 = -0.24442029455350736;
			this.mySliderEQMini20.A2 = -0.7530777591195333;
			this.mySliderEQMini20.All = null;
			this.mySliderEQMini20.B0 = 1;
			this.mySliderEQMini20.B1 = -0.24442029455350736;
			this.mySliderEQMini20.B2 = -0.7530777591195335;
			this.mySliderEQMini20.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini20.FreqLock = false;
			this.mySliderEQMini20.HorizontalIncrement = 1;
			this.mySliderEQMini20.InitialXValue = 1000;
			this.mySliderEQMini20.Location = new System.Drawing.Point(443, 26);
			this.mySliderEQMini20.MajorTickFrequency = 5;
			this.mySliderEQMini20.MajorTickPositions = null;
			this.mySliderEQMini20.MajorTicks = false;
			this.mySliderEQMini20.MajorTickValues = null;
			this.mySliderEQMini20.MaximumX = 20000;
			this.mySliderEQMini20.MaximumY = 10;
			this.mySliderEQMini20.MinimumX = 20;
			this.mySliderEQMini20.MinimumY = -10;
			this.mySliderEQMini20.MinorTickDivisions = 4;
			this.mySliderEQMini20.MinorTickPositions = null;
			this.mySliderEQMini20.MinorTicks = true;
			this.mySliderEQMini20.Name = "mySliderEQMini20";
			this.mySliderEQMini20.Resolution = 100;
			this.mySliderEQMini20.ShowLabels = false;
			this.mySliderEQMini20.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini20.TabIndex = 11;
			this.mySliderEQMini20.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini20.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini20.Value = 0;
			this.mySliderEQMini20.XPosition = 1000;
			this.mySliderEQMini20.YPosition = 50;
			// 
			// mySliderEQMini21
			// 
			this.mySliderEQMini21.A1 = -0.24442029455350736;
			this.mySliderEQMini21.A2 = -0.7530777591195333;
			this.mySliderEQMini21.All = null;
			this.mySliderEQMini21.B0 = 1;
			this.mySliderEQMini21.B1 = -0.24442029455350736;
			this.mySliderEQMini21.B2 = -0.7530777591195335;
			this.mySliderEQMini21.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini21.FreqLock = false;
			this.mySliderEQMini21.HorizontalIncrement = 1;
			this.mySliderEQMini21.InitialXValue = 1000;
			this.mySliderEQMini21.Location = new System.Drawing.Point(462, 26);
			this.mySliderEQMini21.MajorTickFrequency = 5;
			this.mySliderEQMini21.MajorTickPositions = null;
			this.mySliderEQMini21.MajorTicks = false;
			this.mySliderEQMini21.MajorTickValues = null;
			this.mySliderEQMini21.MaximumX = 20000;
			this.mySliderEQMini21.MaximumY = 10;
			this.mySliderEQMini21.MinimumX = 20;
			this.mySliderEQMini21.MinimumY = -10;
			this.mySliderEQMini21.MinorTickDivisions = 4;
			this.mySliderEQMini21.MinorTickPositions = null;
			this.mySliderEQMini21.MinorTicks = true;
			this.mySliderEQMini21.Name = "mySliderEQMini21";
			this.mySliderEQMini21.Resolution = 100;
			this.mySliderEQMini21.ShowLabels = false;
			this.mySliderEQMini21.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini21.TabIndex = 12;
			this.mySliderEQMini21.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini21.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini21.Value = 0;
			this.mySliderEQMini21.XPosition = 1000;
			this.mySliderEQMini21.YPosition = 50;
			// 
			// mySliderEQMini22
			// 
			this.mySliderEQMini22.A1 = -0.24442029455350736;
			this.mySliderEQMini22.A2 = -0.7530777591195333;
			this.mySliderEQMini22.All = null;
			this.mySliderEQMini22.B0 = 1;
			this.mySliderEQMini22.B1 = -0.24442029455350736;
			this.mySliderEQMini22.B2 = -0.7530777591195335;
			this.mySliderEQMini22.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini22.FreqLock = false;
			this.mySliderEQMini22.HorizontalIncrement = 1;
			this.mySliderEQMini22.InitialXValue = 1000;
			this.mySliderEQMini22.Location = new System.Drawing.Point(481, 26);
			this.mySliderEQMini22.MajorTickFrequency = 5;
			this.mySliderEQMini22.MajorTickPositions = null;
			this.mySliderEQMini22.MajorTicks = false;
			this.mySliderEQMini22.MajorTickValues = null;
			this.mySliderEQMini22.MaximumX = 20000;
			this.mySliderEQMini22.MaximumY = 10;
			this.mySliderEQMini22.MinimumX = 20;
			this.mySliderEQMini22.MinimumY = -10;
			this.mySliderEQMini22.MinorTickDivisions = 4;
			this.mySliderEQMini22.MinorTickPositions = null;
			this.mySliderEQMini22.MinorTicks = true;
			this.mySliderEQMini22.Name = "mySliderEQMini22";
			this.mySliderEQMini22.Resolution = 100;
			this.mySliderEQMini22.ShowLabels = false;
			this.mySliderEQMini22.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini22.TabIndex = 13;
			this.mySliderEQMini22.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini22.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini22.Value = 0;
			this.mySliderEQMini22.XPosition = 1000;
			this.mySliderEQMini22.YPosition = 50;
			// 
			// mySliderEQMini23
			// 
			this.mySliderEQMini23.A1 = -0.24442029455350736;
			this.mySliderEQMini23.A2 = -0.7530777591195333;
			this.mySliderEQMini23.All = null;
			this.mySliderEQMini23.B0 = 1;
			this.mySliderEQMini23.B1 = -0.24442029455350736;
			this.mySliderEQMini23.B2 = -0.7530777591195335;
			this.mySliderEQMini23.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini23.FreqLock = false;
			this.mySliderEQMini23.HorizontalIncrement = 1;
			this.mySliderEQMini23.InitialXValue = 1000;
			this.mySliderEQMini23.Location = new System.Drawing.Point(500, 26);
			this.mySliderEQMini23.MajorTickFrequency = 5;
			this.mySliderEQMini23.MajorTickPositions = null;
			this.mySliderEQMini23.MajorTicks = false;
			this.mySliderEQMini23.MajorTickValues = null;
			this.mySliderEQMini23.MaximumX = 20000;
			this.mySliderEQMini23.MaximumY = 10;
			this.mySliderEQMini23.MinimumX = 20;
			this.mySliderEQMini23.MinimumY = -10;
			this.mySliderEQMini23.MinorTickDivisions = 4;
			this.mySliderEQMini23.MinorTickPositions = null;
			this.mySliderEQMini23.MinorTicks = true;
			this.mySliderEQMini23.Name = "mySliderEQMini23";
			this.mySliderEQMini23.Resolution = 100;
			this.mySliderEQMini23.ShowLabels = false;
			this.mySliderEQMini23.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini23.TabIndex = 14;
			this.mySliderEQMini23.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini23.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini23.Value = 0;
			this.mySliderEQMini23.XPosition = 1000;
			this.mySliderEQMini23.YPosition = 50;
			// 
			// mySliderEQMini24
			// 
			this.mySliderEQMini24.A1 = -0.24442029455350736;
			this.mySliderEQMini24.A2 = -0.7530777591195333;
			this.mySliderEQMini24.All = null;
			this.mySliderEQMini24.B0 = 1;
			this.mySliderEQMini24.B1 = -0.24442029455350736;
			this.mySliderEQMini24.B2 = -0.7530777591195335;
			this.mySliderEQMini24.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderEQMini24.FreqLock = false;
			this.mySliderEQMini24.HorizontalIncrement = 1;
			this.mySliderEQMini24.InitialXValue = 1000;
			this.mySliderEQMini24.Location = new System.Drawing.Point(519, 26);
			this.mySliderEQMini24.MajorTickFrequency = 5;
			this.mySliderEQMini24.MajorTickPositions = null;
			this.mySliderEQMini24.MajorTicks = false;
			this.mySliderEQMini24.MajorTickValues = null;
			this.mySliderEQMini24.MaximumX = 20000;
			this.mySliderEQMini24.MaximumY = 10;
			this.mySliderEQMini24.MinimumX = 20;
			this.mySliderEQMini24.MinimumY = -10;
			this.mySliderEQMini24.MinorTickDivisions = 4;
			this.mySliderEQMini24.MinorTickPositions = null;
			this.mySliderEQMini24.MinorTicks = true;
			this.mySliderEQMini24.Name = "mySliderEQMini24";
			this.mySliderEQMini24.Resolution = 100;
			this.mySliderEQMini24.ShowLabels = false;
			this.mySliderEQMini24.Size = new System.Drawing.Size(19, 160);
			this.mySliderEQMini24.TabIndex = 15;
			this.mySliderEQMini24.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderEQMini24.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderEQMini24.Value = 0;
			this.mySliderEQMini24.XPosition = 1000;
			this.mySliderEQMini24.YPosition = 50;
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = null;
			this.mySliderSimple1.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(307, 203);
			this.mySliderSimple1.MajorTickFrequency = 10;
			this.mySliderSimple1.MajorTickPositions = null;
			this.mySliderSimple1.MajorTicks = false;
			this.mySliderSimple1.MajorTickValues = null;
			this.mySliderSimple1.MaximumX = 20000;
			this.mySliderSimple1.MaximumY = 100;
			this.mySliderSimple1.MinimumX = 20;
			this.mySliderSimple1.MinimumY = 0;
			this.mySliderSimple1.MinorTickDivisions = 1;
			this.mySliderSimple1.MinorTickPositions = null;
			this.mySliderSimple1.MinorTicks = false;
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Resolution = 100;
			this.mySliderSimple1.ShowLabels = false;
			this.mySliderSimple1.SideRegion = null;
			this.mySliderSimple1.Size = new System.Drawing.Size(29, 114);
			this.mySliderSimple1.TabIndex = 17;
			this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple1.Value = 0;
			this.mySliderSimple1.XPosition = 1000;
			this.mySliderSimple1.YPosition = 0;
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 0;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(441, 212);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 0;
			this.mySpinText1.SetMax = 10000;
			this.mySpinText1.SetMin = 0;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 18;
			// 
			// mySpinText2
			// 
			this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText2.CurrentValue = 0;
			this.mySpinText2.Decimals = 0;
			this.mySpinText2.Increment = 1;
			this.mySpinText2.Location = new System.Drawing.Point(445, 251);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText2.SetInitialValue = 0;
			this.mySpinText2.SetMax = 10000;
			this.mySpinText2.SetMin = 0;
			this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(60, 20);
			this.mySpinText2.TabIndex = 19;
			// 
			// newknob1
			// 
			this.newknob1.Location = new System.Drawing.Point(612, 184);
			this.newknob1.MajorTickFrequency = 10;
			this.newknob1.MajorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MajorTickPositions")));
			this.newknob1.MajorTicks = false;
			this.newknob1.MajorTickValues = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MajorTickValues")));
			this.newknob1.Maximum = 100;
			this.newknob1.Minimum = 0;
			this.newknob1.MinorTickDivisions = 1;
			this.newknob1.MinorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MinorTickPositions")));
			this.newknob1.MinorTicks = false;
			this.newknob1.Name = "newknob1";
			this.newknob1.Padding = 0;
			this.newknob1.Position = 0;
			this.newknob1.Resolution = 100;
			this.newknob1.ShowLabels = false;
			this.newknob1.Size = new System.Drawing.Size(79, 79);
			this.newknob1.TabIndex = 20;
			this.newknob1.ThumbRadiusFactor = 0.285;
			this.newknob1.ThumbWidthFactor = 0.15;
			this.newknob1.TickLengthRatio = 10;
			this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob1.Value = 0;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(792, 353);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.newknob1,
																		  this.mySpinText2,
																		  this.mySpinText1,
																		  this.mySliderSimple1,
																		  this.mySliderEQMini24,
																		  this.mySliderEQMini23,
																		  this.mySliderEQMini22,
																		  this.mySliderEQMini21,
																		  this.mySliderEQMini20,
																		  this.mySliderEQMini19,
																		  this.mySliderEQMini18,
																		  this.mySliderEQMini17,
																		  this.mySliderEQMini16,
																		  this.mySliderEQMini15,
																		  this.mySliderEQMini14,
																		  this.mySliderEQ5,
																		  this.mySliderEQ4,
																		  this.mySliderEQ3,
																		  this.mySliderEQMini13,
																		  this.mySliderEQ2});
			this.Name = "Form1";
			this.Text = "Form1";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Run blocks until the form closes.
			Application.Run(new Form1());
		}

		private void mySliderEQMini1_DoubleClick(object sender, System.EventArgs e)
		{
		
		}

		private void mySliderEQMini14_CoefficientChanged(object sender, System.EventArgs e)
		{
		
		}

		private void filterGroup1_CoefficientChanged(object sender, System.EventArgs e)
		{
		
		}

		private void mySliderEQ2_CoefficientChanged(object sender, System.EventArgs e)
		{
		
		}

	}
}
