using System;

namespace Analog.ComplexN
{
    /// <summary>
    /// Struct for complex numbers.
    /// </summary>
	public struct Complex
	{
		/// <summary>
		/// The default value of the struct is (0, 0).
		/// </summary>
		private double re;
		private double im;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="re"></param>
		/// <param name="im"></param>
		[System.ComponentModel.Description("Constructor")]
		public Complex(double re, double im)
		{
			this.re = re;
			this.im = im;
		}

		/// <summary>
		/// Access to the real part for a complex number
		/// </summary>
		[System.ComponentModel.Description("Real")]
		public double Real
		{
			get
			{
				return this.re;
			}
		}

		/// <summary>
		/// Access to the imaginary part for a complex number
		/// </summary>
		[System.ComponentModel.Description("Imaginary")]
		public double Imaginary
		{
			get
			{
				return this.im;
			}
		}

		#region Overloaded operators
		/// <summary>
		/// Overloaded binary + operator
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns>operator</returns>
		[System.ComponentModel.Description("Overloaded binary + operator")]
		public static Complex operator + (Complex arg1, Complex arg2) 
		{
			return new Complex(arg1.re + arg2.re, arg1.im + arg2.im);
		}

		/// <summary>
		/// Overloaded unary - operator
		/// </summary>
		/// <param name="arg1"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded unary - operator")]
		public static Complex operator - (Complex arg1) 
		{
            return new Complex(-arg1.re, -arg1.im);
		}

		/// <summary>
		/// Overloaded binary - operator
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary - operator")]
		public static Complex operator - (Complex arg1, Complex arg2) 
		{
			return new Complex(arg1.re - arg2.re, arg1.im - arg2.im);
		}
	
		/// <summary>
		/// Overloaded binary * operator
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary * operator")]
		public static Complex operator * (Complex arg1, Complex arg2) 
		{
			// Example: (1 + 2i) * (3 + 4i) = (3 - 8) + (4 + 6)i = (-5, 10).
			return new Complex(arg1.re * arg2.re - arg1.im * arg2.im, arg1.re * arg2.im + arg2.re * arg1.im);
		}

		/// <summary>
		/// Overloaded binary * operator (Complex, double)
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary * operator (Complex, double)")]
		public static Complex operator * (Complex arg1, double arg2) 
		{
			return new Complex(arg1.re * arg2, arg2 * arg1.im);
		}

		/// <summary>
		/// Overloaded binary * operator (double, Complex)
		/// </summary>
		/// <param name="arg2"></param>
		/// <param name="arg1"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary * operator (double, Complex)")]
		public static Complex operator * (double arg2, Complex arg1) 
		{
			return new Complex(arg1.re * arg2, arg2 * arg1.im);
		}

		/// <summary>
		/// Overloaded binary =! operator
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary =! operator")]
		public static bool operator != (Complex arg1, Complex arg2) 
		{
			bool answer = false;

			// Both sides are always evaluated. A NaN part never compares equal, so a value holding
			// NaN is unequal even to itself.
			if(!(arg1.im == arg2.im) | !(arg1.re == arg2.re))
			{
				answer = true;
			}

			return answer;
		}

		/// <summary>
		/// Overloaded binary == operator
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary == operator")]
		public static bool operator == (Complex arg1, Complex arg2) 
		{
			bool answer = false;
			
			if(arg1.im == arg2.im & arg1.re == arg2.re)
			{
				answer = true;
			}

			return answer;
		}

		public override bool Equals(object obj)
		{
			bool answer = false;
			
			if (obj is Complex)
			{
				if (((Complex) obj).im == this.im & ((Complex) obj).re == this.re ) 
				{
					answer = true;
				}
			}

			return answer;
		}

		/// <summary>
		/// Overloaded binary / operator (Complex, Complex)
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary / operator (Complex, Complex)")]
		public static Complex operator / (Complex arg1, Complex arg2) 
		{
			double N, D;
			double mag = (arg2.re * arg2.re + arg2.im * arg2.im);

			// A zero divisor gives (0, 0) here, not infinity or NaN.
			if (mag == 0.0)
			{
				return new Complex(0.0, 0.0);
			} 
			else
			{
				// These are the numerator parts of arg1 times the conjugate of arg2. Example: (1 +
				// 2i) / (3 + 4i) has mag 25, N 11 and D 2, giving (0.44, 0.08).
				N = arg1.re * arg2.re + arg1.im * arg2.im;
				D = arg1.im * arg2.re - arg1.re * arg2.im;

				return new Complex(N/mag, D/mag);
			}
		}

		/// <summary>
		/// Overloaded binary / operator (Complex, double)
		/// </summary>
		/// <param name="arg2"></param>
		/// <param name="arg1"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary / operator (Complex, double)")]
		public static Complex operator / (Complex arg2, double arg1) 
		{
			// There is no zero check here, so dividing by 0.0 gives Infinity or NaN parts under
			// IEEE rules.
			return new Complex(arg2.re / arg1, arg2.im / arg1);
		}

