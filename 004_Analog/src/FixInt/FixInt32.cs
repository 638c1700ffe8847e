using System;
using System.Collections;

using Analog.Data;

namespace Analog.FixInt
{
	/// <summary>
	/// IntFixPoingt 32 bits column - number of integer -  column number of frac architecture.
	/// Can be total invisible (n,0) for integer as double (0,n) for totally fractional.
	/// integer column 2's complement.
	/// -0.0  is possible if fraction fix is (0/n)
	/// </summary>


	public struct FixInt32:IComparable
	{
		public static readonly int maxByte = 4;
		public static readonly FixInt32 Empty=new FixInt32(FixIntSize.Empty,0,0);


		#region private
		int _integer;  //could be signed
		int _fraction;//always unsigned
		FixIntSize _size;
		#endregion

		#region constructor
		public FixInt32(FixIntSize size)
		{
			_size=size;
			_integer=0;
			_fraction=0;
		}
		public FixInt32(FixIntSize size,int integer,int fraction)
		{
			_size=size;
			_integer=0;
			_fraction=0;
			this.SetIntFrac(integer,fraction);
		}
		public FixInt32(FixIntSize size,double data)
		{
			_size=size;
			_integer=0;
			_fraction=0;
			DataFloat=data;
		}
		public FixInt32(int inWidth,int fracWidth,double data)
		{
			_size=new FixIntSize(true,inWidth,fracWidth);
			_integer=0;
			_fraction=0;
			DataFloat=data;
		}
		#endregion
		//convert to from byte
		#region byte - (bit)
		public void GetBytes(ref byte[] destination, int offset)
		{
			// Only the size's byte count is written, skipping the unused high bytes of the 32-bit
			// word.
			ByteMover.GetNum(ref destination,offset,DataInt,maxByte-_size.BytesCount);
		}
		public void GetBytesNoSignExtend(ref byte[] destination, int offset)
		{
			int val=DataInt;
			// High bits above the used width are cleared so a negative value is not sign-extended
			// into the written bytes.
			BitMover.BitsForce(ref val,32-_size.UsedBitsCount,false);
			ByteMover.GetNum(ref destination,offset,val,maxByte-_size.BytesCount);
		}
		//
		public void SetBytes(byte[] source, int offset)
		{
			int val=0;
			ByteMover.SetNum(source,offset,ref val,maxByte-_size.BytesCount);
			DataInt=val;
		}
		public void GetBits(ref BitArray destination, int lsbitPosition)
		{
			BitMover.GetBitsSigned(ref destination,lsbitPosition,DataInt,_size.UsedBitsCount,true);
		}
		public BitArray Bits()
		{
			BitArray result= new BitArray(_size.UsedBitsCount);
			BitMover.GetBitsSigned(ref result,0,DataInt,_size.UsedBitsCount,true);  //in C
			return result;
		}
		public BitArray Bits(bool int_frac)
		{
			int count;
			if(int_frac)
			{
				count=_size.Integer;
			}
			else
			{
				count=_size.Fraction;
			}
			BitArray result= new BitArray(count);
			// With int_frac true the integer part is taken, otherwise the fraction part, each at
			// its own width.
			BitMover.GetBitsSigned(ref result,0,int_frac?_integer:_fraction,count,true);  //in C
			return result;
		}
		public void SetBits(BitArray source, int msbitPosition)
		{
			DataInt=BitMover.SetBitsSigned(source,msbitPosition,_size.UsedBitsCount,true);  //in C
		}
		#endregion

