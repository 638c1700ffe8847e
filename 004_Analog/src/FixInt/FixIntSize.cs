using System;

namespace Analog.FixInt
{
	/// <summary>
	/// The FixIntSize represent the size of the other fixed int support class
	/// </summary>
	public struct FixIntSize : IComparable, IFormattable
	{
		// Empty Size
		public static readonly FixIntSize Empty = new FixIntSize( false, -2, -1 );
		/// <summary>
		/// Fix2s20 has _max = 2, LSBit = 2^-20 and ceil(22 / 8) = 3 bytes. Its range is -2 to 2 -
		/// 2^-20.
		/// </summary>
		public static readonly FixIntSize Fix2s20 = new FixIntSize( true,  2, 20 );
		public static readonly FixIntSize Fix5s23 = new FixIntSize( true,  5, 23 );
		public static  FixIntSize CurrentSize;

		// Store in memory the value to reduce calculations
		private double _max;
		private double _lsbit;
		private int _bytesCount;
		private int _intWidth;
		private int _fracWidth;
		private bool _isSigned;
	
		/// <summary>
		/// Constructor for the FixIntSize, this constructor
		/// instantiate a new signed FixIntSize with the provided
		/// parameters
		/// </summary>
		/// <param name="intWidth"></param>
		/// <param name="fracWidth"></param>
		public FixIntSize(int intWidth, int fracWidth) 
		{
			// Inteface Properties
			_isSigned = true;
			// The sign bit counts inside intWidth, so _max = 2^(intWidth - 1). BytesCount rounds
			// the total bit count up, so 5 + 23 = 28 bits gives 4 bytes. Unlike the setters, the
			// constructors check no widths.
			_intWidth = intWidth;
			_fracWidth = fracWidth;

			// Calculated Properties
			_max = Math.Pow( 2, (_intWidth-1));
			_lsbit = Math.Pow(2, -_fracWidth);
			_bytesCount = (int)Math.Ceiling((_fracWidth+_intWidth)/8.0);

		}

		/// <summary>
		/// Constructor for the FixIntSize, this constructor
		/// instantiate a new FixIntSize with the provided
		/// parameters
		/// </summary>
		/// <param name="isSigned"></param>
		/// <param name="intWidth"></param>
		/// <param name="fracWidth"></param>
		/// <returns></returns>
		public FixIntSize(bool isSigned, int intWidth, int fracWidth ) 
		{
			// Inteface Properties
			_isSigned = isSigned;
			_intWidth = intWidth;
			_fracWidth = fracWidth;
			// Calculated Properties
			_max = Math.Pow( 2,(_intWidth-1));
			_lsbit = Math.Pow(2, -_fracWidth);
			_bytesCount = (int)Math.Ceiling((_fracWidth+_intWidth)/8.0); // Ceiling math function

		}

		/// <summary>
		/// Gives the Maximum (Floating Point) value that can be represent
		/// with this FixIntSize
		/// </summary>
		public double Max 
		{
			get 
			{
				if (_isSigned) 
				{
					return _max - _lsbit;
				} 
				else 
				{
					// Unsigned uses the sign bit for magnitude, so u4^8 gives 16 - 1/256 =
					// 15.99609375. Negative widths such as those of Empty make this negative,
					// hence the clamp to 0.
					double val = _max * 2 - _lsbit;
					return val>=0?val:0;
				}
			}
		}
			
