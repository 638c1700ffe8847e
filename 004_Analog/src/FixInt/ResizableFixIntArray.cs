using System;
using System.Collections;
using System.Windows.Forms;
namespace Analog.FixInt
{
	public class FixInt32Array : ICloneable, IList
	{		
		private int[] _integer;
		private int[] _fraction;
		private FixInt32 _current;
		private FixIntSize _size;
		private int _count;

		/// <summary>
		/// The Minimum Size constructor
		/// </summary>
		/// <param name="size"></param>
		public FixInt32Array(FixIntSize size) 
		{
			// No element arrays are allocated here. Clone relies on this and assigns its own
			// copies right after.
			_count = 0;
			_size = size;
			_current = new FixInt32(_size, 0, 0);
		}

		/// <summary>
		/// The Known number of items constructor
		/// </summary>
		/// <param name="size"></param>
		/// <param name="count"></param>
		public FixInt32Array(FixIntSize size, int count) 
		{
			_size = size;
			_count = count;
			_integer = new int[_count];
			_fraction = new int[_count];
			_current = new FixInt32(_size, 0, 0);

		}

		/// <summary>
		/// <para>The Init from values constructor</para>
		/// <para>This constructor calculates the maximum width to represent the number required</para>
		/// </summary>
		/// <param name="size"></param>
		/// <param name="initFloats"></param>
		public FixInt32Array(FixIntSize size, double[] initFloats) 
		{
			_size = size;
			_count = initFloats.Length;
			_integer = new int[_count];
			_fraction = new int[_count];
			_current = new FixInt32(_size, 0, 0);
			SetDataFloat( initFloats );
		}
		
		/// <summary>
		/// Used to resize all the numbers in the array
		/// This function is slow but efficient 
		/// the resize is done at Maximum width representation for Int32
		/// or you have to redo the function
		/// </summary>
		/// <param name="array"></param>
		/// <param name="inWidth"></param>
		/// <param name="fracWidth"></param>
		public static void Resize( FixInt32Array array,  int inWidth, int fracWidth )
		{
			// Each element is rebuilt through a double. The old parts are loaded into _current
			// with the old widths, and aNumber re-encodes that value with the new widths.
			FixInt32 aNumber = new FixInt32(inWidth, fracWidth, 0.0);
			if (array._size.BytesCount <= maxByte) 
			{
				// Save incase of operation problem
				int[]  oldInt = (int[])array._integer.Clone();
				int[] oldFrac = (int[])array._fraction.Clone();
				// The new widths go into _size only after this loop finishes. _size is a struct
				// field, so those setters change this array's own copy.
				for (int i = 0; i < array._integer.Length; i++) 
				{
					try 
					{
						array._current.SetIntFrac( array._integer[i], array._fraction[i] );
						array._current.SetIntFrac( array._integer[i], array._fraction[i] );
						aNumber.DataFloat = array._current.DataFloat;

						array._integer[i] = aNumber.Integer;
						array._fraction[i] = aNumber.Fraction;
					} 
					catch(Exception err) 
					{
						// Put back the untouched copies, so a failure part way through leaves
						// every element and _size as they were.
						array._integer = oldInt;
						array._fraction = oldFrac;
						throw err;
					}

				}

				// Update for current usage
				FixInt32.Resize( ref array._current, inWidth, fracWidth );

				// Update Size Property after Operation success
				array._size.Integer  = inWidth;
				array._size.Fraction = fracWidth;
				return;
			} 
			else 
			{
				throw new FixSizeInvalidException("Int32 take only " + maxByte.ToString() + " bytes" + array._size.BytesCount.ToString());

			}
		}
		//-------------------------------------
		// Raw Number Access
		//-------------------------------------

		// Floating Point Raw Number Access functions

		/// <summary>
		/// Copy from the beginning of the Float array until the end of the array or the end of the FIxInt32Array
		/// </summary>
		/// <param name="source"></param>
		public void SetDataFloat( double[] source ) 
		{
			SetDataFloat( source, 0, 0 );
		}