		public double SetIntFrac(int integer, int fractional)
		{
			return SetIntFrac(ref this,integer,fractional,true);
		}
		//only use for fixInt point with integer up to 2 byte width
		public static double SetIntFrac(ref FixInt32 fixInt,int integer, int fractional,bool clip)
		{
			//help restore
			int oldInt=fixInt._integer;
			int oldFrac=fixInt._fraction;
			//use only for Integer width below 32 bit
			//integer sign bit is fixInt sign bit i.e the most significant bit is needed
			if(clip&&(integer<0)&&(integer<<(32-fixInt._size.Integer))==0)
			{
				integer=0;
			}
			fixInt._integer=integer;
			fixInt._fraction=fractional;
			double val=fixInt.DataFloat;
			// Out-of-range results are clipped to Min or Max, or without clip the previous integer
			// and fraction are restored before throwing, so the value is unchanged on failure.
			if(val<fixInt._size.Min)
			{
				if (clip)
				{
					fixInt.DataFloat=fixInt._size.Min;
				}
				else
				{
					fixInt._integer=oldInt;
					fixInt._fraction=oldFrac;
					throw new FixIntOverflowException(fixInt._size,val);
				}
			}
			if(val>fixInt._size.Max)
			{
				if (clip)
				{
					fixInt.DataFloat=fixInt._size.Max;
				}
				else
				{
					fixInt._integer=oldInt;
					fixInt._fraction=oldFrac;
					throw new FixIntOverflowException(fixInt._size,val);
				}
			}
			return fixInt.DataFloat;
		}

		#region ToString
		//as UIdata IFormattable interface
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return ConvertToString(format,0,this,formatProvider);
		}

		//direct method , string concatnation as in standard display
		public override string ToString()
		{
			return DataFloat.ToString();  //in C use format U string
		}
		public string ToString(string format)
		{
			return ConvertToString(format,0,this,null);  //in C use format U string
		}