		/// <summary>
		/// Overloaded binary / operator (double, Complex)
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary / operator (double, Complex)")]
		public static Complex operator / (double arg1, Complex arg2) 
		{
			double N, D;
			double mag = (arg2.re * arg2.re + arg2.im * arg2.im);

			if (mag == 0.0)
			{
				return new Complex(0.0, 0.0);
			} 
			else
			{
				// This is arg1 times the conjugate of arg2, divided by mag. Example: 2 / (0 + 1i)
				// gives (0, -2).
				N = arg1 * arg2.re;
				D = 0 - arg1 * arg2.im;

				return new Complex(N/mag, D/mag);
			}
		}

		/// <summary>
		/// Absolute value of a complex number. Usage: c.Abs()
		/// </summary>
		/// <returns></returns>
		[System.ComponentModel.Description("Absolute value of a complex number. Usage: c.Abs()")]
		public double Abs()
		{
			return Math.Sqrt(this.re * this.re + this.im * this.im);
		}
		#endregion

		/// <summary>
		/// Overloaded binary ^ operator (Complex, double)
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Overloaded binary ^ operator (Complex, double)")]
		public static Complex operator ^ (Complex arg1, double arg2) 
		{
			// In C#, ^ binds more loosely than + and *, so a * b ^ 2 is (a * b) ^ 2. Bracket the
			// power.
			return arg1.Pow(arg2);
		}

		/// <summary>
		/// Argument of a complex number in degrees. Usage: c.Arg()
		/// </summary>
		/// <returns></returns>
		[System.ComponentModel.Description("Argument of a complex number in degrees. Usage: c.Arg()")]
		public double Arg()
		{
			double arg = 0;

			// The result lies in [0, 360). Atan alone gives only (-90, 90), so the checks below
			// shift it by quadrant. Examples: (-1, 1) gives 135, (-1, -1) gives 225, (1, -1) gives
			// 315, (0, 0) gives 0 and (-1, 0) gives 180. The re == 0 cases are left alone by the
			// later checks because those need re < 0 or re > 0.
			if (this.re != 0)
			{
				arg = (180/Math.PI) * Math.Atan(this.im / this.re);
			}
			if (this.re == 0 && this.im > 0)
			{
				arg = 90;
			}
			if (this.re == 0 && this.im < 0)
			{
				arg = 270;
			} 
			if (this.im < 0 && this.re < 0)
			{
				arg = arg + 180;
			}
			if (this.im >= 0 && this.re < 0)
			{
				arg = 180 + arg;
			}
			if (this.im < 0 && this.re > 0)
			{
				arg = 360 + arg;
			}

			return arg;
		}
		
		/// <summary>
		/// Argument of a complex number in degrees with previous knowledge. Usage: c.Arg(double)
		/// </summary>
		/// <returns></returns>
		[System.ComponentModel.Description("Argument of a complex number in degrees with previous knowledge. Usage: c.Arg(double)")]
		public double Arg(double arg)
		{
			// The hint arg picks the 90-degree band and the sign, and the result is not wrapped.
			// Example: a hint of 200 with an atan of 30 gives 2 * 90 + 30 = 210, and a hint of 400
			// gives 390. A hint of 0 has sign 0, so the result is always 0.
			double aarg = 0;
			int sign;
			double n;

			if (this.re != 0)
			{
				aarg = (180 / Math.PI) * Math.Atan(this.im / this.re);
			}

			sign = Math.Sign(arg);
			n = Math.Floor(Math.Abs(arg) / 90);

			aarg = 90 * n * sign + sign * Math.Abs(aarg); 

			return aarg;
		}

		/// <summary>
		/// Argument of a complex number in radians. Usage: c.Arg()
		/// </summary>
		/// <returns></returns>
		[System.ComponentModel.Description("Argument of a complex number in radians. Usage: c.Arg()")]
		public double ArgRadians()
		{
			double arg = 0;

			// Because this converts the degree form, the result lies in [0, 2π).
			arg = Math.PI * Arg() / 180;

			return arg;
		}

		/// <summary>
		/// Conjugate of a complex number. Usage: c.Conj(complex)
		/// </summary>
		/// <returns></returns>
		[System.ComponentModel.Description("Conjugate of a complex number. Usage: c.Conj(complex)")]
		public Complex Conj()
		{
			// The initializer overwrites the zeros passed to the constructor.
			return new Complex(0.0, 0.0){re = this.re, im = this.im * -1.0};
		}

		/// <summary>
		/// Power of a complex number. Usage: c.Pow(double)
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		[System.ComponentModel.Description("Power of a complex number. Usage: c.Pow(double)")]
		public Complex Pow(double p)
		{
			// This is the polar form, |z|^p at angle p * arg. Since arg is taken in [0, 360),
			// fractional powers follow that range. Example: (-1, 0) ^ 0.5 uses angle 90 and gives
			// (0, 1).
			return new Complex(0.0, 0.0){re = Math.Pow(this.Abs(), p) * Math.Cos(p * this.ArgRadians()), im = Math.Pow((this.Abs()), p) * Math.Sin(p * this.ArgRadians())};
		}

		/// <summary>
		/// Overridden ToString. Usage: c.toString()
		/// </summary>
		/// <returns></returns>
		[System.ComponentModel.Description("Overridden ToString. Usage: c.toString()")]
		public override string ToString()
		{
            // The rounding affects display only, so values that differ past 3 decimals print the
            // same.
            return string.Format("({0}, {1})", Math.Round(re, 3), Math.Round(im,3));
		}
	}
}
