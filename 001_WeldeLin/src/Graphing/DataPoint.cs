/*
 * Holds one mutable pair of double coordinates; PointCollection stores these and copies their X
 * and Y into its value arrays.
 */
namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for DataPoint.
	/// </summary>
	public class DataPoint
	{
		private double xval;
		private double yval;
		
		public double X
		{
			get
			{
				return xval;
			}
			set
			{
				xval = value;
			}
		}

		public double Y
		{
			get
			{
				return yval;
			}
			set
			{
				yval = value;
			}
		}
		public DataPoint(double x, double y)
		{
			xval = x;
			yval = y;
		}
	}
}