		public static string ConvertToString(string format,int formatOffset, FixInt32 fixInt, System.IFormatProvider formatProvider)
		{
			// A null format gives the size followed by the float value.
			if(format==null)
			{
				return fixInt.Size+fixInt.DataFloat.ToString(format);
			}

			string uppFormat=format.Trim().ToUpper();

			if(uppFormat.StartsWith("T"))
			{
				formatOffset++;
			}

			string resultStr="";
			bool showSize=false;
			bool clip=true;

			if (uppFormat.StartsWith("I"))
			{
				showSize=true;
				formatOffset++;
			}
			//check separator
			char sep='|';
			string spStr=sep.ToString();

			int uppl=uppFormat.Length-formatOffset;
			// A '|' separator asks for integer and fraction parts to be printed separately.
			int sep_pos=format.IndexOf(sep,formatOffset,uppl);
			//notTruncate ?
			if(uppFormat.IndexOf('!',formatOffset,uppl)>=0)
			{
				clip=false;
			}

			bool wantsSep=sep_pos>=0;


			if (formatOffset<uppFormat.Length)
			{

				//find brackets
				int bracketPos=Analog.Data.Header.FindBracket('[',']',format,formatOffset+1,uppl);
				//range full fixed point
				RangeInt32 allBits=new RangeInt32(0,fixInt.Size.UsedBitsCount-1);
				//range for mask on output
				RangeInt32 intRange=allBits;
				//allways from frac position 0 to corresponding width
				RangeInt32 fracRange=new RangeInt32(intRange.Max-fixInt.Size.Integer+1,intRange.Max);
				//frac total size is from position 0 to fraction
				RangeInt32 totalFracRange=new RangeInt32(0,fixInt.Size.Fraction-1);
				// B prints bits; a [int::frac] bracket gives bit counts counted from the
				// integer-fraction boundary.
				if(format[formatOffset]=='B')
				{
					//bracket for binary format as [2:3] for example
					if(bracketPos>=0)
					{
						//find end
						int uppBracket=format.IndexOf(']',bracketPos);
						int rangeStart=0;
						//find range int:frac - need to expand to larges byte (8 bits )and corresponding adressessin byte
						int double_point_pos=format.IndexOf("::",bracketPos);
						if(double_point_pos>=0)
						{
							if(double_point_pos>bracketPos+1)
							{
								//get int parts
								//count fromlast one
								intRange.Max=fracRange.Min+int.Parse(format.Substring(bracketPos+1,double_point_pos-bracketPos-1));
							}
							//get greater string legnth
							rangeStart=bracketPos-uppBracket-1;
							//now process frac
							if(double_point_pos+2<uppBracket)
							{
								fracRange.Min=totalFracRange.Max-int.Parse(format.Substring(double_point_pos+2,uppBracket-double_point_pos-2));
							}
							if(!wantsSep)
							{
								//restore frac part to int
								if(double_point_pos>bracketPos+1&&double_point_pos+2<uppBracket)
								{
									//restore no bits
									format=format.Remove(bracketPos,uppBracket-bracketPos+1);
									//put back int part
									format=format.Insert(bracketPos,intRange.ToString('[')); //putsafe , since it is only as int
								}
								return resultStr=BitMover.ConvertToString(format,ref formatOffset,fixInt.Bits());
							}
						}
						else
						{
							//number with decimal space
							//using intrange for decimal separator offset changeging width and postion
							intRange=Analog.Data.RangeInt32.ConvertFromString(format,bracketPos+1,uppl,ref rangeStart,allBits);
						}
						//cut out bracket
						format=format.Remove(bracketPos,uppBracket-bracketPos+1);
						//now first process int - fitting to larger byte
						if(intRange.Min<=allBits.Max)
						{
							//set upper number
							fracRange.Max=intRange.Max;
							//limit to smaller int width - as reading back on float write to device will not change the fp value
							fracRange.Min=intRange.Min>=fracRange.Min?intRange.Min:fracRange.Min;
							//smaller (mostly equal) to frac total
							totalFracRange.Min=intRange.Min;
							totalFracRange.Max=intRange.Max<=totalFracRange.Max?intRange.Max:totalFracRange.Max;
						}
						else
						{
							fracRange.Min=fracRange.Max+1;
							totalFracRange.Min=totalFracRange.Max+1;
							clip=false;
						}
						// When the selected ranges cover the whole fraction, the separator is
						// dropped.
						if((totalFracRange.Max==fixInt.Size.Fraction-1)&&(totalFracRange.Delta>=0)
							||(fracRange.Min==fixInt.Size.Fraction)&&fracRange.Delta>=0)
						{
							spStr="";//no separator as complete
						}
					}
					if(wantsSep)
					{
						//make copy from genral format
						int tmpOffset=formatOffset;
						//convert int part
						BitArray bits=fixInt.Bits();
						resultStr=intRange!=allBits?"b"+intRange.ToString()+" ":"b ";//restored string for right side of sep
						resultStr+=fracRange.Delta<0?"":BitMover.ConvertToString(format+fracRange.ToString('['),ref formatOffset,bits,allBits,false);
						resultStr+=spStr;//restored string for right side of sep
						resultStr+=totalFracRange.Delta<0?"":BitMover.ConvertToString(format+totalFracRange.ToString('['),ref tmpOffset,bits,allBits,false);
						return (showSize?fixInt._size.ToString()+" ":"")+ resultStr;
					}
					return resultStr=BitMover.ConvertToString(format,ref formatOffset,fixInt.Bits());
				}
				else if(format[formatOffset]=='X')
				{
					//prepare for the bracket see below format[8:17]
					//extract the descriped bits , which are byte desscribed
					RangeInt32 intByteRange=fracRange;
					//expressed as an announcement of decimal separator in binary number for total width
					RangeInt32 fracByteRange=totalFracRange;
					//Rangelike compared to FP32  model range
					RangeInt32 bitRange=(allBits<<allBits.Min)%8;
					RangeInt32 bitByteRange=bitRange;
					if(bracketPos>=0)
					{
						//find end
						int uppBracket=format.IndexOf(']',bracketPos);
						int rangeStart=0;
						//find range int:frac - need to expand to larges byte (8 bits )and corresponding adressessin byte
						//e.g. intR.min=12 seems to be in a byte range 1..3, having bit range 4.6
						//and the byte range could be 0..3, having bit range 0..7
						int double_point_pos=format.IndexOf("::",bracketPos);
						if(double_point_pos>=0)
						{
							int intByteRange_msbyte=0;
							int intByteRange_lsbyte=0;
							//process int part
							if(double_point_pos>bracketPos+1)
							{
								//get int parts -no offset
								intByteRange_msbyte=int.Parse(format.Substring(bracketPos+1,double_point_pos-bracketPos-1));
							}
							rangeStart=bracketPos-uppBracket-1;
							//now process frac seperate and give offset
							if(double_point_pos+2<uppBracket)
							{
								intByteRange_lsbyte=int.Parse(format.Substring(double_point_pos+2,uppBracket-double_point_pos-2));
							}
							// Byte index holding the top fraction bit, plus one if that boundary
							// is not byte aligned.
							int fracByte_msbit=(totalFracRange.Max+1)/8;//no change here as bracket applies to fraction area from positon 0
							int fracByte_msbit_rem=(totalFracRange.Max+1)%8==0?0:1;
							//intByteRange.Max= byte portion as if on msbyte format
							intByteRange.Max=intByteRange_msbyte-1+fracByte_msbit;
							//intByteRange.Min= byte porition as if on msbyte format
							intByteRange.Min=fracByte_msbit-intByteRange_lsbyte+fracByte_msbit_rem;
							if(!wantsSep)
							{
								//restore frac part to int
								if(double_point_pos>bracketPos+1&&double_point_pos+2<uppBracket)
								{
									//restore range
									format=format.Remove(bracketPos,uppBracket-bracketPos+1);
									//postpning only fraction byte range parts - not bit part | allready in int
									format=format.Insert(bracketPos,intByteRange.ToString()); //putsafe , since it is only as int
								}
								return resultStr=BitMover.ConvertToString(format,ref formatOffset,fixInt.Bits());
							}
						}
						else
						{
							//number with byte space prepared and converted as byte number
							//for use for frac
							int rangeStart2=bracketPos+1;
							bitRange=RangeInt32.ConvertFromString(format,bracketPos+1,uppl,ref rangeStart2,bitRange);
							//resst
							bitRange%=8;
							intByteRange=RangeInt32.ConvertFromString(format,bracketPos+1,uppl,ref rangeStart,intByteRange);
							bitByteRange=intByteRange*0;//slow but ok
							fracByteRange=intByteRange;// pass to TotalfracByteRange

						}
						//cut bracket
						format=format.Remove(bracketPos,uppBracket-bracketPos+1);
						//now process int
						//**byte mask
						//note that at the moment  Minor bitusage impose truncation
						intRange.Min=8*intByteRange.Min;//enlarge byte mask to bits mask accordes
						//bits portion relation mask
						intRange.Max=8*(intByteRange.Max+1)-1;

						if(intRange.Min<=allBits.Max)
						{
							//set upper number
							fracRange.Max=intRange.Max;
							//limit to smaller int width - as reading back on float write to device will not change the fp value
							fracRange.Min=intRange.Min>=fracRange.Min?intRange.Min:fracRange.Min;
							//smaller (mostly equal) to frac total
							totalFracRange.Min=intRange.Min;
							totalFracRange.Max=intRange.Max<=totalFracRange.Max?intRange.Max:totalFracRange.Max;
						}
						else
						{
							fracRange.Min=fracRange.Max+8;
							totalFracRange.Min=totalFracRange.Max+8;
							clip=false;
						}
						if((totalFracRange.Max==fixInt.Size.Fraction-1)&&(totalFracRange.Delta>=0)
							||(fracRange.Min==fixInt.Size.Fraction)&&fracRange.Delta>=0)
						{
							spStr="";//no separator as complete
						}
					}
					if(wantsSep)
					{
						int tmpOffset=formatOffset;
						//convert int part
						BitArray bits=fixInt.Bits();
						//contatinate
						fracRange<<=fracRange.Min;// according already  above done bytemask fixtpoint teransition to bitmask fixed point ;
						fracRange%=8d; //offset feed from bracket if needed
						totalFracRange%=8d;
						resultStr=intRange!=allBits?"x"+intByteRange.ToString()+" ":"x ";
						resultStr+=fracRange.Delta<0?"":BitMover.ConvertToString(format+fracRange.ToString('['),ref formatOffset,bits,bitRange,false);
						resultStr+=spStr;
						resultStr+=totalFracRange.Delta<0?"":BitMover.ConvertToString(format+totalFracRange.ToString('['),ref tmpOffset,bits,bitByteRange,false);
						return (showSize?fixInt._size.ToString()+" ":"")+ resultStr;
					}
					return resultStr=BitMover.ConvertToString(format,ref formatOffset,fixInt.Bits());
				}
				else
				{
					string numFormat=format.Substring(formatOffset).Replace(sep.ToString(),"").Replace("!","");
					switch(format[formatOffset])
					{
						case 'D':
							if(wantsSep)
							{
								//int width has been limited to 2 byte on parse it could be more int width,
								//but reading back on float into corresponding fixInt would cotain only 2 bytes.
								resultStr=fixInt._integer.ToString(numFormat,formatProvider)+spStr+fixInt._fraction.ToString(numFormat,formatProvider);
							}
							else
							{
								int uncutted=fixInt.DataInt;
								resultStr=uncutted.ToString(numFormat,formatProvider);
								// If the formatted raw word does not begin with a digit, plain
								// decimal is used instead.
								if(resultStr.Length>0&&!Char.IsDigit(resultStr[0]))
								{
									resultStr=fixInt.DataInt.ToString();
								}
							}
							break;
						default:
							// Any other format code formats the float value.
							resultStr=fixInt.DataFloat.ToString(numFormat,formatProvider);  //in C use format U string
							break;
					}
				}
			}
			return (showSize?fixInt._size.ToString()+" ":"")+ resultStr;
		}
		#endregion

