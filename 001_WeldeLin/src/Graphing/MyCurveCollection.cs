/*
 * Keeps an ordered list of curves and colors each curve as it is added. By default a curve with no
 * color takes the next entry of a fixed nine-color palette. With FadeColors on, every added curve
 * is recolored as a lighter shade of its own color. Clear empties the list and restarts the
 * palette; Remove leaves the palette position alone.
 */
using System;
using System.Collections;
using System.Drawing;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for MyCurveCollection.
	/// </summary>
	public class MyCurveCollection : ICollection
	{
		private ArrayList curves = new ArrayList();
		private ArrayList curvecolors = new ArrayList();
		private IEnumerator colorenum;
		private bool fadecolors;

		public MyCurve this[int index]
		{
			get
			{
				return (MyCurve)curves[index];
			}
			set
			{
				curves[index] = value;
			}
		}

		public bool FadeColors
		{
			get
			{
				return this.fadecolors;
			}
			set
			{
				this.fadecolors = value;
			}
		}
		public MyCurveCollection()
		{
			curvecolors.Add(Color.OrangeRed);
			curvecolors.Add(Color.LawnGreen);
			curvecolors.Add(Color.CornflowerBlue);
			curvecolors.Add(Color.DarkOrchid);
			curvecolors.Add(Color.Cyan);
			curvecolors.Add(Color.DeepPink);
			curvecolors.Add(Color.Orange);
			curvecolors.Add(Color.Plum);
			curvecolors.Add(Color.Salmon);

			colorenum = curvecolors.GetEnumerator();
			// A fresh enumerator sits before the first color, so it must be advanced once before
			// Add can read Current.
			colorenum.MoveNext();
		}
		#region ICollection Members 
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}
		public bool Contains(MyCurve curve)
		{
			if (curves.Contains(curve))
				return true;
			return false; 
		}
		public int Count
		{
			get
			{
				return curves.Count;
			}
		}
		public void CopyTo(Array array, int index)
		{
		}
		public object SyncRoot
		{
			get
			{
				return curves.SyncRoot;
			}
		}
		#endregion
		#region ICollection Members 
		public void Add(MyCurve curve)
		{
			if (fadecolors)
			{
				if (curve.CurveColor.IsEmpty)
				{
					curve.CurveColor = Color.Red;
				}
				int index = curves.Add(curve);
				// Each channel rises by 20 per list position, capped at 255: a red curve added at
				// index 2 becomes (255, 40, 40). Curves that already had a color are lightened
				// too, and the result is opaque.
				int r = Math.Min(curve.CurveColor.R + index * 20, 255);
				int g = Math.Min(curve.CurveColor.G + index * 20, 255);
				int b = Math.Min(curve.CurveColor.B + index * 20, 255);
				curve.CurveColor = Color.FromArgb(r, g, b);
			}
			else
			{
				if (curve.CurveColor.IsEmpty)
				{
					curve.CurveColor = (Color)colorenum.Current;	
					curves.Add(curve);
					// Past the last palette color, Reset and MoveNext wrap to the first, so the
					// tenth uncolored curve gets OrangeRed again.
					if (!colorenum.MoveNext())
					{
						colorenum.Reset();
						colorenum.MoveNext();
					}
				}
				else
				{
					curves.Add(curve);
				}
			}
		}
		public void Remove(MyCurve curve)
		{
			curves.Remove(curve);
		}
		public void Clear()
		{
			curves.Clear();
			colorenum.Reset();
			colorenum.MoveNext();
		}
		#endregion
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return curves.GetEnumerator();
		}
		#endregion
	}
}
