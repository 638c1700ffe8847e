using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Analog.ComplexN
{
	/// <summary>
	/// ComplexArr is a class that represents Complex vector/array(cArr) and the corresponding frequency vector/array(w).
	/// The class derives its functionality from Complex and BaseLib/FastArray/wArray classes.
	/// cArr and w have the same dimensions (Size)
	/// </summary>
	[Serializable]
	public class ComplexArr: System.Collections.IEnumerable
	{
		#region static for Clipboard (DragDrop)
		// Define the data format identifier
		static private DataFormats.Format format;

		static ComplexArr()
		{
			// Initialise the data format
			format = DataFormats.GetFormat( typeof( ComplexArr ).FullName );
		}
		static public DataFormats.Format Format
		{
			get
			{
				return format;
			}
		}
		#endregion
		private wArray wArr;
		private Complex[] cArr;
		private double[] abscArr;
		private double[] refabscArr;

		/// <summary>
		/// Default constructor. The arrays are filled with zeros.
		/// </summary>
		[Description("Constructor that takes a vector size and a sampling frequency")]
		public ComplexArr()
		{
			wArr = new wArray(44100,300,wArrayType.logarithmic,20,20000);
			cArr = new Complex[wArr.Size];
			for(int i=0;i< wArr.Size;i++)
			{
				cArr[i] = new Complex(0,0);
			}
		}
		/// <summary>
		/// Constructor on the frequency array war. The array is filled with zeros.
		/// </summary>
		public ComplexArr(wArray war)
		{
			wArr = war;
			cArr = new Complex[wArr.Size];
		}
		/// <summary>
		/// wArray- Sampling frequency and array information
		/// n- power : Generates array of z = e^(jwn)
		/// </summary>
		[Description("Constructor that generates z (e^(jwn)) where n is the power and should be always negative")]
		public ComplexArr(wArray war,double n)
		{
			wArr = war;
			cArr = new Complex[wArr.Size];
			for(int i=0;i< wArr.Size;i++)
			{
				// Each entry is the unit phasor e^(j*2*pi*f/fs) for the grid frequency f. For
				// example f = 11025 Hz at fs = 44100 Hz gives angle pi/2, i.e. (0,1).
				cArr[i] = new Complex(Math.Cos(2*Math.PI*wArr.Array[i]/wArr.SamplingFreq),Math.Sin(2*Math.PI*(wArr.Array[i]/wArr.SamplingFreq)));
			}
			for(int i=0;i< wArr.Size;i++)
			{
				// Raising to the power n turns each phasor into e^(j*2*pi*f*n/fs). With n = 0
				// every entry becomes 1, which is how the operators below build a result array of
				// the right size.
				cArr[i] = cArr[i]^n;
			}
		}
		/// <summary>
		/// Class Type - Used for serialization
		/// </summary>
		[Description("Returns the class Type (this is used for copying data to the clipboard when dragging this object)")]
		public static Type type
		{
			get
			{
				return typeof( ComplexArr );
			}
		}
		/// <summary>
		/// Frequency Array
		/// </summary>
		[Description("Returns the Frequency array (w)")]
		public double[] wArray
		{
			get
			{
				return wArr.Array;
			}
		}
		/// <summary>
		/// Complex Array 
		/// </summary>
		[Description("Returns the Complex Array (cArr)")]
		public Complex[] cArray
		{
			get
			{
				return cArr;
			}
		}
		/// <summary>
		/// Size of the Complex Array
		/// </summary>
		[Description("Returns the size of the Complex array (cArr)")]
		public int Size
		{
			get
			{
				return wArr.Size;
			}
		}
		/// <summary>
		/// Overloaded binary + operator (Complex,Complex)
		/// </summary>
		/// 
		[Description("Overloaded binary + operator (Complex,Complex) (must be vectors of the same size)")]
		public static ComplexArr operator+(ComplexArr arg1,ComplexArr arg2)
		{
			if(arg1.Size == arg2.Size)
			{
				// The result shares arg1's frequency grid object rather than a copy, so every
				// result array refers to the same wArray instance as its operand.
				ComplexArr x = new ComplexArr(arg1.wArr,0);
				for(int i=0;i<arg1.Size;i++)
				{
					x.cArr[i] =  arg1.cArr[i] + arg2.cArr[i];
				}
				return x;
			}
			// On a size mismatch a message box is shown and null is returned instead of throwing,
			// so callers must check the result for null.
			MessageBox.Show("Vectors should be the same Size");
			return null;
		}
		/// <summary>
		/// Overloaded binary + operator (double,Complex)
		/// </summary>
		[Description("Overloaded binary + operator (double,Complex)")]
		public static ComplexArr operator+(double arg1, ComplexArr arg2)
		{	
				ComplexArr x = new ComplexArr(arg2.wArr,0);
				for(int i=0;i<arg2.Size;i++)
				{
					x.cArr[i] = new Complex(arg1 + arg2.cArr[i].Real,arg2.cArr[i].Imaginary);
				}
				return x;
		}
		/// <summary>
		/// Overloaded binary + operator (Complex,double)
		/// </summary>
		/// 
		[Description("Overloaded binary + operator (Complex,double)")]
		public static ComplexArr operator+(ComplexArr arg2, double arg1)
		{	
			ComplexArr x = new ComplexArr(arg2.wArr,0);
			for(int i=0;i<arg2.Size;i++)
			{
				x.cArr[i] = new Complex(arg1 + arg2.cArr[i].Real,arg2.cArr[i].Imaginary);
			}
			return x;
		}
		/// <summary>
		/// Overloaded binary - operator (Complex,Complex)
		/// </summary>
		/// 
		[Description("Overloaded binary - operator (Complex,Complex) (must be vectors of the same size)")]
		public static ComplexArr operator-(ComplexArr arg1,ComplexArr arg2)
		{
			if(arg1.Size == arg2.Size)
			{
				ComplexArr x = new ComplexArr(arg1.wArr,0);
				for(int i=0;i<arg1.Size;i++)
				{
					x.cArr[i] =  arg1.cArr[i] - arg2.cArr[i];
				}
				return x;
			}
			MessageBox.Show("Vectors should be the same Size");
			return null;	
		}
		/// <summary>
		/// Overloaded binary - operator (double,Complex)
		/// </summary>
		/// 
		[Description("Overloaded binary - operator (double,Complex)")]
		public static ComplexArr operator-(double arg1,ComplexArr arg2)
		{
			
				ComplexArr x = new ComplexArr(arg2.wArr,0);
				for(int i=0;i<arg2.Size;i++)
				{
					// Both the real and imaginary parts are negated, so this computes arg1 - z
					// rather than z - arg1.
					x.cArr[i] = new Complex(arg1 - arg2.cArr[i].Real,arg2.cArr[i].Imaginary*(-1));
				}
				return x;
		}
		/// <summary>
		/// Overloaded binary - operator (Complex,double)
		/// </summary>
		/// 
		[Description("Overloaded binary - operator (Complex,double)")]
		public static ComplexArr operator-(ComplexArr arg2,double arg1)
		{
			
			ComplexArr x = new ComplexArr(arg2.wArr,0);
				for(int i=0;i<arg2.Size;i++)
				{
					x.cArr[i] = new Complex(arg2.cArr[i].Real - arg1,arg2.cArr[i].Imaginary);
				}
			return x;
		}	
		/// <summary>
		/// Overloaded binary * operator (Complex,Complex)
		/// </summary>
		/// 
		[Description("Overloaded binary * operator (Complex,Complex) (must be vectors of the same size)")]
		public static ComplexArr operator*(ComplexArr arg2,ComplexArr arg1)
		{
			if(arg1.Size == arg2.Size)
			{
				// The grid is taken from the left operand; only the sizes are compared, not the
				// frequency values of the two grids.
				ComplexArr x = new ComplexArr(arg2.wArr,0);
				for(int i=0;i<arg2.Size;i++)
				{
					x.cArr[i] = arg2.cArr[i] * arg1.cArr[i]; 
				}
				return x;
			}
			MessageBox.Show("Vectors should be the same Size");
			return null;
		}
		/// <summary>
		/// Overloaded binary * operator (double,Complex)
		/// </summary>
		[Description("Overloaded binary * operator (double,Complex)")]
		public static ComplexArr operator*( double arg2, ComplexArr arg1)
		{
			
				ComplexArr x = new ComplexArr(arg1.wArr,0);
				for(int i=0;i<arg1.Size;i++)
				{
					x.cArr[i] = arg2 * arg1.cArr[i]; 
				}
				return x;
		}
		/// <summary>
		/// Overloaded binary * operator (Complex,double)
		/// </summary>
		[Description("Overloaded binary * operator (Complex,double)")]
		public static ComplexArr operator*(ComplexArr arg1,double arg2)
		{
			ComplexArr x = new ComplexArr(arg1.wArr,0);
			for(int i=0;i<arg1.Size;i++)
			{
				x.cArr[i] = arg2 * arg1.cArr[i]; 
			}
			return x;
		}
		/// <summary>
		/// Overloaded binary / operator (Complex,Complex)
		/// </summary>
		[Description("Overloaded binary / operator (Complex,Complex) (must be vectors of the same size)")]
		public static ComplexArr operator/(ComplexArr arg2, ComplexArr arg1)
		{
			if(arg1.Size == arg2.Size)
			{
				ComplexArr x = new ComplexArr(arg2.wArr,0);
				for(int i=0;i<arg2.Size;i++)
				{
					x.cArr[i] = arg2.cArr[i] / arg1.cArr[i]; 
				}
				return x;
			}
			MessageBox.Show("Vectors should be the same Size");
			return null;
		}
		/// <summary>
		/// Overloaded binary / operator (double,Complex)
		/// </summary>
		[Description("Overloaded binary / operator (double,Complex)")]
		public static ComplexArr operator/(double arg2,ComplexArr arg1)
		{
			
				ComplexArr x = new ComplexArr(arg1.wArr,0);
				for(int i=0;i<arg1.Size;i++)
				{
					// A zero element in arg1 gives whatever Complex division yields for a zero
					// divisor; no check is made here.
					x.cArr[i] = arg2 / arg1.cArr[i]; 
				}
				return x;
		}
		/// <summary>
		/// Overloaded binary / operator (Complex,double)
		/// </summary>
		[Description("Overloaded binary / operator (Complex,double)")]
		public static ComplexArr operator/(ComplexArr arg1,double arg2)
		{
			ComplexArr x = new ComplexArr(arg1.wArr,0);
			for(int i=0;i<arg1.Size;i++)
			{
				x.cArr[i] = arg1.cArr[i] / arg2; 
			}
			return x;
		}
		/// <summary>
		/// Overloaded binary ^ operator (Complex, double)
		/// </summary>
		[Description("Overloaded binary ^ operator (Complex, double)")]
		public static ComplexArr operator ^ (ComplexArr arg1, double arg2)
		{
			ComplexArr res = new ComplexArr(arg1.wArr,0);
			for(int i=0;i<res.Size;i++)
			{
			
				res.cArr[i] = (arg1.cArr[i]) ^ (arg2);
			}
			return res;
		}
		/// <summary>
		/// z returns a transform variable
		/// </summary>
		[Description("z transform variable ")]
		public static ComplexArr z
		{
			get
			{
				// A new default array is built on every read: 300 unit phasors e^(jw) on a logarithmic 20
				// Hz to 20 kHz grid at 44100 Hz. It is not a cached z vector.
				ComplexArr z = new ComplexArr(new wArray(44100,300,wArrayType.logarithmic,20,20000),1);
				return z;
			}
		}
		/// <summary>
		/// Biquad response H(z) = (b0 + b1 z^-1 + b2 z^-2) / (1 + a1 z^-1 + a2 z^-2) over the array,
		/// with z1 and z2 the arrays of z^-1 and z^-2. Fills this array and returns it.
		/// </summary>
		public ComplexArr Polinomial(double a1, double a2, double b0, double b1, double b2, ComplexArr z1, ComplexArr z2)
		{
			Value = (b0 + b1*z1 + b2*z2) / (1 + a1*z1 + a2*z2);
			return this;
		}
		#region Properties
		/// <summary>
		/// Array of absolute values (in dB) of the complex numbers in the array
		/// </summary>
		[Description("Creates an array of absolute value of the complex numbers in this array")]
		public  double[] AbsArray
		{
			get
			{
				// Values are in decibels, 20*log10(|z|). For example |z| = 0.1 gives -20 dB, and
				// |z| = 0 gives negative infinity. A fresh array is allocated on every read.
				abscArr = new double[wArr.Size];
				for(int i=0;i<cArr.Length;i++)
				{
					abscArr[i] = 20*Math.Log10(cArr[i].Abs()) ;
				}
				refabscArr = abscArr;

				return refabscArr;
			}
		}
		public ComplexArr Value 
		{
			get
			{
				return this;
			}
			set
			{
				// Element references are copied into the existing array, so the frequency grid is
				// kept. The loop runs over this array's size, so the value must have at least as
				// many entries.
				for(int i=0;i< wArr.Size;i++)
				{
					cArr[i] = value.cArr[i];
				}
			}
		}
		#endregion
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Returns null, so a foreach over this object fails when it asks for the enumerator.
			return null;
		}
	}
}