		#region to from string
		public static FixInt32 Parse(string source)
		{
			// An empty string, missing size or missing number gives Empty.
			if(source.Length==0) return Empty;
			int sourceOffset=0;
			Analog.Data.Header.AfterEqual(source,ref sourceOffset,0);
			FixIntSize size=FixIntSize.ConvertFromString(source,ref sourceOffset,7);
			//check size conform
			if(size==FixIntSize.Empty) return Empty;  //no size available
			//check equal sign ater size
			Analog.Data.Header.AfterEqual(source,ref sourceOffset,5);
			//generate number
			FixInt32 result=new FixInt32(size);
			//assign on set; ConvertFromString tells only whether the value changed, so a text that
			//equals the starting value is read too, and only a missing number gives Empty
			ConvertFromString(source,ref sourceOffset,ref result);
			if(sourceOffset<source.Length)
			{
				return result;
			}
			return Empty;
		}
		public static FixInt32 Parse(FixInt32 fixInt,string source)
		{
			if(source.Length==0) return Empty;
			int sourceOffset=0;
			Analog.Data.Header.AfterEqual(source,ref sourceOffset,0);
			//check size conform
			FixIntSize size=FixIntSize.ConvertFromString(source,ref sourceOffset,7);
			if(size==FixIntSize.Empty)
			{
				// Without a size in the text the given value's size is kept.
				size=fixInt.Size;  //no size available
			}
			else
			{
				//check equal sign ater size
				Analog.Data.Header.AfterEqual(source,ref sourceOffset,5);
			}
			//generate number
			fixInt.Size=size;
			//assign on set; ConvertFromString tells only whether the value changed, so a text that
			//equals the starting value is read too, and only a missing number gives Empty
			ConvertFromString(source,ref sourceOffset,ref fixInt);
			if(sourceOffset<source.Length)
			{
				return fixInt;
			}
			return Empty;
		}

