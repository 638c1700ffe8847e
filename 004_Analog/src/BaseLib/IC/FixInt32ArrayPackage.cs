/*
 * Holds a fixed number of words as a FixInt32Array package and keeps three views in step: the
 * requested doubles, the fixed-point words, and the raw values byte buffer inherited from Package.
 * Setters push a double into the fixed-point array and then serialize it into values. ChipCallback
 * and SetBytes go the other way, loading received bytes into the fixed-point array and copying
 * them into values without touching the doubles.
 */
using System;

using Analog.Data;
using Analog.FixInt;
using Analog.BaseLib;

namespace Analog.BaseLib.IC
{
	public class FixInt32ArrayPackage : Package
	{
		private FixInt32Array _fixInts;
		public Double[] _doubleValues;

		public FixInt32ArrayPackage(object sender, object chip, string parameterName, int intWidth, int fracWidth, int numWord) : base(sender, chip, parameterName)
		{
			// Every word shares one FixIntSize, and values gets Count times BytesCount bytes; for
			// example, 4 words of 3 bytes give 12 bytes.
			_doubleValues = new Double[numWord];
			_fixInts = new FixInt32Array(new FixIntSize(true, intWidth, fracWidth), _doubleValues.Length);
			values = new byte[_fixInts.Count*_fixInts.Size.BytesCount];
		}
		public FixInt32ArrayPackage(object sender, object chip, uint address, int intWidth, int fracWidth,  int numWord) 
			: base(sender, chip, address)
		{
			_doubleValues = new Double[numWord];
			_fixInts = new FixInt32Array(new FixIntSize(true, intWidth, fracWidth), _doubleValues.Length);
			values = new byte[_fixInts.Count*_fixInts.Size.BytesCount];
		}
		
		#region object pack methods
		public override void ChipCallback(byte[] source, int offsetSource, int atIndex)
		{
			SetBytes(source, offsetSource, atIndex);
		}
		#endregion

		#region byte methods
		public void SetBytes(byte[] source, int offsetSource, int atIndex)
		{
			this._fixInts.SetBytes(source, offsetSource, atIndex);
			int size = _fixInts.Size.BytesCount;
			// atIndex counts words, so multiplying by the word size gives the byte offset; for
			// example, word 2 of 4-byte words starts at byte 8. Every byte from offsetSource to
			// the end of source is copied.
			atIndex *= size;
			for (int i=0; i<source.Length-offsetSource; i++)
				values[atIndex+i] = source[offsetSource+i];
		}
		
		public void GetBytes(ref byte[] destination, int offsetDestination, int atIndex)
		{
			this._fixInts.GetBytes(ref destination, offsetDestination, atIndex);
		}
		
		public void SetBytesFor1Word(byte[] source, int offsetSource, int atIndex)
		{
			this._fixInts.SetBytesFor1Word(source, offsetSource, atIndex);
			int size = _fixInts.Size.BytesCount;
			atIndex *= size;
			// Copies exactly one word's bytes, where SetBytes copies the whole rest of source.
			for (int i=0; i<size; i++)
				values[atIndex+i] = source[offsetSource+i];
		}
		
		public void GetBytesFor1Word(ref byte[] destination, int offsetDestination, int atIndex)
		{
			this._fixInts.GetBytesFor1Word(ref destination, offsetDestination, atIndex);
		}
		#endregion
		#region PROPERTY MAKERS

		public virtual double this[int index]
		{
			// The getter reads back the fixed-point value, which can differ from the stored
			// double, and the setter re-serializes only this word into values.
			get{return _fixInts.GetDataFloat(index);}
			set
			{
				_fixInts.SetDataFloat(value, index);
				_doubleValues[index] = value;
				_fixInts.GetBytes(ref values, index*_fixInts.Size.BytesCount , index);
			}
		}
		public Analog.FixInt.FixInt32Array FixIntArray
		{
			get {return this._fixInts;}
		}
		public double Max
		{
			get {return _fixInts.Size.Max;}
		}
		public double Min
		{
			get{return _fixInts.Size.Min;}
		}
		public double[] TruncatedValues
		{
			get
			{   
				double [] vals = new double[_doubleValues.Length];
				this._fixInts.GetDataFloat(ref vals);
				return vals;
			}
		}
		public double[] DoubleValues
		{
			// The getter hands out the internal array, so edits to it reach neither the
			// fixed-point words nor values. The setter keeps the passed array itself and rewrites
			// the byte buffer from word 0.
			get {return this._doubleValues;}
			set
			{
				_fixInts.SetDataFloat(value);
				_doubleValues = value;
				_fixInts.GetBytes(ref values,0,0);
			}
		}
		
		#endregion
	}
	
}
