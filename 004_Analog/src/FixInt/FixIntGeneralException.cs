/*
 * Defines fixed-point error types rooted at FixIntException. Because it derives from
 * ArithmeticException, handlers for that type also catch these. The size and overflow variants
 * build their message from a FixIntSize and the offending value, showing the allowed range around
 * it. Every type also offers a constructor that carries an inner exception.
 */
namespace Analog.FixInt
{
	using System;
	
	/// <summary>
	/// Class that extends the general System Arithmetic Exception.
	/// </summary>
	public class FixIntException : ArithmeticException
	{
		public FixIntException()
		{
		}

		public FixIntException(string message) : base(message)
		{
		}

		public FixIntException(string message, Exception InnerException) : base(message, InnerException)
		{
		}
	}
	/// <summary>
	/// FixIntSize is Invalid Exception.
	/// </summary>
	public class FixSizeInvalidException : FixIntException
	{
		public FixSizeInvalidException()
		{
		}

		/// <summary>
		/// Prefixes the caller's text with a newline and a fixed label.
		/// </summary>
		public FixSizeInvalidException(string message)
			: base("\nFix int size Invalid : " + message)
		{
		}

		public FixSizeInvalidException(string message, Exception InnerException)
			: base("\nFix int size Invalid : " + message, InnerException)
		{
		}
	}
	/// <summary>
	/// FixIntSize overflowed
	/// </summary>
	public class FixSizeOverflowException : FixIntException
	{
		/// <summary>
		/// The message lists Min, val and Max joined by =&lt;, with !=&lt; marking whichever bound
		/// is broken; for example, Min -1, Max 1 and val 2 give -1=&lt;2!=&lt;1.
		/// </summary>
		public FixSizeOverflowException(FixIntSize size, double val)
			: base("\nFix size " + size.ToString() + "uncompatible with data value : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString())
		{ }
		public FixSizeOverflowException(FixIntSize size, double val, Exception InnerException)
			: base("\nFix size " + size.ToString() + "uncompatible with data value : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString(), InnerException)
		{ }

		/// <summary>
		/// The caller's message is appended after Max, not placed before the range.
		/// </summary>
		public FixSizeOverflowException(string message, FixIntSize size, double val)
			: base("\nFix size " + size.ToString() + "uncompatible with data value : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString() + message)
		{ }
		public FixSizeOverflowException(string message, FixIntSize size, double val, Exception InnerException)
			: base("\nFix size " + size.ToString() + "uncompatible with data value : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString() + message, InnerException)
		{ }

	}
	/// <summary>
	/// FixInt overflow Exception.
	/// </summary>
	public class FixIntOverflowException : FixIntException
	{
		public FixIntOverflowException(FixIntSize size, double val)
			: base("\nFix size " + size.ToString() + "uncompatible with data value : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString())
		{ }
		public FixIntOverflowException(FixIntSize size, double val, Exception InnerException) : base("\nFix size " + size.ToString() + "uncompatible with data value : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString(), InnerException)
		{ }

		/// <summary>
		/// Unlike the two constructors above, these with a message use the word overflow in place
		/// of the compatibility wording.
		/// </summary>
		public FixIntOverflowException(string message, FixIntSize size, double val) : base("\nFix size " + size.ToString() + "overflow : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString() + message)
		{ }

		public FixIntOverflowException(string message, FixIntSize size, double val, Exception InnerException) : base("\nFix size " + size.ToString() + "overflow : " +
			size.Min.ToString() + ((val < size.Min) ? "!=<" : "=<") +
			val.ToString() + ((val > size.Max) ? "!=<" : "=<") + size.Max.ToString() + message, InnerException)
		{ }
	}
	/// <summary>
	/// FixIntSize Signed qualifier mismatch.
	/// </summary>
	public class FixSizeSignMismatchException : FixIntException
	{
		public FixSizeSignMismatchException()
		{
		}

		/// <summary>
		/// Same newline-and-label prefix scheme as the size-invalid exception, with a sign-specific
		/// label.
		/// </summary>
		public FixSizeSignMismatchException(string message)
			: base("\nFix sign uncompatible " + message)
		{
		}

		public FixSizeSignMismatchException(string message, Exception InnerException)
			: base("\nFix sign uncompatible " + message, InnerException)
		{
		}
	}
}