		public static FixInt32 Parse(FixIntSize size, string source)
		{
			if(source.Length==0) return Empty;
			int sourceOffset=0;
			Analog.Data.Header.AfterEqual(source,ref sourceOffset,0);
			//check size conform
			FixIntSize sizeFinal=FixIntSize.ConvertFromString(source,ref sourceOffset,6);
			if(sizeFinal==FixIntSize.Empty)
			{
				sizeFinal=size;  //no size available
			}
			else
			{
				//check equal sign ater size
				Analog.Data.Header.AfterEqual(source,ref sourceOffset,5);
			}
			//generate number
			FixInt32 result=new FixInt32(sizeFinal);
			//assign on set; ConvertFromString tells only whether the value changed, so a text that
			//equals the starting value is read too, and only a missing number gives Empty
			ConvertFromString(source,ref sourceOffset,ref result);
			if(sourceOffset<source.Length)
			{
				return result;
			}
			return Empty;
		}


		/// <summary>
		/// Returns true only when the stored value changed; a text starting with b or x is read as
		/// bits, text with '|' as integer|fraction, text with '.' or ',' as a double, otherwise as
		/// a raw int then as a double.
		/// </summary>
		public static bool ConvertFromString(string source, ref int sourceOffset, ref FixInt32 fixInt)
		{
			if(sourceOffset>=source.Length) return false;
			int offset=0;
			int uppOff=source.IndexOf('|',sourceOffset);  //uppOff  used as flag to decide weather to convert on frac or int|frac
			//look for format from source,start from offset to end for uppward count
			//but source actually ust be start of only necessary in-string real value due to offset passing
			//only number or format can be seen here
			if(source[sourceOffset]=='b'||source[sourceOffset]=='x')
			{
				//create range up to size bits width
				RangeInt32 allBits=new RangeInt32(0,fixInt.Size.UsedBitsCount-1);
				//set to int
				int bits=fixInt.DataInt;
				int tmp=bits;
				//look for 'b'into string , stop at '|' if present set frac width
				if(BitMover.ConvertFromString(source,sourceOffset,ref bits,ref offset,allBits,'|',uppOff>=0?fixInt.Size.Fraction:-1))
				{
					//bits now test - do writeback in main function
					fixInt.DataInt=bits;
					// Parsed bits replace the whole raw word.
					return tmp!=fixInt.DataInt;
				}
				return false;
			}
			else
			{
				//look for format
				//first try int|frac string format
				if (uppOff>0)
				{
					try
					{
						int tmp=fixInt.DataInt;
						int integer=int.Parse(source.Substring(sourceOffset,uppOff-sourceOffset));
						int frac=int.Parse(source.Substring(uppOff+1));
						fixInt.SetIntFrac(integer,frac);
						return tmp!=fixInt.DataInt;
					}
					catch
					{
						throw new FormatException("Unvalid expect double format");
					}

				}
					//take double format - look for dot
				else if (source.IndexOf('.',sourceOffset)>=0|source.IndexOf(',',sourceOffset)>=0)
				{
					try
					{
						double tmp=fixInt.DataFloat;
						fixInt.DataFloat=double.Parse(source.Substring(sourceOffset));
						return tmp!=fixInt.DataFloat;
					}
					catch
					{
						throw new FormatException("Unvalid expect double format");
					}
				}
					//take int format
				else
				{
					try
					{
						int tmp=fixInt.DataInt;
						fixInt.DataInt=int.Parse(source.Substring(sourceOffset));
						return tmp!=fixInt.DataInt;
					}
					catch
					{
						try
						{
							//last try fracfloat - also ""  returns 0.0
							double tmp=fixInt.DataFloat;
							fixInt.DataFloat=double.Parse(source.Substring(sourceOffset));
							return tmp!=fixInt.DataFloat;
						}
						catch
						{
							throw new FormatException("Unvalid expect double format");
						}
					}

				}
			}
		}
		#endregion

