/*
 * Presents a user control for editing the five coefficients labelled b0, b1, b2, -a1 and -a2 of an
 * IIR filter and copies them into the inherited B0, B1, B2, A1 and A2 properties, followed by
 * OnCoefficientChanged. That copy happens in ParamChange, which runs when the load button is
 * pressed, after deserialization restores the boxes, and after coefficients are imported from a
 * text file. LoadFilter reads a whole saved control back through a BinaryFormatter, whose
 * deserialization constructor restores the box values by control position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
namespace WeldeLin
{
	/// <summary>
	/// Summary description for IIR.
	/// </summary>
	[Serializable()] 
	public class IIR : FilterBase
	{
		/// <summary>
		/// Coefficient boxes, by label: numericUpDown3, 4 and 5 hold b0, b1 and b2; numericUpDown1
		/// and 2 hold -a1 and -a2.
		/// </summary>
		public WeldeLin.MyNumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        public MyNumericUpDown numericUpDown2;
        public MyNumericUpDown numericUpDown3;
        public MyNumericUpDown numericUpDown4;
        public MyNumericUpDown numericUpDown5;
        /// <summary>
        /// The "load" button; its ButtonPressed event runs ParamChange.
        /// </summary>
        public WeldeLin.NewButton newButton1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public IIR()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Restores each control's value by its position in Controls, with keys "ArrayCtrlValue" +
		/// index + Name (slider keys add x or y). Type matching is exact, so here only the five
		/// MyNumericUpDown boxes are restored. Controls are added in reverse order in
		/// InitializeComponent, so numericUpDown1 is index 10 and reads "ArrayCtrlValue10IIR";
		/// reordering the Controls.Add calls changes the keys, and saved data would no longer
		/// match.
		/// </summary>
		public IIR(SerializationInfo info, StreamingContext ctxt)
		{
			// This constructor is for deserialiazation
			InitializeComponent();

			//recall all saved settings for each control
			for (int i=0;i<this.Controls.Count;i++)
			{	
				if(this.Controls[i].GetType()==typeof(newknob))
				{
					((newknob)this.Controls[i]).Value = (double)info.GetValue("ArrayCtrlValue"+i.ToString()+this.Name, typeof(double));;
				}	
				if(this.Controls[i].GetType()==typeof(DoubleKnob))
				{
					((DoubleKnob)this.Controls[i]).SumValue = (double)info.GetValue("ArrayCtrlValue"+i.ToString()+this.Name, typeof(double));;
				}	
				if(this.Controls[i].GetType()==typeof(MySpinText))
				{
					((MySpinText)this.Controls[i]).CurrentValue = (double)info.GetValue("ArrayCtrlValue"+i.ToString()+this.Name, typeof(double));;
				}	
				if(this.Controls[i].GetType()==typeof(MyCombo))
				{
					((MyCombo)this.Controls[i]).SelectedIndex =(int) info.GetValue("ArrayCtrlValue"+i.ToString()+this.Name, typeof(int));;
				}
				if(this.Controls[i].GetType()==typeof(MyNumericUpDown))
				{
					((MyNumericUpDown)this.Controls[i]).Value = (decimal)info.GetValue("ArrayCtrlValue"+i.ToString()+this.Name, typeof(decimal));;
				}
				if(this.Controls[i].GetType()==typeof(MySliderEQ))
				{
					((MySliderEQ)this.Controls[i]).Value = (double)info.GetValue("ArrayCtrlValuey"+i.ToString()+this.Name, typeof(double));;
					((MySliderEQ)this.Controls[i]).XPosition = (double)info.GetValue("ArrayCtrlValuex"+i.ToString()+this.Name, typeof(double));;
				}

			}
			// Copies the restored box values into the coefficients and notifies listeners.
			ParamChange(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Loads a serialized IIR filter from the given stream.
		/// </summary>
		/// <returns> the deserialized filter</returns>
        public IIR LoadFilter(System.IO.FileStream fs)
        {
            // The deserialized object replaces this new instance, and the instance LoadFilter is
            // called on is left untouched; type names in the stream are resolved through
            // FilterBinder.
            IIR iir = new IIR();

            BinaryFormatter bin = new BinaryFormatter();
            bin.Binder = new FilterBinder();
			
			iir = (IIR)bin.Deserialize(fs);

			return iir;
		}

		#region methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// </summary>
		private void InitializeComponent()
		{
            this.numericUpDown1 = new WeldeLin.MyNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new WeldeLin.MyNumericUpDown();
            this.numericUpDown3 = new WeldeLin.MyNumericUpDown();
            this.numericUpDown4 = new WeldeLin.MyNumericUpDown();
            this.numericUpDown5 = new WeldeLin.MyNumericUpDown();
            this.newButton1 = new WeldeLin.NewButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BackColor = System.Drawing.SystemColors.Info;
            this.numericUpDown1.DecimalPlaces = 12;
            this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            786432});
            this.numericUpDown1.Location = new System.Drawing.Point(32, 91);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(112, 20);
            this.numericUpDown1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "-a1";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "-a2";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "b0";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "b1";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(11, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "b2";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.BackColor = System.Drawing.SystemColors.Info;
            this.numericUpDown2.DecimalPlaces = 12;
            this.numericUpDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            786432});
            this.numericUpDown2.Location = new System.Drawing.Point(32, 119);
            this.numericUpDown2.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(112, 20);
            this.numericUpDown2.TabIndex = 10;
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.BackColor = System.Drawing.SystemColors.Info;
            this.numericUpDown3.DecimalPlaces = 12;
            this.numericUpDown3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            786432});
            this.numericUpDown3.Location = new System.Drawing.Point(32, 7);
            this.numericUpDown3.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(112, 20);
            this.numericUpDown3.TabIndex = 11;
            this.numericUpDown3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.BackColor = System.Drawing.SystemColors.Info;
            this.numericUpDown4.DecimalPlaces = 12;
            this.numericUpDown4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            786432});
            this.numericUpDown4.Location = new System.Drawing.Point(32, 35);
            this.numericUpDown4.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(112, 20);
            this.numericUpDown4.TabIndex = 12;
            // 
            // numericUpDown5
            // 
            this.numericUpDown5.BackColor = System.Drawing.SystemColors.Info;
            this.numericUpDown5.DecimalPlaces = 12;
            this.numericUpDown5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            786432});
            this.numericUpDown5.Location = new System.Drawing.Point(32, 63);
            this.numericUpDown5.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(112, 20);
            this.numericUpDown5.TabIndex = 13;
            // 
            // newButton1
            // 
            this.newButton1.ArrowUpOrDown = WeldeLin.ArrowDirection.Down;
            this.newButton1.BText = "load";
            this.newButton1.ButtonColor = System.Drawing.SystemColors.Info;
            this.newButton1.ButtonDark = System.Drawing.Color.Khaki;
            this.newButton1.ButtonLight = System.Drawing.Color.PaleGoldenrod;
            this.newButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.newButton1.Location = new System.Drawing.Point(61, 151);
            this.newButton1.Name = "newButton1";
            this.newButton1.Pressed = false;
            this.newButton1.ShowArrow = false;
            this.newButton1.ShowText = true;
            this.newButton1.Size = new System.Drawing.Size(39, 20);
            this.newButton1.TabIndex = 14;
            this.newButton1.ButtonPressed += new System.EventHandler(this.ParamChange);
            // 
            // IIR
            // 
            this.Controls.Add(this.newButton1);
            this.Controls.Add(this.numericUpDown5);
            this.Controls.Add(this.numericUpDown4);
            this.Controls.Add(this.numericUpDown3);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown1);
            this.Name = "IIR";
            this.Size = new System.Drawing.Size(152, 175);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Mapping is by box: numericUpDown3 to 5 feed B0 to B2, and numericUpDown1 and 2 feed A1
        /// and A2 with the values shown beside the -a1 and -a2 labels.
        /// </summary>
        private void ParamChange(object sender, EventArgs e)
        {
            B0 = (double)numericUpDown3.Value;
            B1 = (double)numericUpDown4.Value;
            B2 = (double)numericUpDown5.Value;
            A1 = (double)numericUpDown1.Value;
            A2 = (double)numericUpDown2.Value;
            OnCoefficientChanged();
        }
        /// <summary>
        /// Expects one number per line in the order -a1, -a2, b0, b1, b2, parsed by
        /// Convert.ToDecimal with the current culture; a missing line reads as null and converts to
        /// 0. OpenOrCreate makes a missing file an empty new one, so every box is set to 0.
        /// </summary>
        public void UpdateImportedCoef(string filename)
        {
            System.IO.FileStream filestream = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            System.IO.StreamReader reader = new StreamReader(filestream);

            numericUpDown1.Value = System.Convert.ToDecimal( reader.ReadLine());
            numericUpDown2.Value = System.Convert.ToDecimal(reader.ReadLine());
            numericUpDown3.Value = System.Convert.ToDecimal(reader.ReadLine());
            numericUpDown4.Value = System.Convert.ToDecimal(reader.ReadLine());
            numericUpDown5.Value = System.Convert.ToDecimal(reader.ReadLine());

            reader.Close();
            filestream.Close();
            
            // Copies the imported box values into the coefficients and raises the change
            // notification.
            ParamChange(this, new EventArgs());
        }
	}
}
