/*
 * Models a closed numeric interval as a Min/Max pair of doubles. Operators with a number on the
 * left test membership, each operator using a different mix of open and closed ends. Arithmetic
 * operators shift, merge, overlap or rescale ranges about their centre. Clip and OutThrowException
 * enforce the bounds on values. Min is not forced to be at most Max, except by FlipAuto.
 */
using System;

namespace Analog.Data
{
    public struct RangeDouble
    {
        public double Min;
        public double Max;
        public RangeDouble(bool fullRange)
        {
            // With fullRange false, the range is [0,0].
            Min = fullRange ? Double.MinValue : 0;
            Max = fullRange? Double.MaxValue : 0;
        }
        public RangeDouble(double min, double max)
        {
            Min = min;
            Max = max;
        }
        public RangeDouble(double[] nums)
        {
            // An empty array gives [0,0]; otherwise the range starts at the first element and
            // widens to the smallest and largest values.
            Max = nums.Length > 0 ? nums[0] : 0;
            Min = Max;
            double num;
            foreach (double num1 in nums)
            {
                num = num1;
                if (num > Max) { Max = num; }
                if (num < Min) { Min = num; }
            }
        }
        public void Flip()
        {
            double temp = Max;
            Max = Min;
            Min = temp;
        }
        public void FlipInvert(double offset)
        {
            // Mirrors the range through x → offset − x; for example, [2,5] with offset 10 becomes
            // [5,8].
            double temp = offset - Max;
            Max = offset - Min;
            Min = temp;
        }
        public void FlipAuto()
        {
            if (Min > Max) { Flip(); }
        }
        /// <summary>
        /// Closed test, Min ≤ num ≤ Max. With the range [0,5] and num 5, == is true, != is false,
        /// &lt;= is true and &gt;= is false.
        /// </summary>
        public static bool operator ==(double num, RangeDouble range)
        {
            return (range.Min <= num) & (num <= range.Max);
        }
        public static bool operator !=(double num, RangeDouble range)
        {
            // Open interval: both ends are excluded.
            return (range.Min < num) & (num < range.Max);
        }
        public static bool operator <=(double num, RangeDouble range)
        {
            // Half-open: Min is excluded and Max is included.
            return (range.Min < num) & (num <= range.Max);
        }
        public static bool operator >=(double num, RangeDouble range)
        {
            // Half-open: Min is included and Max is excluded.
            return (range.Min <= num) & (num < range.Max);
        }
        public static bool operator >(double num, RangeDouble range)
        {
            return num > range.Max;
        }
        public static bool operator <(double num, RangeDouble range)
        {
            return num < range.Min;
        }
        public static RangeDouble operator +(RangeDouble range, double num)
        {
            return new RangeDouble(range.Min + num, range.Max + num);
        }
        public static RangeDouble operator +(double num, RangeDouble range)
        {
            return new RangeDouble(range.Min + num, range.Max + num);
        }
        public static RangeDouble operator +(RangeDouble r1, RangeDouble r2)
        {
            // Smallest range covering both inputs.
            return new RangeDouble(Math.Min(r1.Min, r2.Min), Math.Max(r1.Max, r2.Max));
        }
        public static RangeDouble operator -(RangeDouble range, double num)
        {
            return new RangeDouble(range.Min - num, range.Max - num);
        }
        public static RangeDouble operator -(double num, RangeDouble range)
        {
            // Reflects the range, so both ends swap; for example, 10 − [2,3] = [7,8].
            return new RangeDouble(num - range.Max, num - range.Min);
        }
        public static RangeDouble operator -(RangeDouble r1, RangeDouble r2)
        {
            // Overlap of the two ranges; disjoint inputs give Min > Max, for example [0,2] − [5,6]
            // = [5,2].
            return new RangeDouble(Math.Max(r1.Min, r2.Min), Math.Min(r1.Max, r2.Max));
        }
        public static RangeDouble operator *(double scale, RangeDouble range)
        {
            // Rescales width by scale while keeping the centre: [0,10] with scale 2 gives weights
            // 1.5 and −0.5, so the result is [−5,15]. A negative scale swaps the ends, and 0
            // collapses the range to its centre.
            double increment = (1 + scale) / 2;
            double decrement = (1 - scale) / 2;
            double temp = range.Min * increment + range.Max * decrement;
            double max = range.Max * increment + range.Min * decrement;
            return new RangeDouble(temp, max);
        }
        public static RangeDouble operator *(RangeDouble range, double scale)
        {
            double increment = (1 + scale) / 2;
            double decrement = (1 - scale) / 2;
            double temp = range.Min * increment + range.Max * decrement;
            double max = range.Max * increment + range.Min * decrement;
            return new RangeDouble(temp, max);
        }
        public static RangeDouble operator *(RangeDouble r1, RangeDouble r2)
        {
            // Multiplies the matching ends.
            return new RangeDouble(r1.Min * r2.Min, r1.Max * r2.Max);
        }
        public double OutThrowException(double num)
        {
            // Returns num unchanged, so a bound check can be used inline.
            RangeDouble.OutThrowException(num, Min, Max);
            return num;
        }
        public double OutThrowException(double num, string message)
        {
            RangeDouble.OutThrowException(num, Min, Max, message);
            return num;
        }
        public static void OutThrowException(double num, double min, double max)
        {
            // Bounds are inclusive; the message puts !< on the side that was crossed.
            if (min > num)
            {
                throw new ArgumentOutOfRangeException("num", min + " !< " + num + " < " + max);
            }
            else if (num > max)
            {
                throw new ArgumentOutOfRangeException("num", min + " < " + num + " !< " + max);
            }
        }
        public static void OutThrowException(double num, double min, double max, string message)
        {
            if (min > num)
            {
                throw new ArgumentOutOfRangeException("num", message + " " + min + " !< " + num + " < " + max);
            }
            else if (num > max)
            {
                throw new ArgumentOutOfRangeException("num", message + " " + min + " < " + num + " !< " + max);
            }
        }
        public bool Clip(ref double num)
        {
            return Clip(ref num, Min, Max);
        }
        public bool Clip(ref double[] nums)
        {
            return Clip(ref nums, Min, Max);
        }
        /// <summary>
        /// Moves num onto the nearer crossed bound and reports whether it changed.
        /// </summary>
        public static bool Clip(ref double num, double min, double max)
        {
            if (min > num)
            {
                num = min; return true;
            }
            else if (num > max)
            {
                num = max; return true;
            }
            return false;
        }
        public static bool Clip(ref double[] nums, double min, double max)
        {
            bool res = false;
            double num = 0;
            // Each element is tested against both bounds separately; the result is true if any
            // element changed.
            for (int i = 0; i < nums.Length; i++)
            {
                num = nums[i];
                if (min > num)
                {
                    nums[i] = min; res = true;
                }
                if (num > max)
                {
                    nums[i] = max; res = true;
                }
            }
            return res;
        }
        public double Delta
        {
            get
            {
                return Max - Min;
            }
        }
        public double Offset
        {
            get
            {
                // Midpoint of the range.
                return (Max + Min) / 2;
            }
        }
        public int MinD
        {
            // Moves the range so that Min equals value, keeping its width.
            set
            {
                double delta = Max - Min;
                Min = value;
                Max = delta + Min;
            }
        }
        public int MaxD
        {
            // Moves the range so that Max equals value, keeping its width.
            set
            {
                double delta = Max - Min;
                Max = value;
                Min = Max - delta;
            }
        }
        public static explicit operator RangeDouble(RangeData range)
        {
            return new RangeDouble(Convert.ToDouble(range.Min), Convert.ToDouble(range.Max));
        }
        public static explicit operator RangeDouble(RangeInt32 range)
        {
            return new RangeDouble(range.Min, range.Max);
        }
        #region object overrides
        public override bool Equals(object val)
        {
            // Equal only when both ends match exactly.
            return (val is RangeDouble) && ((RangeDouble)val).Max == Max && ((RangeDouble)val).Min == Min;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            // Written in the form Max:Min, with Max first.
            return Max.ToString() + ":" + Min.ToString();
        }
        #endregion
    }
}