		#region operators
		public static  implicit operator double(FixInt32 fixInt)
		{
			// Value is the signed integer part plus the unsigned fraction count scaled by the
			// size's LSBit, e.g. integer -2 with fraction 1 at LSBit 0.25 gives -1.75.
			return (double)fixInt._integer + fixInt._fraction*fixInt._size.LSBit;
		}
		public static implicit operator int(FixInt32 fixInt)
		{
			// Raw word puts the integer above the fraction bits, e.g. fraction width 2, integer 3,
			// fraction 1 gives (3<<2)+1 = 13.
			return (fixInt._integer<<fixInt._size.Fraction)+fixInt._fraction;
		}
		#endregion
		#region load
		//data array holding raw [integer][fraction]8..24 bit word in a fix string
		//must return CorrespondValue
		public static double IntFracToTruncated(FixIntSize size,int intFrac)
		{
			// Integer and fraction both start from the whole raw word and are then cut to their
			// own widths.
			int integer=intFrac;
			//full raw binary over array width
			int fraction=intFrac;
			//fit integer to raw and then resize to get signed / truncated integer.
			// The high bits copy the word's sign bit, so a positive word stays positive.
			BitMover.BitsForce(ref integer,32-size.UsedBitsCount,((intFrac>>(size.UsedBitsCount-1))&1)!=0);  //fit source size signed to int32 , in C Integer
			//move integer to int32 integer position , in C not necessary...built in
			BitMover.Shift(ref integer,size.Fraction);//<<_fixIntFracBitSize
			//now fit integer to its width again - if vlaues not fits unusefull higher bits will be cut
			if(integer<0&&(integer<<(32-size.Integer))==0)
			{
				integer=0;
			}
			//now fit fraction to raw source size 8..24 bits , in C FracInt
			BitMover.BitsForce(ref fraction,32-size.Fraction,false);//fit source size unsigned to int32 , in C Integer
			//return corresponfing value
			double val= (double)integer+(double)fraction*size.LSBit;
			// Result is always clipped into the size's range rather than throwing.
			if(val<size.Min)
			{
				return size.Min;
			}
			if(val>size.Max)
			{
				return size.Max;
			}
			return val;
		}
		//get closest corresponding vlaue from double to return fixint architecture truncated double
		public static double DoubleToTruncated(FixIntSize size,double val)
		{
			// Input is clamped first so the rounding below never leaves the range.
			if(val<size.Min)
			{
				val=size.Min;
			}
			if(val>size.Max)
			{
				val=size.Max;
			}
			// in C done by explicit conversion f.ex.   (int)3.333  = 3
			int integer=(int)(val);
			//in c Integer
			int fraction=(int)(Math.Floor((val-integer)/size.LSBit+0.5));
			//corresponding value
			return (double)integer+(double)(fraction*size.LSBit);
		}
		#endregion
		#region public miscelenous
		public static FixInt32 DoubleToFixInt(int inWidth, int fracWidth, double val)
		{
			return new FixInt32(inWidth,fracWidth,val);
		}