		/// <summary>
		/// Copy from offsetSource of the Float array until the end of the array or the end of the FIxInt32Array
		/// </summary>
		/// <param name="source"></param>
		/// <param name="offsetSource"></param>
		/// <param name="atIndex"></param>
		public void SetDataFloat( double[] source, int offsetSource, int atIndex ) 
		{
			int finalSourceIndex = ClipIndexRange( source, offsetSource, atIndex );

			for (int i = offsetSource; i < finalSourceIndex; i++) 
			{
				double val = source[i];
				// Every value that will be copied is range checked before any is stored, so one
				// out-of-range value leaves the whole array unchanged.
				if (val < _size.Min | val > _size.Max) 
				{
					throw new FixIntOverflowException(_size, val);
				}
			}
			while (offsetSource < finalSourceIndex) 
			{
				SetDataFloat( source[offsetSource++], atIndex++ ); // increment both array index
			}
		}

		// Raw number access
		/// <summary>
		/// Copy from the beginning of the Float array until the end of the array or the end of the FIxInt32Array
		/// </summary>
		/// <param name="destination"></param>
		public void GetDataFloat( ref double[] destination ) 
		{
			GetDataFloat( ref destination, 0, 0 );
		}

		/// <summary>
		/// Copy into the destination from offsetDestination until the end of the array or the end of the FIxInt32Array
		/// </summary>
		/// <param name="destination"></param>
		/// <param name="offsetDestination"></param>
		/// <param name="atIndex"></param>
		public void GetDataFloat( ref double[] destination, int offsetDestination, int atIndex ) 
		{
			int finalSourceIndex = ClipIndexRange( destination, offsetDestination, atIndex );

			while (offsetDestination < finalSourceIndex) 
			{
				destination[offsetDestination++]  = GetDataFloat( atIndex++ );
			}
		}
		
		/// <summary>
		/// Set the Float number in the array de the represented by atIndex
		/// </summary>
		/// <param name="val"></param>
		/// <param name="atIndex"></param>
		public void SetDataFloat( double val, int atIndex ) 
		{
			CheckIndexRange( atIndex );
			_current.DataFloat = val;

			_integer[atIndex]  = _current.Integer;
			_fraction[atIndex] = _current.Fraction;
		}
		/// <summary>
		/// Return the Float number represented at atIndex
		/// </summary>
		/// <param name="atIndex"></param>
		/// <returns></returns>
		public double GetDataFloat( int atIndex ) 
		{
			CheckIndexRange( atIndex );
			// The value is the integer part plus the fraction count times LSBit. With 8 fraction
			// bits, integer 3 and fraction 64 give 3 + 64 / 256 = 3.25.
			return _integer[atIndex] + _fraction[atIndex] * _size.LSBit;
		}
		
		// integer data access functions

		/// <summary>
		/// Copy all possible element of the integer into the FixInt32Array
		/// </summary>
		/// <param name="source"></param>
		public void SetDataInt( int[] source ) 
		{
			SetDataInt( source, 0, 0 );
		}

		/// <summary>
		/// Copy the integer int the from offsetSource to the destination array
		/// </summary>
		/// <param name="source"></param>
		/// <param name="offsetSource"></param>
		/// <param name="atIndex"></param>
		public void SetDataInt( int[] source, int offsetSource, int atIndex ) 
		{
			int finalSourceIndex = ClipIndexRange( source, offsetSource, atIndex );

			// Save array in case operation fails
			int[] oldInt = (int[])_integer.Clone();
			int[] oldFrac = (int[])_fraction.Clone();

			// If any element fails, the copies taken above replace the arrays, undoing the
			// elements already written.
			while (offsetSource < finalSourceIndex) 
			{
				try 
				{
					_current.DataInt = source[offsetSource++];
					_integer[atIndex] = _current.Integer;
					_fraction[atIndex++] = _current.Fraction;
				} 
				catch(Exception err) 
				{
					_integer  = oldInt;
					_fraction = oldFrac;
					throw err;
				}
			}
			oldInt = null;
			oldFrac = null;

		}

