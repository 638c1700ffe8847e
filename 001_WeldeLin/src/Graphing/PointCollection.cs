/*
 * Wraps an ArrayList of DataPoint objects with typed access and can hand out the X and Y
 * coordinates as separate double arrays. Those arrays are built on first read and then reused.
 * Add, Insert, Remove and the other edit methods leave them untouched, so assigning null to
 * XValues or YValues is what makes the next read rebuild them from the current points.
 */
using System;
using System.Collections;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for PointCollection.
	/// </summary>
	public class PointCollection: ICollection
	{
		ArrayList points = new ArrayList();
		double[] xvalues;
		double[] yvalues;

		public DataPoint this[int index]
		{
			get
			{
				// Any failure, such as an index out of range, is swallowed and a new point at (0,
				// 0) is returned; that point is not part of the collection.
				try
				{
					return (DataPoint)points[index];
				}
				catch{}
				return new DataPoint(0, 0);
			}
			set
			{
				points[index] = value;
			}
		}

		public double[]  XValues
		{
			get
			{
				// Built from the points present at this read: points (1, 2) and (3, 4) give {1,
				// 3}.
				if (xvalues == null)
				{
					xvalues = new double[points.Count];
					for (int i = 0; i < points.Count; i++ )
					{
						xvalues[i] = ((DataPoint)points[i]).X;
					}
				}
				return xvalues;
			}
			set
			{
				xvalues = value;
			}
		}
		public double[] YValues
		{
			get
			{
				if (yvalues == null)
				{
					yvalues = new double[points.Count];
					for (int i = 0; i < points.Count; i++ )
					{
						yvalues[i] = ((DataPoint)points[i]).Y;
					}
				}
				return yvalues;
			}
			set
			{
				yvalues = value;
			}
		}

		public void Insert(int index , DataPoint dp)
		{
			points.Insert(index, dp);
		}
		public void RemoveAt(int index)
		{
			points.RemoveAt(index);
		}

		public void RemoveRange(int index, int count)
		{
			points.RemoveRange(index, count);
		}
		public void Clear()
		{
			points.Clear();
		}

		public void AddRange(ICollection c)
		{
			// Elements are added without a type check; XValues, YValues and ToArray cast every
			// element to DataPoint.
			points.AddRange(c);
		}

		public DataPoint[] ToArray()
		{
			return (DataPoint[]) points.ToArray(typeof(DataPoint));
		}

		#region ICollection Members 
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}
		public bool Contains(DataPoint point)
		{
			if (points.Contains(point))
				return true;
			return false;
		}
		public int Count
		{
			get
			{
				return points.Count;
			}
		}
		public void CopyTo(Array array, int index)
		{
			points.CopyTo(array,index);
		}
		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
		#endregion
		#region ICollection Members 
		public void Add(DataPoint point)
		{
			points.Add(point);
		}
		public void Remove(DataPoint point)
		{
			points.Remove(point);
		}
		public int IndexOf(DataPoint point)
		{
			return points.IndexOf(point);
		}
		#endregion
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return points.GetEnumerator();
		}
		#endregion
	}
}