		/// <summary>
		/// Gives the Minimmum (Floating Point) value that can be represent
		/// with this FixIntSize
		/// </summary>
		/// <returns></returns>
		public double Min 
		{
			get 
			{
				if (_isSigned) 
				{
					return -_max;
				} 
				else 
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Get the value of the Fix Int LSBit.
		/// </summary>
		public double LSBit 
		{
			get { return _lsbit; }
		}

		/// <summary>
		/// Get the value of the minimum bytes needed
		/// to save a Fix Number with this FixIntSize
		/// </summary>
		public int BytesCount 
		{
			get { return _bytesCount; }
		}

		/// <summary>
		/// This property will resize the integer part to the
		/// desired value thus changin max and min accordingly.
		/// </summary>
		public int Integer 
		{
			get 
			{
				return _intWidth;
			}
			set 
			{
				// A signed size needs at least the sign bit. Changing the integer width keeps
				// LSBit; only _max and BytesCount follow.
				if (_isSigned && value < 1) 
				{
					throw new System.ArithmeticException("Integer width is minimum 1 when signed");
				}
				_intWidth = value;
				_max = Math.Pow( 2,(_intWidth-1));
				_bytesCount = (int)Math.Ceiling((_fracWidth+_intWidth)/8.0);
			}
		}

		/// <summary>
		/// This property will resize the fraction part to the
		/// desired value thus changing LSBit value.
		/// </summary>
		public int Fraction 
		{
			get 
			{
				return _fracWidth;
			}
			set 
			{
				// No range check is made here. A negative width gives an LSBit above 1.
				_fracWidth = value;
				_lsbit = Math.Pow(2, -_fracWidth);
				_bytesCount = (int)Math.Ceiling((_fracWidth+_intWidth)/8.0); // Ceiling math function
			}
		}

		/// <summary>
		/// This property allows to resign the number
		/// you current Sign using this will set the sign 
		/// of you number to the desired value
		/// (Example: you want an unsigned FixIntSize)
		/// </summary>
		public bool IsSigned 
		{
			get 
			{
				return _isSigned;
			}
			set 
			{
				if (value && _intWidth < 1 ) 
				{
					throw new System.ArithmeticException("Integer width is minimum 1 when signed");
				}
				_isSigned = value;
			}
		}
	
		/// <summary>
		/// This is a fct helper property
		/// return the number of bits used in the
		/// representation of the FixIntSize. It is
		/// use to determine if a number can fit a size or not
		/// </summary>
		public int UsedBitsCount 
		{
			get { return _intWidth + _fracWidth; }
		}
		#region Equals
		/// <summary>
		/// Check if two FixIntSize are equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// obj must be a boxed FixIntSize. Null or any other type makes the unboxing cast
			// throw.
			FixIntSize size = (FixIntSize)obj;
			return size.IsSigned == this.IsSigned && size.Integer == this.Integer && size.Fraction == this.Fraction; 
		}

		public static bool operator ==(FixIntSize op1, FixIntSize op2)
		{
			return op1.Equals(op2);
		}

		public static bool operator !=(FixIntSize op1, FixIntSize op2)
		{
			return !op1.Equals(op2);
		}
		#endregion
		public override int GetHashCode()
		{
			// Built from ToString, which holds the sign and both widths, so equal sizes hash
			// alike.
			return this.ToString().GetHashCode();
		}

		#region ToString
		public int CompareTo(object obj)
		{
			FixIntSize fi = (FixIntSize)obj;
			//result  5s8 could not be smaller than 8s16 but int 5s8 smaller than 5s23?
			// is 8.8 smaller than 5.11 8-5<8-11
			int result =  this.Integer - fi.Integer;
			if (result != 0) return result;
			else return (this.Fraction - fi.Fraction);
		}

		/// <summary>
		/// Change to a string representing this FixIntSize
		/// Format is u4^8 unsigned 4 int/ 8 frac
		/// to s4^8
		/// </summary>
		/// <param name="format"></param>
		/// <param name="formatProvider"></param>
		/// <returns></returns>
		public string ToString(string format, IFormatProvider formatProvider) 
		{
			return (this._isSigned?"s":"u") + this.Integer.ToString() + "^" + this.Fraction.ToString();
		}
		/// <summary>
		/// Return FixIntSize into the "u4^8" format corresponding to
		/// an unsigned (u) with 4 Integer bits (4) and 8 fraction bits (8^8)
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return (this._isSigned?"s":"u") + this.Integer.ToString() + "^" + this.Fraction.ToString();
		}

		/// <summary>
		/// This function is a minimal parsing of a FixIntSize from a string
		/// return the Bit Position (sX.Y) pattern if it exist
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public static FixIntSize Parse(string source) 
		{
			string fixIntPosition = source.Trim();

			int pos = 0;
			// Only the first six characters after trimming are searched, so "s12^345" reads as
			// s12^34. When nothing matches, Empty is returned rather than an exception.
			return FixIntSize.ConvertFromString( fixIntPosition, ref pos, 6 );
		}

		/// <summary>
		/// This function is more flexible than the FixIntSize.Parse because
		/// it will return the Bits position at the specified position
		/// position will also return the next position where the string has allready been parsed.
		/// The parsing's not validated
		/// </summary>
		/// <param name="source"></param>
		/// <param name="sourceOffset"></param>
		/// <param name="numChar"></param>
		/// <returns></returns>
		public static FixIntSize ConvertFromString(string source, ref int sourceOffset, int numChar)
		{
			bool signed = true;
			if (numChar > source.Length - sourceOffset) 
			{
				numChar = source.Length - sourceOffset;
			}
			// Read
			int sPos =               source.IndexOf('s', sourceOffset, numChar);
			if ( sPos < 0 ) 
			{
				signed = false;
				sPos =               source.IndexOf('u', sourceOffset, numChar);
			}
			if (sPos >= 0) 
			{
				sPos++;
				int posHat = source.IndexOf( '^', sPos, sourceOffset + numChar - sPos); 
				// At most two characters may sit between the letter and '^'.
				if (posHat >= 0 && posHat - sPos < 3) 
				{
					int posEnd = posHat + 1;
					while (posEnd < sourceOffset + numChar && Char.IsDigit(source[posEnd])) 
					{
						posEnd++;
					}

					posEnd--;
					try 
					{
						// With no digits after '^', the code falls through to Empty. sourceOffset
						// moves only on success, to just past the last digit: "u4^8 x" read from 0
						// returns u4^8 and leaves the offset at 4.
						if (posEnd != posHat) 
						{
							sourceOffset = posEnd+1; // Place curor after this end
							return new FixIntSize( signed,
								Int32.Parse(source.Substring(sPos, posHat - sPos)), 
								Int32.Parse(source.Substring(posHat+1, posEnd - posHat)));
						}
					} 
					catch 
					{
						// Parse failures, such as a letter before '^', surface as FormatException.
						throw new FormatException("Must be ux^yy or sx^yy entry");
					}

				}
			}
			return FixIntSize.Empty;
			
		}
		#endregion
	}
}