		/// <summary>
		/// Get the Int representation of the FixInt32Array
		/// </summary>
		/// <param name="destination"></param>
		public void GetDataInt( ref int[] destination ) 
		{
			GetDataInt( ref destination, 0, 0 );
		}

		/// <summary>
		/// Get the FixInt32Array representation in Integer 
		/// </summary>
		/// <param name="destination"></param>
		/// <param name="offsetDestination"></param>
		/// <param name="atIndex"></param>
		public void GetDataInt( ref int[] destination, int offsetDestination, int atIndex ) 
		{
			int finalSourceIndex = ClipIndexRange( destination, offsetDestination, atIndex );

			while (offsetDestination < finalSourceIndex) 
			{	
				destination[offsetDestination++] = GetDataInt( atIndex++ );
			}
		}

		/// <summary>
		/// Set the data at atIndex of _array to integer val
		/// </summary>
		/// <param name="val"></param>
		/// <param name="atIndex"></param>
		public void SetDataInt( int val, int atIndex ) 
		{
			CheckIndexRange( atIndex );
			
			_current.DataInt = val;
			
			_integer[atIndex] = _current.Integer;
			_fraction[atIndex] = _current.Fraction;
		}

		/// <summary>
		/// Returns the data at atIndex in the Int32FixIntArray to the integer representation
		/// </summary>
		/// <param name="atIndex"></param>
		/// <returns></returns>
		public int GetDataInt( int atIndex ) 
		{
			CheckIndexRange( atIndex );
			// Rebuilds the raw word. With 8 fraction bits, integer 3 and fraction 64 give (3 << 8)
			// + 64 = 832, which is 3.25 * 256. The shift count uses only its low five bits, so
			// this holds for fraction widths below 32.
			return (_integer[atIndex] << _size.Fraction) + _fraction[atIndex];
		}

		// byte access
		public void SetBytes( byte[] source ) 
		{
			SetBytes( source, 0, 0 );
		}
			
		public void SetBytes( byte[] source, int offsetSource, int atIndex ) 
		{
			// ClipIndexRange is apply at _current.SetBytes
			int numBytes = _size.BytesCount;

			// Save array in case operation fails
			int[] oldInt = (int[])_integer.Clone();
			int[] oldFrac = (int[])_fraction.Clone();

			// Fills from atIndex to the end of the array, taking BytesCount bytes per element from
			// consecutive positions. For s2^20 that is ceil(22 / 8) = 3 bytes, so element atIndex
			// + k reads from offsetSource + 3k. An atIndex at or past Count copies nothing.
			for (int i = atIndex; i < _integer.Length; i++) 
			{
				try 
				{
					_current.SetBytes( source, offsetSource );

					_integer[i] = _current.Integer;
					_fraction[i] = _current.Fraction;

					offsetSource += numBytes;
				} 
				catch(Exception err) 
				{
					_integer  = oldInt;
					_fraction = oldFrac;
					throw err;
				}
			}
			oldInt = null;
			oldFrac = null;
		}
		public void GetBytes( ref byte[] destination ) 
		{
			GetBytes( ref destination, 0, 0 );
		}
		
		public void GetBytes( ref byte[] destination, int offsetDestination, int atIndex ) 
		{
			// ClipIndexRange is applied at _current.GetBytes
			int numBytes = _size.BytesCount;

			// Reading never changes the element arrays, so no rollback copies are kept. Each
			// element writes BytesCount bytes, and the destination offset advances by the same
			// amount.
			for (int i = atIndex; i < _integer.Length; i++) 
			{		
				_current.SetIntFrac( _integer[i], _fraction[i] );
				_current.GetBytes( ref destination, offsetDestination );

				offsetDestination += numBytes;
			}
		}