		//resize without changing Datafloat
		//create error on overflow
		public static void Resize(ref FixInt32 fixInt,int inWidth,int fracWidth)
		{
			//save old as reference
			FixIntSize tmp=fixInt._size;
			//save old to give back conform exception
			double defSize=fixInt.DataFloat;
			// Size is changed in place; on any failure the old size is put back before the
			// exception.
			fixInt._size.Integer=inWidth;
			fixInt._size.Fraction=fracWidth;
			//check bytesizeAllowed;
			if(fixInt._size.BytesCount<=maxByte)
			{
				try
				{
					fixInt.DataFloat=defSize;
				}
				catch(Exception e)
				{
					FixIntSize size=new FixIntSize(true,inWidth,fracWidth);
					fixInt._size=tmp;
					//give good Exception
					throw new FixSizeOverflowException(size,defSize,e);
				}
			}
			//ERROR
			else
			{
				int count=fixInt._size.BytesCount;
				fixInt._size=tmp;
				//give good Exception
				throw new FixSizeInvalidException("Int32 take only "+maxByte.ToString()+" bytes"+count.ToString());
			}
		}
		#endregion

		#region properties
		public  int Integer
		{
			get
			{
				return _integer;
			}
		}
		public  int Fraction
		{
			get
			{
				return _fraction;
			}
		}
		//set value with double interface
		//to exactly set int access integer value
		public  double DataFloat
		{
			get
			{
				return (double)_integer + (double)_fraction*_size.LSBit;
			}
			set
			{
				double val= value;
				// Values outside Min..Max are never stored; the setter throws instead, leaving the
				// old value in place.
				if(val>=_size.Min&&val<=_size.Max)
				{
					// in C done by explicit Integer conversion f.ex.   (int)3.333  = 3
					_integer=(int)val;
					//in c Integer
					_fraction=(int)(Math.Floor((val-_integer)/_size.LSBit+0.5));

				}
				else
				{
					if(val<_size.Min)
					{
						throw new FixIntOverflowException(_size,val);
					}
					else if(val>_size.Max)
					{
						throw  new FixIntOverflowException(_size,val);
					}
				}
			}
		}
		//read value with int interface
		//we recalc....timeconsuming but save
		public int DataInt
		{
			get
			{
				return (_integer<<_size.Fraction)+ _fraction;
			}
			set
			{
				// Shifting right by width-1 leaves 0 only for a non-negative value that fits the
				// used bits; negative or too wide values take the refit path below.
				int range=value>>(_size.UsedBitsCount-1);   //in C
				if(range!=0) //out of range all bits set
				{
					//IntFrac to Truncated fits the int bits to its width and moves it to int width
					//fit source size to width int width
					int integer=value;
					int fraction=value;
					// Sign-extends from the used width so a raw word read from a register keeps
					// its sign.
					BitMover.BitsForce(ref integer,32-_size.UsedBitsCount,true);  //fit source size signed to int32 , in C Integer
					//move integer to defined location, int integer 32 bit , in C not necessary...built in
					BitMover.Shift(ref integer,_size.Fraction);//<<_fixIntFracBitSize
					//fit fraction to defined location , in C  Frac int 
					BitMover.BitsForce(ref fraction,32-_size.Fraction,false);//fit source unsigned to int32 , in C FracInt
					//set integer and fraction
					this.SetIntFrac(integer,fraction);
				}
				if(range==0)
				{
					//value fits into int and frac width - no clip is necessary
					int integer=value>>_size.Fraction;
					// Fraction is the low bits left after removing the shifted integer, e.g. value
					// 13 with fraction width 2 gives integer 3 and fraction 1.
					this.SetIntFrac(integer,value-(integer<<_size.Fraction));
				}
			}
		}
		public FixIntSize Size
		{
			get
			{
				return _size;
			}
			set
			{
				// An empty size, a size over four bytes, or an unsigned size is rejected;
				// otherwise the float value is re-stored under the new size and the old size is
				// restored if it does not fit.
				if(FixIntSize.Empty!=value)
				{
					//more than 4 used bytes are an overflow
					if(value.BytesCount<5)
					{
						//check signedness (pag.56 Static conversions from 2 fixpoint to integer)!!
						if(value.IsSigned)
						{
							FixIntSize tmp=_size;
							double defSize=DataFloat;
							try
							{
								_size=value;
								DataFloat=defSize;
							}
							catch
							{
								_size=tmp;
								throw new FixSizeOverflowException(value,defSize);
							}
						}
						else
						{
							throw new FixSizeSignMismatchException(ToString());
						}
					}
					else
					{
						int count=_size.BytesCount;
						throw new FixSizeInvalidException("Int32 take only 4 bytes"+count.ToString());
					}
				}
				else
				{
					throw new FixSizeInvalidException("Size Empty");
				}
			}
		}
		#endregion
		#region  equal
		public bool EqualTruncated(double val)
		{
			return DataFloat==DoubleToTruncated(Size,val);
		}
		public bool EqualDataInt(int val)
		{
			int fixVal=DataInt;
			// Both words are masked to the used width so sign extension does not affect the
			// comparison.
			BitMover.BitsForce(ref fixVal,32-_size.UsedBitsCount,false);//fit source size unsigned to int32 , in C Integer
			BitMover.BitsForce(ref val,32-_size.UsedBitsCount,false);//fit source size unsigned to int32 , in C Integer
			return val==fixVal;
		}
		#endregion
		#region IComparable
		public int CompareTo(object obj)
		{
			//IComparable... Compare the value of item with a fix
			if( obj is FixInt32 )
			{
				//convert to double , in C no cast is necessary ... implicit operator
				FixInt32 fix=(FixInt32)obj;
				// A FixInt32 is compared by its float value; any other object must cast to double
				// and is rounded to this size first.
				return CompareTo(fix.DataFloat);
			}
			else
			{
				try
				{
					//maintain fix
					double diff=(DataFloat)-DoubleToTruncated(Size,(double)obj);
					return diff<0?-1:(diff>0?1:0);
				}
				catch
				{
					throw new ArgumentException("object is not a FixInt32 or Double");
				}
			}
		}
		public override bool Equals(object obj)
		{
			// Equal needs the same size and the same integer and fraction; obj must be a FixInt32
			// or the cast throws.
			FixInt32 fixInt=(FixInt32)obj;
			//dataInt does not works.. negative number causes error
			return fixInt._size==_size&&fixInt._integer==_integer&&fixInt._fraction==_fraction;
		}
		public override int GetHashCode()
		{
			//cause of equal we resort to stringgenerator..wahnsinn!!!
			return ToString().GetHashCode();
		}
		#endregion
	}
}
