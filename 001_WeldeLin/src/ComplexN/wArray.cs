using System;

namespace Analog.ComplexN
{
	/// <summary>
	/// wArray is the frequency vector (w) that ComplexArr is built on: Size frequencies from min to
	/// max, spaced logarithmically or linearly, and the sampling frequency they belong to.
	/// </summary>
	[Serializable]
	public class wArray
	{
		private double samplingfreq;
		private double[] w;

		public wArray(double samplingFreq, int n, wArrayType type, double min, double max)
		{
			samplingfreq = samplingFreq;
			w = new double[n];
			for(int i=0;i<n;i++)
			{
				double t = n > 1 ? (double)i/(n-1) : 0;
				if(type == wArrayType.logarithmic)
					w[i] = min*Math.Pow(max/min,t);
				else
					w[i] = min + (max-min)*t;
			}
		}
		public int Size
		{
			get
			{
				return w.Length;
			}
		}
		public double[] Array
		{
			get
			{
				return w;
			}
		}
		public double SamplingFreq
		{
			get
			{
				return samplingfreq;
			}
		}
	}
}