		public void SetBytesFor1Word( byte[] source, int offsetSource, int atIndex ) 
		{
			// Unlike SetBytes, this converts exactly one element and checks atIndex itself.
			CheckIndexRange( atIndex );

			_current.SetBytes( source, offsetSource );
			
			_integer[atIndex] = _current.Integer;
			_fraction[atIndex] = _current.Fraction;
		}
		public void GetBytesFor1Word( ref byte[] destination, int offsetDestination, int atIndex ) 
		{
			CheckIndexRange( atIndex );

			_current.SetIntFrac( _integer[atIndex], _fraction[atIndex] );
			_current.GetBytes( ref destination, offsetDestination );

		}
		/******************************************************
		 * 
		 * ClipIndexRange Function family
		 * Useful to make boundary check complex function
		 *  that are needed like copying from Array to Array
		 *  The Exception works only the one call to ClipIndexRange is done
		 *   because it use index from inpute instead of calculatd index
		 *  This is done not to complexify index calculation
		 * 
		 * ****************************************************/

		/// <summary>
		/// Used when one index is used to make sure index are in range of the Int32Array
		/// </summary>
		/// <param name="atIndex"></param>
		protected virtual void CheckIndexRange( int atIndex ) 
		{
			if (atIndex < 0 | atIndex >= this.Count) 
			{
				throw new ArgumentOutOfRangeException(null, "FixInt32Array index : 0 " + (atIndex < 0?"!< ":"< ") + atIndex.ToString() + (atIndex < 0?" < ":" !< ") + this.Count.ToString());
			}
		}

		/// <summary>
		/// Outil function to return an index that is amongts the upper bound of the array or of the FixInt32Array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="offsetArray"></param>
		/// <param name="atIndex"></param>
		/// <returns></returns>
		protected virtual int ClipIndexRange( Array array, int offsetArray, int atIndex ) 
		{
			if (array == null) 
			{
				throw new ArgumentNullException("Reference to array in GetData is null");
			}
			// End of the usable span in array, counted from offsetArray. Example: length 10,
			// offset 2, atIndex 5, Count 6 gives 8, clipped to 6 - 5 = 1, and 2 + 1 = 3 is
			// returned, so exactly one element is copied.
			int finalSourceIndex = array.Length - offsetArray;
			// atIndex must name an existing element, except that atIndex 0 on an empty FixInt32Array
			// passes and copies nothing. An offset equal to the array length passes and copies nothing.
			if (finalSourceIndex < 0 | offsetArray < 0 | atIndex < 0 | (atIndex >= this.Count & atIndex > 0)) 
			{
				throw new ArgumentOutOfRangeException(null, "FixInt32Array offset : " + offsetArray.ToString() + "\nor atIndex : " +atIndex.ToString() + "\nor destination/source Length : " + array.Length.ToString() + " out of range 0 to " +  this.Count.ToString());
			}
			if (finalSourceIndex + atIndex > this.Count) 
			{
				finalSourceIndex = this.Count - atIndex; // Clip and not res index out of range
			}

			return  finalSourceIndex + offsetArray;
		}

		// Useful function to retrieve an array of the Int32 represent
		public static explicit operator double[](FixInt32Array fixInt) 
		{
			double[] result = new double[fixInt.Count];
			fixInt.GetDataFloat(ref result, 0, 0);
			return result;
		}

		public static explicit operator int[](FixInt32Array fixInt) 
		{
			int[] result = new int[fixInt.Count];
			fixInt.GetDataInt(ref result, 0, 0);
			return result;
		}

		/// <summary>
		/// An Int32 holds four bytes. Resize compares the array's size against this.
		/// </summary>
		public static readonly int maxByte = 4;
		public static readonly FixInt32 Empty = new FixInt32(FixIntSize.Empty, 0, 0);

