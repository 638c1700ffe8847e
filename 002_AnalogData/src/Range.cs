namespace Analog.Data
{
  using System;
  
  /// <summary>
  /// Covers Max and Min as [OBJ_RUNTIME_TYPE]
  /// As Part of DataLib.dll
  /// Use Inside DataLib.UI for UI ranges and Limits
  /// </summary>
  public struct RangeData
  {
    /// <summary>Minimum</summary>
    public object Min;
    /// <summary>Maximum</summary>
    public object Max;
    #region Constructor
    /// <summary>Create a region [min -- max] with type checking</summary>
    public RangeData(object min, object max)
    {
      // Both bounds must share one runtime type because the operators below call CompareTo against
      // each bound, and Int32.CompareTo(object), for example, throws when handed a double. A null
      // min or max throws NullReferenceException here.
      if ( !min.GetType().Equals( max.GetType() ) )
        throw new ArgumentException("min and max typr not equal");
      this.Min = min;
      this.Max = max;
    }
    #endregion
    #region Operator Overloading
    #region (==) (!=) (<=) (>=) (>) (<)
    /// <summary>A Number is inside the Range</summary>
    public static bool operator == (object num, RangeData range)
    {
      try
      {
        // Inclusive membership: a num equal to Min or Max counts as inside. Any failure in the
        // cast or in CompareTo, a type mismatch included, is rethrown as InvalidCastException. A
        // null num ends in NullReferenceException while that message is being built.
        IComparable n = (IComparable) num;
        // Here max holds the result against Min, and min the result against Max.
        int max = n.CompareTo(range.Min);
        int min = n.CompareTo(range.Max);
        return max >= 0 & min <= 0;
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
     }
    /// <summary>A Number is outside the range</summary>
    public static bool operator != (object num, RangeData range)
    {
      try
      {
        IComparable n = (IComparable) num;
        int max = n.CompareTo(range.Min);
        int min = n.CompareTo(range.Max);
        return max < 0 | min > 0;
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
    }
    /// <summary>A Number is lower than the Max but is included with [min -- max] </summary>
    public static bool operator <= (object num, RangeData range)
    {
     
      try
      {
        IComparable n = (IComparable) num;
        int max = n.CompareTo(range.Min);
        int min = n.CompareTo(range.Max);
        // Half-open: Min is excluded and Max included. With [2..5], 2 gives false and 5 gives
        // true.
        return max > 0 & min <= 0;
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
    }
    /// <summary>A Number is higher than the Min but is included with [min -- max] </summary>
    public static bool operator >= (object num, RangeData range)
    {
      try
      {
        IComparable n = (IComparable) num;
        int max = n.CompareTo(range.Min);
        int min = n.CompareTo(range.Max);
        // Half-open the other way: Min is included and Max excluded.
        return max >= 0 & min < 0;
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
    }
    /// <summary>A Number is higher than the Max</summary>
    public static bool operator >  (object num, RangeData range)
    {
      try
      {
        IComparable n = (IComparable) num;
        int max = n.CompareTo(range.Max);
        // Only Max is consulted; Min plays no part.
        return max > 0;
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
    }
    /// <summary>A Number is lower then the Min</summary>
    public static bool operator <  (object num, RangeData range)
    {
      try
      {
        IComparable n = (IComparable) num;
        int max = n.CompareTo(range.Min);
        // Only Min is consulted; Max plays no part.
        return max < 0;
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
    }
    #endregion
    #endregion
    #region Throw Exceptions methods
    /// <summary>Throw an out of range Exception</summary>
    /// <returns>originalValue</returns>
    public object OutThrowException(object num)
    {
      // Returns num unchanged so the check can sit inline, as in x = r.OutThrowException(v).
      OutThrowException(num, Min, Max);
      return num;
    }
    /// <summary>Throw an specialized out of range Exception</summary>
    /// <param name="message">Alert Message</param>
    /// <returns>originalValue</returns>
    public object OutThrowException(object num, string message)
    {
      OutThrowException(num, Min, Max, message);
      return num;
    }
    /// <summary>Static Method for ThrowException</summary>
    /// <param name="num">value to test</param>
    /// <param name="min">minimum valid</param>
    /// <param name="max">maximum valid</param>
    public static void OutThrowException(object num, object min, object max)
    {
      int maxCompare = 0, minCompare = 0;
      try
      {
        IComparable n = (IComparable) num;
        // Both comparisons run before any throw, so a type mismatch against either bound surfaces
        // as InvalidCastException rather than a range error.
        maxCompare = n.CompareTo(max);
        minCompare = n.CompareTo(min);
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
      // The bounds are inclusive. "!<" marks the broken side: min 0, max 10, num 12 gives "0 < 12
      // !< 10".
      if(minCompare < 0)
        throw new ArgumentOutOfRangeException("num", min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
      if(maxCompare > 0)
        throw new ArgumentOutOfRangeException("num", min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
    }
   /// <summary>Static Method for ThrowException</summary>
    /// <param name="num">value to test</param>
    /// <param name="min">minimum valid</param>
    /// <param name="max">maximum valid</param>
    /// <param name="message">Alert Message</param>
   public static void OutThrowException(object num, object min, object max, string message)
    {
      int maxCompare = 0, minCompare = 0;
      try
      {
        IComparable n = (IComparable) num;
        maxCompare = n.CompareTo(max);
        minCompare = n.CompareTo(min);
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
      if(minCompare < 0)
        throw new ArgumentOutOfRangeException("num", message + " " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
      if(maxCompare > 0)
        throw new ArgumentOutOfRangeException("num", message + " " +min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
    }
   /// <summary>Static Method for ThrowException</summary>
   /// <param name="num">value to test</param>
   /// <param name="min">minimum valid</param>
   /// <param name="max">maximum valid</param>
   public static void OutIndexThrowException(object num, object min, object max)
    {
      int maxCompare = 0, minCompare = 0;
      try
      {
        // Same test as OutThrowException, but the exception is IndexOutOfRangeException, which
        // carries no parameter name.
        IComparable n = (IComparable) num;
        maxCompare = n.CompareTo(max);
        minCompare = n.CompareTo(min);
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
      if(minCompare < 0)
        throw new IndexOutOfRangeException(min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
      if(maxCompare > 0)
        throw new IndexOutOfRangeException(min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
    }
   /// <summary>Static Method for ThrowException</summary>
   /// <param name="num">value to test</param>
   /// <param name="min">minimum valid</param>
   /// <param name="max">maximum valid</param>
   /// <param name="message">Alert Message</param>
   public static void OutIndexThrowException(object num, object min, object max, string message)
    {
      int maxCompare = 0, minCompare = 0;
      try
      {
        IComparable n = (IComparable) num;
        maxCompare = n.CompareTo(max);
        minCompare = n.CompareTo(min);
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
      
      if(minCompare < 0)
        throw new IndexOutOfRangeException(message + " " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
      if(maxCompare > 0)
        throw new IndexOutOfRangeException(message + " " +min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
    }
    #endregion
    #region Clippers Methods
   /// <summary>Clip the value to the range if needed</summary>
   /// <param name="num">Value to be Clipped</param>
   /// <returns>true if clipping occured</returns>
   public bool Clip(ref object num)
    {
      return Clip(ref num, this.Min, this.Max);
    }
   /// <summary>Clip a range of values as constrained by the range</summary>
   /// <param name="nums">Values to be Clipped</param>
   /// <returns>true if clipping occured</returns>
   public bool Clip(ref object[] nums)
    {
      return Clip(ref nums, this.Min, this.Max);
    }
   /// <summary>Clip a value as constrained by the range</summary>
   /// <param name="nums">Value to be Clipped</param>
   /// <param name="min">minimum value to be allowe</param>
   /// <param name="max">maximum value to be allowe</param>
   /// <returns>true if clipping occured</returns>
   public static bool Clip(ref object num, object min, object max)
    {
      try
      {
        // min 0, max 10: -3 becomes 0 and 12 becomes 10, both returning true; 5 is left alone and
        // returns false.
        IComparable n = (IComparable) num;
        int maxCompare = n.CompareTo(max);
        int minCompare = n.CompareTo(min);
        // The lower bound wins when min > max, because this returns before the max test.
        if(minCompare < 0)
        {
          // num is replaced by the bound object itself, so the caller's variable now refers to
          // min.
          num = min;
          return true;
        }
        if(maxCompare > 0)
        {
          num = max;
          return true;
        }
        return false;
      }
      catch{throw new System.InvalidCastException(num.ToString() + " doesn't have ICompare interface");} 
    }
   /// <summary>Clip an array of values values as constrained by the range</summary>
   /// <param name="nums">Values to be Clipped</param>
   /// <param name="min">minimum value to be allowe</param>
   /// <param name="max">maximum value to be allowe</param>
   /// <returns>true if clipping occured</returns>
   public static bool Clip(ref object[] nums, object min, object max)
    {
      bool clipped = false;
      IComparable n;
      int cnt = 0;
      try
      {
        // Each element is tested against n, its value before clipping. When min > max, an element
        // below min is set to min and then to max, and max is what remains.
        for(cnt = 0; cnt < nums.Length; cnt++)
        {
          n = (IComparable) nums[cnt];
          // The array is changed in place. If a later element fails the cast, earlier elements
          // stay clipped when the exception leaves.
          if(n.CompareTo(min) < 0)
          {
            nums[cnt] = min;
            clipped = true;
          }
          if(n.CompareTo(max) > 0)
          {
            nums[cnt] = max;
            clipped = true;
          }
        }
        return clipped;
      }
      catch{throw new System.InvalidCastException(nums[cnt].ToString() + " doesn't have ICompare interface");} 
    }
   #endregion
    #region Explicit Conversions
    /// <summary>Create a Range Data from a Int32 Range</summary>
    /// <param name="range">Int32 Range</param>
    public static implicit operator RangeData(RangeInt32 range)
    {
      // The bounds are boxed as Int32, so the resulting RangeData can compare only against boxed
      // int values.
      return new RangeData(range.Min, range.Max);
    }
    /// <summary>Create a Range Data from a Double Range</summary>
    /// <param name="range">Double Range</param>
    public static implicit operator RangeData(RangeDouble range)
    {
      return new RangeData(range.Min, range.Max);
    }
    #endregion
    #region Object Overload
    
    /// <summary>Check the range Equivalence</summary>
    /// <param name="val">object</param>
    /// <returns>if Range</returns>
    public override bool Equals(object val)
    {
      // Each bound is compared with Equals, so a boxed 5 and a boxed 5.0 do not match. A null Max
      // throws.
      return (val is RangeData && ((RangeData) val).Max.Equals(this.Max) && ((RangeData) val).Min.Equals(this.Min));
    }
    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }
    public override string ToString()
    {
      // Max is printed first: Min 0 and Max 7 give "7:0", the Max:Min order that ConvertFromString
      // reads.
      return this.Max.ToString() + ":" + this.Min.ToString() ;
    }
    #endregion
  }
  /// <summary>
  /// Equivalence for Int32 values
  /// Covers Max and Min</summary>
  public struct RangeInt32
  {
    /// <summary>Minimum</summary>
    public int Min;
    /// <summary>Maximum</summary>
    public int Max;
    #region Constructor
    /// <summary>Create RangeInt32 from bool</summary>
    /// <param name="fullRange">true=[System.Int32.MinValue..System.Int32.MaxValue]</param>
    public RangeInt32(bool fullRange)
    {
      // false gives the zero range [0..0], not the -1:-1 form used as "undefined" by
      // ConvertFromString.
      this.Min = fullRange ? System.Int32.MinValue : 0;
      this.Max = fullRange ? System.Int32.MaxValue : 0;
    }
    /// <summary>Create a region [min -- max]</summary>
    /// <param name="min">The minimum of the range</param>
    /// <param name="max">The maximum of the range</param>
    public RangeInt32(int min, int max)
    {
      this.Min = min;
      this.Max = max;
    }
    /// <summary>Using a list of numbers, create a Range of values by catching Max and Min</summary>
    /// <param name="nums">List of Nums</param>
    public RangeInt32(int[] nums)
    {
      // Both bounds start at the first number: {3, 7} gives [3..7]. An empty array gives [0..0],
      // and a null one throws.
      this.Min = this.Max = nums.Length > 0 ? nums[0] : 0;
      foreach(int num in nums)
      {
        if(num > Max)
          Max = num;
        if(num < Min)
          Min = num;
      }
    }
    /// <summary>Create a Range of Values that can be unsigned or signed with a
    /// certah amount of bits</summary>
    /// <param name="signed">true if we want to have a negative range</param>
    /// <param name="bitsWidth">Bits Width of the Data</param>
    public RangeInt32(bool signed, int bitsWidth)
    {
      // A struct constructor must assign every field, so both fields are copied from the computed
      // range.
      RangeInt32 range= RangeFromWidth(signed, bitsWidth);
      this.Max = range.Max;
      this.Min = range.Min;
    }
    #endregion
    #region Arithmetic methods
    /// <summary>Flip the Values of Max and Min</summary>
    public void Flip()
    {
      int tmp = this.Max;
      this.Max = this.Min;
      this.Min = tmp;
    }
    /// <summary>Flip the Values of Max and Min and ReOffset them to fit the range</summary>
    /// <param name="offset">offset to add</param>
    public void FlipInvert(int offset)
    {
      // Mirrors the range within offset: with offset 10, [2..5] becomes [5..8].
      int tmp = offset - this.Max;
      this.Max = offset - this.Min;
      this.Min = tmp;
    }
    /// <summary>Flip the Range to make it Positive</summary>
    public void FlipAuto()
    {
      if(Min > Max)
        this.Flip();
    }
    #endregion
    #region Operator Override
    #region (==) (!=) (<=) (>=) (>) (<)
    /// <summary>Overloading Method</summary>
    /// <param name="r1">A RangeInt32</param>
    /// <param name="r2">Another RangeInt32</param>
    /// <returns>if First Range has same value aggregation of Second Range </returns>
    public static bool operator == (RangeInt32 r1, RangeInt32 r2)
    {
      return r1.Equals(r2);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="r1">A RangeInt32</param>
    /// <param name="r2">Another RangeInt32</param>
    /// <returns>if First Range has different values aggregation of Second Range </returns>
    public static bool operator != (RangeInt32 r1, RangeInt32 r2)
    {
      return ! r1.Equals(r2);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="num">A Int32 Value</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>if Range Contain that value included</returns>
    public static bool operator == (int num, RangeInt32 range)
    {
      // Inclusive: with [2..5], both 2 and 5 are inside.
      return (range.Min <= num & num <= range.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="num">A Int32 Value</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>if num lies strictly inside the range, both bounds excluded</returns>
    public static bool operator != (int num, RangeInt32 range)
    {
      return (range.Min < num & num < range.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="num">A Int32 Value</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>if Range Contain that value  on its max</returns>
    public static bool operator <= (int num, RangeInt32 range)
    {
      // Min excluded, Max included: with [2..5], 2 gives false and 5 gives true.
      return (range.Min < num & num <= range.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="num">A Int32 Value</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>if Range Contain that value  on its min</returns>
    public static bool operator >= (int num, RangeInt32 range)
    {
      // Min included, Max excluded: with [2..5], 2 gives true and 5 gives false.
      return (range.Min <= num & num < range.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="num">A Int32 Value</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>if num is to high to be inside the range </returns>
    public static bool operator > (int num, RangeInt32 range)
    {
      return (num > range.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="num">A Int32 Value</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>if num is to low to be inside the range </returns>
    public static bool operator < (int num, RangeInt32 range)
    {
      return (num < range.Min);
    }
    #endregion
    #region (+) (-) (*) (%) (>>) (<<)
    /// <summary>Overloading Method</summary>
    /// <param name="r1">A RangeInt32</param>
    /// <param name="r2">Another RangeInt32</param>
    /// <returns>A range exhausting raw data of the 2 ranges</returns>
    public static RangeInt32 operator + (RangeInt32 r1, RangeInt32 r2)
    {
      // The result is the smallest range covering both, including any gap between them: [0..3] +
      // [5..9] gives [0..9].
      return new RangeInt32(r1.Min < r2.Min ? r1.Min : r2.Min, r1.Max > r2.Max ? r1.Max : r2.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="num">A RangeInt32</param>
    /// <param name="range">Another RangeInt32</param>
    /// <returns>A range exhausting raw data of the range (not the number)</returns>
    public static RangeInt32 operator + (int num, RangeInt32 range)
    {
      // Only Max moves: 2 + [1..4] gives [1..6].
      return new RangeInt32(range.Min, range.Max + num);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="r1">A RangeInt32</param>
    /// <param name="r2">Another RangeInt32</param>
    /// <returns>A range common to both ranges</returns>
    public static RangeInt32 operator - (RangeInt32 r1, RangeInt32 r2)
    {
      // The result is the overlap: [0..5] - [3..9] gives [3..5]. Disjoint ranges come out
      // inverted: [0..2] - [5..9] gives [5..2].
      return new RangeInt32(r1.Min > r2.Min ? r1.Min : r2.Min,r1.Max < r2.Max ? r1.Max : r2.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="range">A RangeInt32</param>
    /// <param name="scale">Expansion Factor</param>
    /// <returns>Proportional Range to the Original Range</returns>
    public static RangeInt32 operator * (RangeInt32 range, int scale)
    {
      double scaleMax = (1d + scale) / 2;
      double scaleMin = (1d - scale) / 2;
      // With the range on the left, Min is floored and Max ceiled. The scale-first overloads round
      // the opposite way.
      int min = (int)Math.Floor(range.Min * scaleMax + range.Max * scaleMin);
      int max = (int)Math.Ceiling(range.Max * scaleMax + range.Min * scaleMin);
      return new RangeInt32(min, max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="scale">Expansion Factor</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>Proportional Range to the Original Range</returns>
    public static RangeInt32 operator * (int scale, RangeInt32 range)
    {
      double scaleMax = (1d + scale) / 2;
      double scaleMin = (1d - scale) / 2;
      // With the scale on the left, Min is ceiled and Max floored.
      int min = (int)Math.Ceiling(range.Min * scaleMax + range.Max * scaleMin);
      int max = (int)Math.Floor(range.Max * scaleMax + range.Min * scaleMin);
      return new RangeInt32(min, max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="range">A RangeInt32</param>
    /// <param name="scale">Expansion Factor</param>
    /// <returns>Proportional Range to the Original Range</returns>
    public static RangeInt32 operator * (RangeInt32 range, double scale)
    {
      double scaleMax = (1d + scale) / 2;
      double scaleMin = (1d - scale) / 2;
      int min = (int)Math.Floor(range.Min * scaleMax + range.Max * scaleMin);
      int max = (int)Math.Ceiling(range.Max * scaleMax + range.Min * scaleMin);
      return new RangeInt32(min, max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="scale">Expansion Factor</param>
    /// <param name="range">A RangeInt32</param>
    /// <returns>Proportional Range to the Original Range</returns>
    public static RangeInt32 operator * (double scale, RangeInt32 range)
    {
      double scaleMax = (1d + scale) / 2;
      double scaleMin = (1d - scale) / 2;
      int min = (int)Math.Ceiling(range.Min * scaleMax + range.Max * scaleMin);
      int max = (int)Math.Floor(range.Max * scaleMax + range.Min * scaleMin);
      return new RangeInt32(min, max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="r1">A RangeInt32</param>
    /// <param name="r2">Another RangeInt32</param>
    /// <returns>The Product of the 2 Ranges</returns>
    public static RangeInt32 operator * (RangeInt32 r1, RangeInt32 r2)
    {
      // Bound by bound: [1..3] * [2..4] gives [2..12]. Int products wrap on overflow in unchecked
      // code.
      return new RangeInt32(r1.Min * r2.Min, r1.Max * r2.Max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="range">A RangeInt32</param>
    /// <param name="divider">Divider value</param>
    /// <returns>A Divided Range</returns>
    public static RangeInt32 operator % (RangeInt32 range, double divider)
    {
      int min = 0, max = 0;
      // The int cast truncates toward zero, so a negative Min moves up: Min -5 with divider 2
      // gives -2.
      return new RangeInt32((int)(range.Min / divider) + min, (int)(range.Max / divider) + max);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="range">A RangeInt32</param>
    /// <param name="num">An Offset</param>
    /// <returns>A Range moved of n unit up</returns>
    public static RangeInt32 operator >> (RangeInt32 range, int num)
    {
      // Despite the operator, this shifts the whole range, not its bits: [2..5] >> 3 gives [5..8].
      return new RangeInt32(range.Min+num, range.Max + num);
    }
    /// <summary>Overloading Method</summary>
    /// <param name="range">A RangeInt32</param>
    /// <param name="num">An Interval</param>
    /// <returns>A Range moved of n unit down</returns>
    public static RangeInt32 operator << (RangeInt32 range, int num)
    {
      // Moves the whole range down: [2..5] << 3 gives [-1..2].
      return new RangeInt32(range.Min - num, range.Max - num);
    }
    #endregion
    #endregion
    #region Throw Exceptions methods
    /// <summary>Throw an out of range Exception</summary>
    /// <returns>originalValue</returns>
    public int OutThrowException(int num)
    {
      OutThrowException(num, this.Min, this.Max);
      return num;
    }
    /// <summary>Throw an specialized out of range Exception</summary>
    /// <param name="message">Alert Message</param>
    /// <returns>originalValue</returns>
    public int OutThrowException(int num, string message)
    {
      OutThrowException(num, this.Min, this.Max, message);
      return num;
    }
    /// <summary>Static Method for ThrowException</summary>
    /// <param name="num">value to test</param>
    /// <param name="min">minimum valid</param>
    /// <param name="max">maximum valid</param>
    public static void OutThrowException(int num, int min, int max)
    {
      // The bounds are inclusive. The lower bound is tested first, so with min > max a value below
      // min reports the min side.
      if(min > num)
        throw new ArgumentOutOfRangeException("num", min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
      if(num > max)
        throw new ArgumentOutOfRangeException("num", min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
    }
   /// <summary>Static Method for ThrowException</summary>
    /// <param name="num">value to test</param>
    /// <param name="min">minimum valid</param>
    /// <param name="max">maximum valid</param>
    /// <param name="message">Alert Message</param>
    public static void OutThrowException(int num, int min, int max, string message)
		{
			if(min > num)
				throw new ArgumentOutOfRangeException("num", message + " " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
			if(num > max)
				throw new ArgumentOutOfRangeException("num", message + " " +min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
		}
   /// <summary>Static Method for ThrowException</summary>
   /// <param name="num">value to test</param>
   /// <param name="min">minimum valid</param>
   /// <param name="max">maximum valid</param>
    public static void OutIndexThrowException(int num, int min, int max)
    {
			if(min > num)
				throw new IndexOutOfRangeException(min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
      if(num > max)
				throw new IndexOutOfRangeException(min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
    }
   /// <summary>Static Method for ThrowException</summary>
   /// <param name="num">value to test</param>
   /// <param name="min">minimum valid</param>
   /// <param name="max">maximum valid</param>
   /// <param name="message">Alert Message</param>
   public static void OutIndexThrowException(int num, int min, int max, string message)
    {
			if(min > num)
				throw new IndexOutOfRangeException(message + " " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
			if(num > max)
				throw new IndexOutOfRangeException(message + " " +min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
    }
    #endregion
    #region Alert Box methods
    /// <summary>Alert if our value is Out of Range</summary>
    /// <param name="num">value to test</param>
    /// <returns>true if out of range</returns>
    public bool OutShowMessage(int num)
    {
      return OutShowMessage(num, this.Min, this.Max);
    }
    /// <summary>Alert if our value is Out of Range</summary>
    /// <param name="num">value to test</param>
    /// <param name="message">Alert Message</param>
    /// <returns>true if out of range</returns>
    public bool OutShowMessage(int num, string message)
    {
      return OutShowMessage(num, this.Min, this.Max, message);
    }
    /// <summary>Alert if our value is Out of Range</summary>
    /// <param name="num">value to test</param>
    /// <param name="min">minimum valid</param>
    /// <param name="max">maximum valid</param>
    /// <returns>true if out of range</returns>
    public static bool OutShowMessage(int num, int min, int max)
    {
      if(min > num)
        {
          // MessageBox.Show is modal, so this blocks until the user dismisses the box. A true
          // result means out of range.
          System.Windows.Forms.MessageBox.Show("Value Out of range " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
          return true;
        }
      if(num > max)
        {
          System.Windows.Forms.MessageBox.Show("Value Out of range " + min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
          return true;
        }
      return false;
    }
   /// <summary>Alert if our value is Out of Range</summary>
   /// <param name="num">value to test</param>
   /// <param name="min">minimum valid</param>
   /// <param name="max">maximum valid</param>
   /// <param name="message">Alert Message</param>
   /// <returns>true if out of range</returns>
   public static bool OutShowMessage(int num, int min, int max, string message)
		{
			if(min > num)
				{
					System.Windows.Forms.MessageBox.Show("Value Out of range " + message + " " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
					return true;
				}
			if(num > max)
				{
					System.Windows.Forms.MessageBox.Show("Value Out of range " + message + " " +min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
					return true;
				}
			return false;
		}
   /// <summary>Alert if our value is Out of Range</summary>
   /// <param name="num">value to test</param>
   /// <param name="min">minimum valid</param>
   /// <param name="max">maximum valid</param>
   /// <returns>true if out of range</returns>
   public static bool OutIndexShowMessage(int num, int min, int max)
    {
			if(min > num)
				{
					System.Windows.Forms.MessageBox.Show("Index Out of range " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
					return true;
				}
			if(num > max)
				{
					System.Windows.Forms.MessageBox.Show("Index Out of range " + min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
					return true;
				}
			return false;
    }
   /// <summary>Alert if our value is Out of Range</summary>
   /// <param name="num">value to test</param>
   /// <param name="min">minimum valid</param>
   /// <param name="max">maximum valid</param>
   /// <param name="message">Alert Message</param>
   /// <returns>true if out of range</returns>
   public static bool OutIndexShowMessage(int num, int min, int max, string message)
		{
			if(min > num)
			{
				System.Windows.Forms.MessageBox.Show("Value Out of range " + message + " " + min.ToString() + " !< " + num.ToString() + " < " + max.ToString());
				return true;
			}
			if(num > max)
			{
				System.Windows.Forms.MessageBox.Show("Value Out of range " + message + " " +min.ToString() + " < " + num.ToString() + " !< " + max.ToString());
				return true;
			}
			return false;
		}
    #endregion
    #region Clippers Methods
    /// <summary>Clip the value to the range if needed</summary>
    /// <param name="num">Value to be Clipped</param>
    /// <returns>true if clipping occured</returns>
    public bool Clip(ref int num)
    {
      return Clip(ref num, this.Min, this.Max);
    }
   /// <summary>Clip a range of values as constrained by the range</summary>
   /// <param name="nums">Values to be Clipped</param>
   /// <returns>true if clipping occured</returns>
   public bool Clip(ref int[] nums)
   {
      return Clip(ref nums, this.Min, this.Max);
   }
   /// <summary>Clip a value as constrained by the range</summary>
   /// <param name="nums">Value to be Clipped</param>
   /// <param name="min">minimum value to be allowe</param>
   /// <param name="max">maximum value to be allowe</param>
   /// <returns>true if clipping occured</returns>
   public static bool Clip(ref int num, int min, int max)
   {
      if(min > num)
      {
        num = min;
        return true;
      }
      if(num > max)
      {
        num = max;
        return true;
      }
      return false;	 
    }
   /// <summary>Clip an array of values values as constrained by the range</summary>
   /// <param name="nums">Values to be Clipped</param>
   /// <param name="min">minimum value to be allowe</param>
   /// <param name="max">maximum value to be allowe</param>
   /// <returns>true if clipping occured</returns>
   public static bool Clip(ref int[] nums, int min, int max)
   {
      bool clipped = false;
      int num;
      for(int cnt = 0; cnt < nums.Length; cnt++)
      {
        num = nums[cnt];
        // Like the object version, both tests use the original value, so when min > max an element
        // below min ends at max.
        if(min > num)
        {
          nums[cnt] = min;
          clipped = true;
        }
        if(num > max)
        {
          nums[cnt] = max;
          clipped = true;
        }
      }
      return clipped;
   }
   #endregion
    #region Peculiar Methods
   /// <summary>Give the number of bits your numbers need to be contained in this range</summary>
   /// <returns>number of bits</returns>
   public int BitsWidth()
    {
      return BitsWidth(this.Min, this.Max);
    }
   /// <summary>Give the number of bits your numbers need to be contained in this range</summary>
   /// <param name="min">Minimum value</param>
   /// <param name="max">Maximum value</param>
   /// <returns>number of bits</returns>
   public static int BitsWidth(int min, int max)
    {
      // A non-negative min needs no sign bit, so max alone sets the width.
      int width = BitMover.MsbAbs(max);
      if(min >= 0)  
        return width; // handles UInt32
      // Otherwise the width is that of the larger magnitude plus one bit for the sign.
      int minWidth = BitMover.MsbAbs(min--); // You need the extra numebr for negatif signing
      if(minWidth <= width)// handles ...{-4, +4} and {-5 +5}
        return width  + 1;
      return minWidth + 1; // handles ... -8,+2}
    }
    /// <summary>Return a range of type of _BitsWidth</summary>
    /// <param name="signed">Range is signed</param>
    /// <param name="bitsWidth">Bits Width of the Range</param>
    /// <returns>RangeInt32 in the Bits Width Range</returns>
    private static RangeInt32 RangeFromWidth(bool signed, int bitsWidth)
    {
      // Widths above 32 are refused, and a width of 0 gives [0..0].
      if(bitsWidth > 32)throw new ArgumentOutOfRangeException("BitsWidth", bitsWidth, "Must be below 32 bits");
      if(bitsWidth == 0)return new RangeInt32(0,0);
      if(signed)// test if array HAS to be signed
      {
        if(bitsWidth == 32)return new RangeInt32(System.Int32.MinValue, System.Int32.MaxValue);
        // A signed width n gives [-2^(n-1) .. 2^(n-1)-1], so 8 gives [-128..127].
        int max = (1 << (bitsWidth - 1)) - 1;
        return new RangeInt32(-(max+1), max);
      }
      // Unsigned widths stop at 31 because Int32 cannot hold 2^32-1. For 31, 1 << 31 wraps to
      // Int32.MinValue and the -1 wraps to Int32.MaxValue, giving [0..2^31-1]. A width of 8 gives
      // [0..255].
      if(bitsWidth > 31)throw new ArgumentOutOfRangeException("BitsWidth", bitsWidth, "Must be below 31 bits since Int32 can never be greater than 2^31-1");
      return new RangeInt32(0, (1 << bitsWidth) - 1);
    }
    /// <summary>Number of value inside the range</summary>
    public int Length
    {
      get
      {
        // A range with a negative bound, or an inverted one, reports 0. [3..7] gives 5.
        if(Min > Max | Min < 0 | Max < 0)
          return 0;
        return (Max - Min) + 1;
      }
    }
    /// <summary>Numeric difference between Max and Min</summary>
    public int Delta
    {
      // Wraps on overflow in unchecked code: the full Int32 range gives -1.
      get{return Max - Min;}
    }
    /// <summary>Offset amount</summary>
    public double Offset
    {
      get
      {
        // Dividing by a double keeps the half: [0..7] gives 3.5. The sum itself is still int
        // addition.
        return (Max + Min) / 2d;
      }
    }
    /// <summary>Minimum with offset delta</summary>
    public int MinD
    {
      set
      {
        // Moves the range and keeps its width: [2..5] with MinD = 10 gives [10..13].
        int delta = Max - Min;
        Min = value;
        Max = delta + Min;
      }
    }
    /// <summary>Maximum with offset delta</summary>
    public int MaxD
    {
      set
      {
        // Moves the range and keeps its width: [2..5] with MaxD = 10 gives [7..10].
        int delta = Max - Min;
        Max = value;
        Min = Max - delta;
      }
    }
    
		#region Explicit Conversions
		/// <summary>Create a Range of Int32 from a RangeData</summary>
		/// <param name="range">RangeData</param>
		public static explicit operator RangeInt32(RangeData range)
    {
      // These are unboxing casts, so they throw InvalidCastException unless both bounds are boxed
      // Int32. A boxed long or double is not converted.
      return new RangeInt32((int) range.Min, (int) range.Max);
    }
    /// <summary>Create a Range of Int32 from a RangeDouble</summary>
		/// <param name="range">RangeDouble</param>
    public static explicit operator RangeInt32(RangeDouble range)
    {
      return new RangeInt32((int) range.Min, (int) range.Max);
		}
    #endregion
    #endregion
		#region Object methods Override
    /// <summary>Check the range Equivalence</summary>
    public override bool Equals(object val)
    {
      // Equal only when both bounds match and the other object is a RangeInt32.
      return (val is RangeInt32 && ((RangeInt32) val).Max == this.Max && ((RangeInt32) val).Min == this.Min);
    }
    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }
    public override string ToString()
    {
      // A one-value range prints a single number: [4..4] gives "4". The undefined [-1..-1] still
      // prints "-1:-1" so it stays recognisable.
      if(this.Delta == 0 && this.Max != -1)
        return this.Max.ToString();
      return this.Max.ToString() + ":" + this.Min.ToString() ;
    }
    /// <summary>Create a String of the Range with a certain character
    /// as Start and End of the Range</summary>
    /// <param name="bracket">Start and End delimiter</param>
    public string ToString(char bracket)
    {
      // Only these four openers get a matching closer. Any other char returns the text with no
      // delimiters.
      switch(bracket)
      {
        case '[':
          return '[' + ToString() + ']';
        case '(':
          return '(' + ToString() + ')';
        case '{':
          return '{' + ToString() + '}';
        case '<':
          return '<' + ToString() + '>';
        default:
          return ToString();
      }
    }
    
    /// <summary>Analyze a String looking for a pattern of [Max+1:Min+1]
    /// Can do offseting by just altering Max and Min back of 1 
    /// If nothing can be determined return -1 -> -1 (as undefined range)
    /// </summary>
    public static RangeInt32 ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove)
    {
      // -1:-1 is what the caller gets when nothing can be read.
      return ConvertFromString(':', source, sourceOffset, charDepth, ref charToRemove, new RangeInt32(-1,-1));
    }
    /// <summary>Analyze a String looking for a pattern of [Max+1:Min+1]
    /// Can do offseting by just altering Max and Min back of 1 
    /// If nothing can be determined return fullRange
    /// </summary>
    public static RangeInt32 ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove, RangeInt32 fullRange)
    {
      return ConvertFromString(':', source, sourceOffset, charDepth, ref charToRemove, fullRange);
    }
    /// <summary>Analyze a String looking for a pattern of [Max+1:Min+1]
    /// Can do offseting by just altering Max and Min back of 1 
    /// If nothing can be determined return fullRange
    /// </summary>
    public static RangeInt32 ConvertFromString(char separator, string source, int sourceOffset, int charDepth, ref int charToRemove, RangeInt32 fullRange)
    {
      // charDepth is capped to the characters left after sourceOffset. With none left, fullRange
      // comes back unchanged.
      if(charDepth >= source.Length - sourceOffset)
        charDepth = source.Length - sourceOffset;
      if(charDepth <= 0)
        return fullRange;
      RangeInt32 range = new RangeInt32(-1, -1);// temporary value
      bool reverseLogic = false;
      // IndexOf returns -1 when no separator is in the window. That is below sourceOffset, so it
      // takes the no-separator branch.
      int sepPos = source.IndexOf(separator, sourceOffset, charDepth);
      if(sepPos + 1 < source.Length && source[sepPos + 1] == separator)// double separator => Reverse logic
      {
        // A doubled separator costs one extra character and switches to counting from the far ends
        // of fullRange.
        charToRemove++;// We will have to take off 1 character
        reverseLogic = true;
      }
      // The code treats an unchanged charToRemove after Header.NumberOut as "no number found".
      int oldCharCnt = charToRemove;
      if(sepPos < sourceOffset)// There is no separator we can only determine if it is a min or max
      {
        // With no separator, a lone number n gives [n..n]. No number gives fullRange.
        range.Max = Header.NumberOut(source, sourceOffset, charDepth, ref charToRemove);
        if(oldCharCnt == charToRemove)// no numbers occured we can safely use specified range  [_BitOffset .. _BitOffset + _BitsWidth - 1]
          range = fullRange;// full range
        else
          range.Min = range.Max;// we dont have a separator but a min
        return range;
      }
      bool topBound = true, botBound = true;
      if(sepPos >= sourceOffset)// separator found
        {
          charToRemove++;// we will have to take off another since we use a separator
          oldCharCnt = charToRemove;
          // The text after the separator is the Min (Max:Min order). In reverse mode the read
          // starts 2 chars on, past both separators.
          range.Min = Header.NumberOut(source, sepPos + (reverseLogic ? 2 : 1), charDepth, ref charToRemove);
          botBound = (oldCharCnt == charToRemove);// we couldnt identify the Max Number
        }
      // Max is read only when there is text between sourceOffset and the separator.
      if(sepPos > sourceOffset)
        {
          oldCharCnt = charToRemove;
          range.Max = Header.NumberOut(source, sourceOffset, charDepth, ref charToRemove);
          topBound = oldCharCnt == charToRemove;// we couldnt identify the Min Number
        }
      // A side with no number falls back to the matching fullRange bound. In reverse mode Min
      // counts down from fullRange.Max: with fullRange [0..31], a 4 becomes 31 - 4 + 1 = 28.
      if(botBound)// not even 1 character as been removed -> Header.NumberOut has not located a number
        range.Min = fullRange.Min;// Use already defined Range
      else if(reverseLogic)// char has been removed, it is a number and we are doing a double separator notation
        range.Min = fullRange.Max - range.Min + 1;
      // In reverse mode Max is shifted by fullRange.Min: a 4 with fullRange.Min 8 becomes 4 - 1 +
      // 8 = 11.
      if(topBound)
        range.Max = fullRange.Max;// again we use the given value since nothing was removed
      else if(reverseLogic)
        range.Max = range.Max - 1 + fullRange.Min;// the defined range is not the original range but diplaced by Range.Min
      // An inverted result is swapped, so Min <= Max on return.
      if(range.Delta < 0)// now comes the sanity part, did we end up with an inversed range??
        range.Flip();// Just switch back Max and Min
      return range;// That's it for this part of the job
    }
   #endregion
  }
}
