/*
 * Wraps one fixed-point value as a Package and keeps the requested double, the FixInt32 and the
 * inherited values byte buffer consistent. DoubleValue and the Values setter push data into both
 * the FixInt32 and the buffer. ChipCallback loads received bytes into the FixInt32 only, so the
 * three views can drift apart after a read.
 */
namespace Analog.BaseLib.IC
{
	using Analog.Data;
	using Analog.FixInt;
	using Analog.BaseLib;
	
	/// <summary>
	/// FixInt32Package with not fixed Size
	/// </summary>
	public class FixInt32Package : Package
	{
		private FixInt32 _fixInt;
		public double _doubleValue;

		public FixInt32Package(object sender, object chip, string parameterName, int intWidth, int fracWidth)
			: base(sender, chip, parameterName)
		{
			this._doubleValue = 0;
			// _fixInt must exist before values can be sized from it, and the value starts at 0.
			this._fixInt = new FixInt32(intWidth, fracWidth, _doubleValue);
			values = new byte[_fixInt.Size.BytesCount];
		}

		public FixInt32Package(object sender, object chip, string parameterName, int intWidth, int fracWidth, int rep, string fname)
			: base(sender, chip, parameterName)
		{
			this._doubleValue = 0;
			this._fixInt = new FixInt32(intWidth, fracWidth, _doubleValue);
			values = new byte[_fixInt.Size.BytesCount];
			repnumber = rep;
			FriendlyName = fname;
		}

		public FixInt32Package(object sender, object chip, uint address, int intWidth, int fracWidth)
			: base(sender, chip, address)
		{
			this._doubleValue = 0;
			this._fixInt = new FixInt32(intWidth, fracWidth, _doubleValue);
			values = new byte[_fixInt.Size.BytesCount];
		}

		public FixInt32Package(object sender, object chip, string parameterName, int intWidth, int fracWidth, int mode, double doubleval)
			: base(sender, chip, parameterName)
		{
			this.mode= mode;
			this._doubleValue = 0;
			this._fixInt = new FixInt32(intWidth, fracWidth, _doubleValue);
			values = new byte[_fixInt.Size.BytesCount];
			// This is set last so the setter finds _fixInt and values already built, and it fills
			// the buffer with the initial value.
			this.DoubleValue= doubleval;
		}

		public override void ChipCallback(byte[] source, int offsetSource, int atIndex)
		{
			// atIndex is ignored, and values and _doubleValue stay unchanged, so after a chip read
			// TruncatedValue reflects the chip while DoubleValue keeps the last value set.
			_fixInt.SetBytes(source, offsetSource);
		}

		#region PROPERTY MAKERS

		public Analog.FixInt.FixInt32 FixInt
		{
			get { return this._fixInt; }
		}
		public double Max
		{
			get { return _fixInt.Size.Max; }
		}
		public double Min
		{
			get { return _fixInt.Size.Min; }
		}

		public double TruncatedValue
		{
			get { return _fixInt.DataFloat; }
		}

		public double DoubleValue
		{
			get { return this._doubleValue; }
			set
			{
				// The FixInt32 takes the value first so the bytes written into values are its
				// fixed-point encoding, while _doubleValue keeps the unrounded input.
				_fixInt.DataFloat = value;
				this._doubleValue = value;
				_fixInt.GetBytes(ref values, 0);
			}
		}
		#endregion
		/// <summary>
		/// internal working values.
		/// </summary>
		/// <remarks>if you change this value also change DoubleValue and _fix _double. If Sign extended you need GetValuesNoSignExtended().</remarks>
		public byte[] Values
		{
			set
			{
				// Replaces the buffer reference instead of copying into it, then parses the
				// FixInt32 from byte 0.
				values = value;
				_fixInt.SetBytes(value, 0);
			}
			get { return values; }
		}

		/// <summary>
		/// sign extended is used to correctly present negative number in byte shorter variable.
		/// </summary>
		/// <returns></returns>
		public byte[] GetValuesNoSignExtended()
		{
			// Returns a new buffer on each call, so callers cannot alter values through it.
			byte[] vals = new byte[_fixInt.Size.BytesCount];
			_fixInt.GetBytesNoSignExtend(ref vals, 0);
			return vals;
		}
	}
}