		/// <summary>
		/// This property is a bit different from the orginal Int32 size
		/// It will "correct" the array if a new bit width is assigned
		/// </summary>
		public FixIntSize Size
		{
			get { return _size; }
			set 
			{
				// Only signed, non-Empty sizes are accepted. All elements are then re-encoded
				// through Resize.
				if (FixIntSize.Empty != value) 
				{
					if (value.IsSigned) 
					{
						FixInt32Array.Resize(this, value.Integer, value.Fraction );
					} 
					else 
					{
						throw new FixSizeSignMismatchException(this.ToString());
					}
				}
				else 
				{
					throw new FixSizeInvalidException("Size Empty");
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Enumeration goes through the indexer, so each item is the array's _current loaded
			// with that element.
			return new FixIntEnumerator( this );
		}

		public void CopyTo(Array array, int index)
		{
			if (array == null) 
			{
				throw new ArgumentNullException("CopyTo in FixInt32Array impossible");
			}
			if (index < 0) 
			{
				throw new System.ArgumentOutOfRangeException();
			}

			// The destination type picks the form: int[] receives raw words as GetDataInt returns
			// them, and double[] receives values. Copying starts at index in the destination and
			// stops at whichever array ends first.
			if (array is int[]) 
			{
				int[] outputArray = (int[])array;
				this.GetDataInt( ref outputArray, index, 0);
			} 
			else if (array is double[]) 
			{
				double[] outputArray = (double[])array;
				this.GetDataFloat( ref outputArray, index, 0);
			} 
			else 
			{
				throw new ArrayTypeMismatchException("Array is not Int32[] nor doubble[]");
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return _integer.IsSynchronized;
			}
		}
		
		/// <summary>
		/// Count comes from the element array, not from _count.
		/// </summary>
		public int Count { get { return _integer.Length; } }

		public object SyncRoot
		{
			get
			{
				return _integer.SyncRoot;
			}
		}
		
		/// <summary>
		/// Return a clone of the FixInt32Array
		/// </summary>
		/// <returns></returns>
		public object Clone() 
		{
			// Size is a struct, so the clone gets its own copy of the widths. The element arrays
			// are cloned too, so changes to one array do not reach the other.
			FixInt32Array clone = new FixInt32Array( this.Size );
			clone._integer = (int[])_integer.Clone();
			clone._fraction = (int[])_fraction.Clone();
			clone._count = _integer.Length;

			return clone;
		}

		public void RemoveAt(int index)
		{
			throw new NotSupportedException("Like Array only support fix size function");
		}

		public void Insert(int index, object value)
		{
			throw new NotSupportedException("Like Array only support fix size function");
		}

		public void Remove(object value)
		{
			throw new NotSupportedException("Like Array only support fix size function");
		}

		public bool Contains(object value)
		{
			throw new NotSupportedException("Like Array only support fix size function");
		}

		/// <summary>
		/// Clear FixInt32Array to empty state
		/// </summary>
		public void Clear()
		{
			_integer = new int[0];
			_fraction = new int[0];
			_count = 0;
		}
		#region Not implemented IList methods
		public int IndexOf(object value)
		{
			throw new NotSupportedException("FIxInt32Array are like Array only support fix size function");
		}

		public int Add(object value)
		{
			throw new NotSupportedException("FIxInt32Array are like Array only support fix size function");

		}
		#endregion

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return true;
			}
		}

		public object this [ int index ]  // Indexer declaration
		{
			get
			{
				_current.SetIntFrac(_integer[index], _fraction[index]);
				return _current;
			}
			set
			{
				// value must be a FixInt32, or the cast throws. Its value is re-encoded in this
				// array's widths through _current before being stored.
				_current.DataFloat = ((FixInt32)value).DataFloat;
				_integer[index]  = _current.Integer;
				_fraction[index] = _current.Fraction;
			}
		}
	}

	public class FixIntEnumerator : IEnumerator
	{
		// Enumerators are positioned before the first element
		// until the first MoveNext() call.
		private IList fixIntArray;
		private int location;
		
		public FixIntEnumerator( IList aFixIntArray ) 
		{
			this.fixIntArray = aFixIntArray;
			// -1 means before the first element. Current returns null there and past the end,
			// rather than throwing.
			location = -1; // Start Position
		}

		public bool MoveNext()
		{
			// Count is read on every call, so the end is the array's length at that moment.
			if (location+1 < fixIntArray.Count) 
			{		
				location++;
				return true;
			}
			return false;
		}


		// Should return the element in the collection at the beginning
		// of the new for each loop
		public object Current
		{
			get
			{
				if (location > -1 & location < fixIntArray.Count) 
				{		
					return fixIntArray[location];
				}
				return null;
			}

		}


		// Should return the enumerator to the begining state
		public void Reset()
		{
			location = -1;  // return to before first elemet
		}
	}
}
