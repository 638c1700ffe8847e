/*
 * Bundles one named curve's data points with the style used to show it: marker shape, color, dash
 * style, tension, line width and whether points may be dragged. The constructors differ only in
 * how many of these they set, and anything left out keeps its field default. An unset color stays
 * empty, which MyCurveCollection.Add treats as a request to pick one; the marker stays None, the
 * width 1 and the tension 0. The curve keeps a reference to its PointCollection, not a copy, so
 * edits made through either side show up in both.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for MyCurve.
	/// </summary>
	public class MyCurve
	{
		/// <summary>
		/// None is the marker style for every constructor that takes no style argument.
		/// </summary>
		public enum PointType
		{
			Cross,
			Circle,
			Diamond,
			None
		}

		private PointCollection points;
		private bool dragpoints;
		private PointType pointstyle = PointType.None;
		private string name;
		private Color curvecolor;
		private DashStyle linestyle;
		private float tension;
		private float width = 1.0f;

		//Constructor if only name is available
		public MyCurve(string name)
		{
			// Starts with an empty collection, so Points is not null after this constructor.
			points = new PointCollection();
			this.Name = name;

		}	
		//Constructor if point collection is given
		public MyCurve(string name, PointCollection datapoints)
		{	
			// Stores the caller's collection itself; a null argument leaves Points null.
			points = datapoints;
			this.Name = name;
		}
		//Full constructor with optional params
		public MyCurve(string name,
			PointCollection datapoints,
			PointType style,
			DashStyle linestyle,
			float tension,
			float width)
		{
			// Color is not set here, so it stays empty and MyCurveCollection.Add will fill it in.
			points = datapoints;
			this.name = name;
			this.pointstyle = style;
			this.linestyle = linestyle;
			this.width = width;
			this.tension = tension;
		}
		//Full constructor with optional params
		public MyCurve(string name,
			PointCollection datapoints,
			PointType style,
			Color linecolor,
			DashStyle linestyle,
			float tension,
			float width)
		{
			points = datapoints;
			this.name = name;
			this.pointstyle = style;
			this.curvecolor = linecolor;
			this.linestyle = linestyle;
			this.width = width;
			this.tension = tension;
		}
		//Full constructor with optional params - including dragPoints
		public MyCurve(string name,
			PointCollection datapoints,
			PointType style,
			Color linecolor,
			DashStyle linestyle,
			float tension,
			float width,
			bool dragpoints)
		{
			points = datapoints;
			this.name = name;
			this.pointstyle = style;
			this.curvecolor = linecolor;
			this.linestyle = linestyle;
			this.width = width;
			this.tension = tension;
			this.dragpoints = dragpoints;
		}

		#region Properties
		public PointCollection Points
		{
			get
			{
				return points;
			}
			set
			{
				points = value;
			}
		}
		/// <summary>
		/// When this property is set, the user can			
		/// drag the points in the displayed graph
		/// </summary>
		public bool DragPoints
		{
			get
			{
				return dragpoints;
			}
			set
			{
				dragpoints = value;
			}
		}
		public PointType PointStyle
		{
			get
			{
				return pointstyle;
			}
			set
			{
				pointstyle = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public Color CurveColor
		{
			get
			{
				return curvecolor;
			}
			set 
			{
				curvecolor = value;
			}
		} 

		public DashStyle LineStyle
		{
			get
			{
				return linestyle;
			}
			set
			{
				linestyle = value;
			}
		}
		public float Tension
		{
			get
			{
				return tension;
			}
			set
			{
				tension = value;
			}
		}
		public float Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}
		#endregion
	}
}
