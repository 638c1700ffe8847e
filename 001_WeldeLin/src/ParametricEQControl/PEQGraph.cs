/*
 * Draws a parametric equalizer of up to 15 bands, each with a response curve and a drag handle,
 * plus a composite curve that sums them. Band settings sit in parallel 15-entry arrays indexed by
 * slot, and dragpoints, datapoints and the curves lists grow in the same slot order. A drag runs
 * from dp_MouseDown through PEQGraph_MouseMove to MoveDataPoint, which writes the slot's arrays
 * and calls PaintCurves. PaintCurves loads scalar working fields, has GetCurvePoints evaluate the
 * slot's coefficients on a shared logarithmic grid, and has compositecalc replace the slot's old
 * share of net. composite turns net into the filled composite curve, and a 50 ms timer with
 * moveflag throttles drag steps.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using WeldeLin.Graphing;
using WeldeLin;
using Analog.ComplexN;

namespace ParametricEQControl
{
    /// <summary>
    /// Summary description for PEQGraph.
    /// </summary>
    public class PEQGraph : WeldeLin.Graphing.Graph 
	{
        /// <summary>
        /// Handle colors by slot; the constructor adds 15, one for each slot, and a band's handle
        /// takes the entry at its own index.
        /// </summary>
        public ArrayList mycurvecolors = new ArrayList();
        private System.ComponentModel.Container components;
        /// <summary>
        /// Response curve of each band, in slot order, so curves[i] belongs to datapoints[i] and
        /// dragpoints[i].
        /// </summary>
        public System.Collections.ArrayList curves = new System.Collections.ArrayList();
        /// <summary>
        /// Curves for the two first-order sections of a type 11 band; PaintCurves adds them to the
        /// graph only while the slot has type 11.
        /// </summary>
        public System.Collections.ArrayList curves1 = new System.Collections.ArrayList();
        public System.Collections.ArrayList curves2 = new System.Collections.ArrayList();
        /// <summary>
        /// Shared frequency grid, running from xminvalue up to floor((FS - 1) / 2) in numofpoints
        /// logarithmic steps. Every response and compositedata entry is evaluated on it, so the
        /// entries line up point by point.
        /// </summary>
        Analog.ComplexN.wArray warr;

        /// <summary>
        /// The z^-1 and z^-2 arrays for the grid, built lazily by GetCurvePoints and
        /// FirstorderCurvePoints; Repaintcurves can null them so that they are rebuilt.
        /// </summary>
        Analog.ComplexN.ComplexArr zminusone;
        Analog.ComplexN.ComplexArr zminustwo;
        

        /// <summary>
        /// While true, compositecalc does not subtract the slot's previous contribution from net,
        /// because the band is new; compositecalc and the timer tick both reset it to false.
        /// </summary>
        public bool addflag = true;
        /// <summary>
        /// Sample rate used for every coefficient set and for the grid's upper limit: 44100 gives
        /// floor(44099 / 2) = 22049.
        /// </summary>
        public double FS = 44100;
        /// <summary>
        /// Working type code of the band being drawn, 0 to 12, matching the switch in
        /// GetCurvePoints.
        /// </summary>
        public int type = 0;
        /// <summary>
        /// Working copies of one band's settings. Callers load them from the slot arrays before
        /// GetCurvePoints or PaintCurves reads them.
        /// </summary>
        public double Frequency;
        public double Boost;
        public double Gain;
        public double Q = 0.71;
        public double ripple = 1;
        /// <summary>
        /// Counts addfilter calls and picks the default frequency of each new band, so it keeps
        /// growing even when no band is created.
        /// </summary>
        public int addindex;
        /// <summary>
        /// Started on handle press with a 50 ms interval; each tick clears moveflag so that one
        /// more drag step and composite redraw can run.
        /// </summary>
        System.Windows.Forms.Timer moveTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// While true, compositecalc takes the slot out of net and adds nothing back;
        /// PEQGraph_MouseMove resets it to false on every move.
        /// </summary>
        public bool removeflg = false;
        /// <summary>
        /// Main handles, paired by index with the band values in datapoints.
        /// </summary>
        public ArrayList dragpoints = new ArrayList();
        public ArrayList datapoints = new ArrayList();
        /// <summary>
        /// Handle whose centre node was pressed; PEQGraph_MouseMove drags it until dp_MouseUp
        /// clears it.
        /// </summary>
        public DragPoint lastclickedpoint;
        /// <summary>
        /// Set instead of lastclickedpoint when the press lands off the centre node; dp_MouseUp
        /// clears it.
        /// </summary>
        public DragPoint lastclickedsubpoint;
        /// <summary>
        /// Highest slot in use; addfilter stops adding once it reaches 14, and it also picks the
        /// new band's handle color.
        /// </summary>
        public int indexvalue;
        /// <summary>
        /// Second handles and their values, one for each of the 15 slots, created by
        /// bypasspontsinit. OnPaint draws them only for type 11 slots, and dragging one sets
        /// FrequencyNextarray.
        /// </summary>
        public ArrayList dragpointsfirst = new ArrayList();
        public ArrayList datapointsfirst = new ArrayList();
        public ArrayList bypassedpoints = new ArrayList();
        /// <summary>
        /// Per-slot flag that stops PEQGraph_MouseMove from dragging that slot's second handle.
        /// </summary>
        public bool[] bypassedindex = new bool[15];
        /// <summary>
        /// Default frequency of the next band placed by addfilter without a given point; the
        /// positioned path also requires it to be nonzero.
        /// </summary>
        int xpos = 90;
        /// <summary>
        /// Stored settings of each slot; MoveDataPoint, Repaintcurves and IIR_FirstOrderParams copy
        /// from these into the working fields.
        /// </summary>
        public double[] Frequencyarray = new double[15];
        public double[] Boostarray = new double[15];
        public double[] Gainarray = new double[15];
        public int[] Typearray = new int[15];
        public double[] Qarray = new double[15];
        public double[] Ripplearray = new double[15];
        /// <summary>
        /// Grid size. composite and compositecalc index net from 0 to numofpoints - 1, so the value
        /// must not exceed net's 325 entries.
        /// </summary>
        public int numofpoints = 325;
        /// <summary>
        /// Second cutoff frequency, second gain and section pairing code of a type 11 band.
        /// IIR_FirstOrderParams maps codes 0 to 3 to low/low, low/high, high/low and high/high.
        /// </summary>
        public double[] FrequencyNextarray = new double[15];
        public double[] GainNextarray = new double[15];
        public int[] TypeNextarray = new int[15];

        /// <summary>
        /// Enable flags of the first and second first-order sections of each slot.
        /// </summary>
        public bool[] FirstActive = new bool[15];
        public bool[] SecondActive = new bool[15];
        /// <summary>
        /// Raw coefficients of the current type 12 band, copied from the coeff arrays by
        /// IIR_FirstOrderParams and MoveDataPoint.
        /// </summary>
        public double iircoeffa1 = 0;
        public double iircoeffa2 = 0;
        public double iircoeffb0 = 0;
        public double iircoeffb1 = 0;
        public double iircoeffb2 = 0;
        /// <summary>
        /// Stored raw coefficients of each slot for type 12. The constructor sets B0 to 1 and
        /// leaves the rest at 0.
        /// </summary>
        public double[] coeffa1arr = new double[15];
        public double[] coeffa2arr = new double[15];
        public double[] coeffb0arr = new double[15];
        public double[] coeffb1arr = new double[15];
        public double[] coeffb2arr = new double[15];
        /// <summary>
        /// Working parameters of the first-order pair, loaded by IIR_FirstOrderParams and passed to
        /// FilterMath.FirstOrderFilters.
        /// </summary>
        public double Frequency1 = 100;
        public double Frequency2 = 100;
        public double Gain1 = 0;
        public double Gain2 = 0;
        public bool Active1 = true;
        public bool Active2 = true;
        public FirstOrderType first1type = FirstOrderType.lowpass;
        public FirstOrderType first2type = FirstOrderType.lowpass;
        public int ftype = 4;
        /// <summary>
        /// One-shot request for type 12: the next GetCurvePoints call pushes the stored coefficient
        /// arrays into fc and clears it.
        /// </summary>
        public bool loadflg = false;
        /// <summary>
        /// Handle most recently entered by the mouse; PEQGraph_MouseMove uses it to choose the
        /// cursor.
        /// </summary>
        public DragPoint lasthoveredpoint;
        /// <summary>
        /// Shows or hides the composite curve and its fill, and gates PaintCurves' update of net.
        /// </summary>
        public bool compositeflag = true;
        Analog.ComplexN.ComplexArr result;
        /// <summary>
        /// Last response computed by GetCurvePoints. compositecalc stores this reference for the
        /// slot, so it must run right after GetCurvePoints for the same slot.
        /// </summary>
        Analog.ComplexN.ComplexArr data;
        Analog.ComplexN.ComplexArr data1;
        Analog.ComplexN.ComplexArr data2;
        /// <summary>
        /// Response of each slot that is currently counted in net, kept so that it can be
        /// subtracted again. Entry 0 also supplies the x values of the composite curve.
        /// </summary>
        public Analog.ComplexN.ComplexArr[] compositedata = new ComplexArr[15];
        /// <summary>
        /// Pixel positions of the composite curve, built by composite and used by DrawCurve to
        /// outline the fill.
        /// </summary>
        System.Drawing.PointF[] points;
        public WeldeLin.Graphing.MyCurve compositecurve = new WeldeLin.Graphing.MyCurve("composite", new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, System.Drawing.Color.Red, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, 1.95f);
        /// <summary>
        /// Curves created by External_AddFilter; the same objects are also appended to curves,
        /// curves1 and curves2.
        /// </summary>
        public WeldeLin.Graphing.MyCurve[] filtercurve = new WeldeLin.Graphing.MyCurve[15];
        public WeldeLin.Graphing.MyCurve[] firstordercurve1 = new WeldeLin.Graphing.MyCurve[15];
        public WeldeLin.Graphing.MyCurve[] firstordercurve2 = new WeldeLin.Graphing.MyCurve[15];
        /// <summary>
        /// Running sum, at each grid point, of the AbsArray values of every counted slot; the
        /// composite curve plots it.
        /// </summary>
        double[] net = new double[325];
        /// <summary>
        /// Coefficient set of each slot, as last produced by GetCurvePoints.
        /// </summary>
        public WeldeLin.FilterCoefficients[] fc = new WeldeLin.FilterCoefficients[15];
        public WeldeLin.Graphing.PointCollection[] points1 = new WeldeLin.Graphing.PointCollection[15];
        public WeldeLin.Graphing.PointCollection[] points2 = new WeldeLin.Graphing.PointCollection[15];
        public int movingindex;
        public int movingindex1;
        /// <summary>
        /// Index of the most recently added band; Repaintcurves redraws slots 0 up to this value.
        /// </summary>
        public int addedindex;
        public bool filteradded = false;
        /// <summary>
        /// True while drag steps and composite redraws wait for the next timer tick; dp_MouseDown
        /// sets it, so the first step follows the first tick.
        /// </summary>
        public bool moveflag = false;
        /// <summary>
        /// Slot of the handle last pressed, or of the band last added.
        /// </summary>
        public int Removeindex;
        /// <summary>
        /// Grid start that Repaintcurves compares with xminvalue to decide whether to rebuild the
        /// cached grid.
        /// </summary>
        public double oldxmin;
        /// <summary>
        /// Per-band multiplier applied to type, boost and gain in Repaintcurves and PaintCurves; 0
        /// turns a band into a flat type 0 curve with no boost or gain, and 1 leaves it unchanged.
        /// It starts at 1 for every slot.
        /// </summary>
        public double[] b = new double[15];
        
        public PEQGraph()
        {
            // Double buffering with all painting in WM_PAINT prevents flicker while handles are
            // dragged.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// This call is required by the Windows Form Designer.
			InitializeComponent();
            this.Resize += new EventHandler(PEQGraph_Resize);
            // Fifteen colors, one for each slot that addfilter or External_AddFilter can create.
            mycurvecolors.Add(System.Drawing.Color.Fuchsia);
            mycurvecolors.Add(System.Drawing.Color.DarkKhaki);
            mycurvecolors.Add(System.Drawing.Color.Gold);
            mycurvecolors.Add(System.Drawing.Color.Blue);
            mycurvecolors.Add(System.Drawing.Color.DarkSalmon);
            mycurvecolors.Add(System.Drawing.Color.PaleGreen);
            mycurvecolors.Add(System.Drawing.Color.Firebrick);
            mycurvecolors.Add(System.Drawing.Color.PeachPuff);
            mycurvecolors.Add(System.Drawing.Color.Turquoise);
            mycurvecolors.Add(System.Drawing.Color.Plum);
            mycurvecolors.Add(System.Drawing.Color.DarkGoldenrod);
            mycurvecolors.Add(System.Drawing.Color.Green);
            mycurvecolors.Add(System.Drawing.Color.Yellow);
            mycurvecolors.Add(System.Drawing.Color.Tomato);
            mycurvecolors.Add(System.Drawing.Color.DarkOrchid);
            // Set the default graph settings
            XMinimumValue = 20;
            // These run after InitializeComponent, so they replace the axis limits it set.
            XMaximumValue = 30;
            YMinimumValue = -18;
            YMaximumValue = 18;
            SetScaleX = scale.Log;

            // Add a single data point
            datapoints.Add(new DataPoint(90, 0));
            // And the corresponding drag point
            DragPoint dp = new DragPoint(this, "pointWE", new Size(8, 8));
            dragpoints.Add(dp);
            // Slot 0 exists from the start at 90 with no boost, so the graph always has one band.
            Typearray[0] = type;
            Qarray[0] = Q;
            // Set starting color
            dp.StartColor = (Color)mycurvecolors[0];
            // Check if the user is going to move the drag point
            dp.MouseDown += new MouseEventHandler(dp_MouseDown);
            dp.MouseUp+=new MouseEventHandler(dp_MouseUp);
            dp.MouseEnter += new MouseEventHandler(dp_MouseEnter);



            this.Resize += new EventHandler(PEQGraph_Resize);
            // Every slot gets a response on the same grid as its starting entry in compositedata,
            // a multiplier of 1 and a B0 of 1. Each pass builds warr with the same arguments.
            for (int i = 0; i < 15; i++)
            {
                warr = new Analog.ComplexN.wArray(FS, numofpoints, Analog.ComplexN.wArrayType.logarithmic, this.xminvalue, Math.Floor((FS - 1.0) / 2.0));
                compositedata[i] = new Analog.ComplexN.ComplexArr(warr, 0.0);
                 b[i] = 1;
                 coeffb0arr[i] = 1;
            }
            // Order matters: CreateCurves draws slot 0 before bypasspontsinit creates the second
            // handles.
            CreateCurves();
            bypasspontsinit();
        }
        void dp_MouseEnter(object sender, MouseEventArgs e)
        {
            // Remembered so that a later mouse move can pick the cursor for the handle under the
            // pointer.
            lasthoveredpoint = (DragPoint)sender;
        }
        /// <summary>
        /// Creates the second handle for every slot. The same DragPoint goes into both
        /// bypassedpoints and dragpointsfirst; PEQGraph_MouseMove skips it only while bypassedindex
        /// marks its slot.
        /// </summary>
        public void bypasspontsinit()
        {
            for (int n = 0; n < 15; n++)
            {
                DragPoint dp1 = new DragPoint(this, "point", new Size(8, 8));
                bypassedpoints.Add(dp1);
                dragpointsfirst.Add(dp1);
                DataPoint dp = new DataPoint(0, 0);
                datapointsfirst.Add(dp);
                // No second handle starts out blocked from dragging.
                bypassedindex[n] = false;
            }
        }
        private void PEQGraph_Resize(object sender, EventArgs e)
        {
            // Handle centres and the composite's pixel points depend on the control size, so both
            // are recomputed from the stored values.
            UpdatePoints();
            composite();
        }
        public void UpdatePoints()
        {
            // For each DragPoint, update the center
            
            foreach (DragPoint dp in dragpoints)
            {
                // IndexOf relies on the two lists being parallel: the handle's index is the index
                // of its value.
                int index1 = dragpoints.IndexOf(dp);
                dp.Center = ValueToPixelPosition((DataPoint)datapoints[index1]);
            }
            foreach (DragPoint dp in dragpointsfirst)
            {
                int index1 = dragpointsfirst.IndexOf(dp);
                dp.Center = ValueToPixelPosition((DataPoint)datapointsfirst[index1]);
            }
            // Invalidate triggers OnPaint, which draws the handles at their new centres.
            this.Invalidate();
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Note that drag point drawing must reside in here within the Paint event
            int i = 0;
            foreach (DragPoint dp in dragpoints)
            {
                // Clipping to the plot area inside the padding keeps handles from being drawn over
                // the axes.
                e.Graphics.SetClip(new Rectangle(lpad + 1, tpad + 1, Size.Width - lpad - rpad + 1, Size.Height - tpad - bpad + 1));
                // Types 0 to 4 are named "pointWE", which makes PEQGraph_MouseMove show a
                // horizontal resize cursor over their side nodes. Typearray is indexed by list
                // position, so no more than 15 handles may be listed.
                if (Typearray[i] == 2 || Typearray[i] == 0 || Typearray[i] == 1 || Typearray[i] == 3 || Typearray[i] == 4)
                {
                    ((DragPoint)dragpoints[i]).Name = "pointWE";
                }
                else
                {
                    ((DragPoint)dragpoints[i]).Name = "point";
                }
                dp.drawpoints(e.Graphics);
                i++;
            }
            int i1 = 0;
            foreach (DragPoint dp in dragpointsfirst)
            {
                e.Graphics.SetClip(new Rectangle(lpad + 1, tpad + 1, Size.Width - lpad - rpad + 1, Size.Height - tpad - bpad + 1));
                // A second handle appears only for a type 11 slot, whose pair has two cutoff
                // frequencies.
                if (Typearray[i1] == 11)
                {
                    dp.drawpoints(e.Graphics);
                }
                i1++;
            }

        }
        private WeldeLin.Graphing.PointCollection GetCurvePoints(int i,double FS, int type, double freqmax, double q, double boost, double gain)
        {
            // Types 0 to 2 use boost and q, types 3 and 4 use q, types 5 to 8 use only frequency
            // and gain, and types 9 and 10 add the ripple field. Any other code leaves fc[i] as it
            // was.
            switch(type)
            {
                case 0:
                    fc[i] = WeldeLin.FilterMath.Peaking(boost, freqmax, q, gain, FS);
                    break;
                case 1:
                    fc[i] = WeldeLin.FilterMath.LowShelf(boost, freqmax, q, gain, FS);
                    break;
                case 2:
                    fc[i] = WeldeLin.FilterMath.HighShelf(boost, freqmax, q, gain, FS);
                    break;
                case 3:
                    fc[i] = WeldeLin.FilterMath.GeneralLowPass(freqmax, q, gain, FS);
                    break;
                case 4:
                    fc[i] = WeldeLin.FilterMath.GeneralHighPass(freqmax, q, gain, FS);
                    break;
                case 5:
                    fc[i] = WeldeLin.FilterMath.ButterWorthLowPass(freqmax, gain, FS);
                    break;   
                case 6:
                    fc[i] = WeldeLin.FilterMath.ButterWorthHighPass(freqmax, gain, FS);
                    break;
                case 7:
                    fc[i] = WeldeLin.FilterMath.BesselLowPass(freqmax, gain, FS);
                    break;
                case 8:
                    fc[i] = WeldeLin.FilterMath.BesselHighPass(freqmax, gain, FS);
                    break;
                case 9:
                    fc[i] = WeldeLin.FilterMath.ChebyshevLowPass(freqmax, gain, ripple, FS);
                    break;
                case 10:
                    fc[i] = WeldeLin.FilterMath.ChebyshevHighPass(freqmax, gain, ripple, FS);
                    break;
                case 11:
                    // Type 11 reads its settings from the working fields rather than the
                    // parameters, so IIR_FirstOrderParams must have run for this slot first.
                    fc[i] = WeldeLin.FilterMath.FirstOrderFilters(Frequency, first1type, Frequency2, first2type, Gain1, Gain2, Active1, Active2, FS);
                    break;
                // Type 12 keeps raw coefficients. With loadflg set, the stored arrays are pushed
                // into fc[i] once and the flag is cleared; otherwise the current fc[i] is copied
                // back into the arrays. A slot not drawn before has no fc[i] yet and takes the
                // stored arrays as with loadflg.
                case 12:
                    if (loadflg == true || fc[i] == null)
                    {
                        loadflg = false;
                        if (fc[i] == null)
                        {
                            fc[i] = new WeldeLin.FilterCoefficients();
                        }
                        fc[i].A1 = coeffa1arr[i];
                        fc[i].A2 = coeffa2arr[i];
                        fc[i].B0 = coeffb0arr[i];
                        fc[i].B1 = coeffb1arr[i];
                        fc[i].B2 = coeffb2arr[i];
                    }
                    else
                    {
                        coeffa1arr[i] = fc[i].A1;
                        coeffa2arr[i] = fc[i].A2;
                        coeffb0arr[i] = fc[i].B0;
                        coeffb1arr[i] = fc[i].B1;
                        coeffb2arr[i] = fc[i].B2;
                    }
                    break;
            }

            // The grid and the z arrays are built only when missing, so every curve shares one
            // grid until Repaintcurves drops it.
            if (warr == null)
            {
                warr = new Analog.ComplexN.wArray(FS, numofpoints, Analog.ComplexN.wArrayType.logarithmic, this.xminvalue, Math.Floor((FS - 1.0) / 2.0));
            }
            if (zminusone == null)
            {
                zminusone = new Analog.ComplexN.ComplexArr(warr, -1);
            }
            if (zminustwo == null)
            {
                zminustwo = new Analog.ComplexN.ComplexArr(warr, -2);
            }

            // The coefficients are evaluated at each grid frequency with the z^-1 and z^-2 arrays;
            // the result stays in data for compositecalc.
            result = new Analog.ComplexN.ComplexArr(warr);
            data = new Analog.ComplexN.ComplexArr(warr, 0);
            data *= result.Polinomial(fc[i].A1, fc[i].A2, fc[i].B0, fc[i].B1, fc[i].B2, zminusone, zminustwo);





            WeldeLin.Graphing.PointCollection pc = new WeldeLin.Graphing.PointCollection();

            // One point per grid frequency: x is the frequency in Hz, y the AbsArray value, so a
            // 325-point grid gives 325 points.
            for (int n = 0; n < warr.Size; n++)
            {
                pc.Add(new WeldeLin.Graphing.DataPoint(data.wArray[n], data.AbsArray[n]));
            }

            return pc;
        }
        private void FirstorderCurvePoints(int index)
        {
            // Builds one response per section of a type 11 band. Each call to FirstOrderFilters
            // switches off the other section, so each curve shows one section alone.
            points1[index] = new WeldeLin.Graphing.PointCollection();
            points2[index] = new WeldeLin.Graphing.PointCollection();
            points1[index].Clear();
            points2[index].Clear();
            WeldeLin.FilterCoefficients fc1 = null;
            WeldeLin.FilterCoefficients fc2 = null;

            // The frequencies come from the slot arrays, but the section types, gains and flags
            // come from the working fields that IIR_FirstOrderParams set for this slot.
            fc1 = WeldeLin.FilterMath.FirstOrderFilters(Frequencyarray[index], first1type, FrequencyNextarray[index], first2type, Gain1, Gain2, Active1, false, FS);
            fc2 = WeldeLin.FilterMath.FirstOrderFilters(Frequencyarray[index], first1type, FrequencyNextarray[index], first2type, Gain1, Gain2, false, Active2, FS);

            if (warr == null)
            {
                warr = new Analog.ComplexN.wArray(FS, numofpoints, Analog.ComplexN.wArrayType.logarithmic, this.xminvalue, Math.Floor((FS - 1.0) / 2.0));
            }
            if (zminusone == null)
            {
                zminusone = new Analog.ComplexN.ComplexArr(warr, -1);
            }
            if (zminustwo == null)
            {
                zminustwo = new Analog.ComplexN.ComplexArr(warr, -2);
            }

            result = new Analog.ComplexN.ComplexArr(warr);
            data1 = new Analog.ComplexN.ComplexArr(warr, 0);
            data1 *= result.Polinomial(fc1.A1, fc1.A2, fc1.B0, fc1.B1, fc1.B2, zminusone, zminustwo);

            data2 = new Analog.ComplexN.ComplexArr(warr, 0);
            data2 *= result.Polinomial(fc2.A1, fc2.A2, fc2.B0, fc2.B1, fc2.B2, zminusone, zminustwo);

            for (int n = 0; n < warr.Size; n++)
            {
                points1[index].Add(new WeldeLin.Graphing.DataPoint(data1.wArray[n], data1.AbsArray[n]));
                points2[index].Add(new WeldeLin.Graphing.DataPoint(data2.wArray[n], data2.AbsArray[n]));
            }
        }

        protected override void DrawCurve(WeldeLin.Graphing.MyCurve curve, Graphics g)
        {
            // The base draws the line first; the translucent fill is painted over it afterwards.
            base.DrawCurve(curve, g);
                if (curve.Name == "composite")
                {
                    // Add the two points that pull the line down at the right and left ends of the graph
                    GraphicsPath path = new GraphicsPath();
                    // The closed path runs along the curve, down to the bottom-right corner,
                    // across to the bottom-left, then back to the first point, so that the area
                    // under the curve is filled.
                    path.AddLines(this.points);
                    path.AddLine(this.points[this.points.Length - 1], new Point(drawspace.Right, drawspace.Bottom));
                    path.AddLine(new Point(drawspace.Right, drawspace.Bottom), new Point(drawspace.Left, drawspace.Bottom));
                    path.CloseFigure();
                    // Render the curve (and closing points) with a gradient fill
                    LinearGradientBrush brush = new LinearGradientBrush(drawspace, Color.FromArgb(100, Color.White), Color.FromArgb(100, Color.CornflowerBlue), 45.0F);
                    if (compositeflag == true)
                    {
                        // Render the composite curvee with a fill below it
                        g.FillPath(brush, path);
                    }
                }
        }
        private void InitTransferFunction()
        {
            // The grid is built with Frequency in the sample-rate position and 100 points, so its
            // upper limit is floor((Frequency - 1) / 2); for example, 1000 gives 499.
            warr = new Analog.ComplexN.wArray(Frequency, 100, Analog.ComplexN.wArrayType.logarithmic, this.XMinimumValue, Math.Floor((Frequency - 1.0) / 2.0));
            zminusone = new Analog.ComplexN.ComplexArr(warr, -1);
            zminustwo = new Analog.ComplexN.ComplexArr(warr, -2);
            result = new Analog.ComplexN.ComplexArr();
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        public void CreateCurves()
        {
            // Only slot 0's curve is put on the graph here; its first-order curves are added by
            // PaintCurves when the slot has type 11.
            curves.Add(new WeldeLin.Graphing.MyCurve("graph",
            new WeldeLin.Graphing.PointCollection(),
            WeldeLin.Graphing.MyCurve.PointType.None,
            Color.Transparent, DashStyle.Dash, 0.5F, 0.975F));
            AddCurve((WeldeLin.Graphing.MyCurve)curves[addedindex]);
            curves1.Add(new WeldeLin.Graphing.MyCurve("graph",
            new WeldeLin.Graphing.PointCollection(),
            WeldeLin.Graphing.MyCurve.PointType.None,
            Color.Transparent, DashStyle.Dash, 0.5F, 0.975F));
            curves2.Add(new WeldeLin.Graphing.MyCurve("graph",
            new WeldeLin.Graphing.PointCollection(),
            WeldeLin.Graphing.MyCurve.PointType.None,
            Color.Transparent, DashStyle.Dash, 0.5F, 0.975F));

            // Draws slot 0 from the working fields and counts it in net.
            PaintCurves(0);
        }
        public void compositecalc(int index)
        {
            // Replacing a slot's contribution: with old value 3 and new value 5 at a grid point
            // where net is 10, net becomes 10 - 3 = 7, then 7 + 5 = 12. A new band skips the
            // subtraction.
            if (addflag == false)
            {
                for (int j = 0; j < compositedata[index].AbsArray.Length; j++)
                {
                    net[j] = net[j] - compositedata[index].AbsArray[j];
                }
            }
            // When removing, only the subtraction runs, so the slot leaves net and compositedata
            // keeps its old array.
            if (removeflg == false)
            {
                compositedata[index] = data;
                for (int i = 0; i < numofpoints; i++)
                {
                    net[i] = net[i] + compositedata[index].AbsArray[i];
                }
            }
            // Only the first compositecalc after an add skips the subtraction.
            addflag = false;
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PEQGraph
            // 
            this.Font = new System.Drawing.Font("Arial", 6.5F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.Color.SlateGray;
            this.Name = "PEQGraph";
            this.Size = new System.Drawing.Size(424, 160);
            this.XGridColor = System.Drawing.Color.Silver;
            this.XMaximumValue = 10000;
            this.YGridColor = System.Drawing.Color.Silver;
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PEQGraph_MouseMove);
            this.ResumeLayout(false);

        }
        #endregion

        private void PEQGraph_MouseMove(object sender, MouseEventArgs e)
        {
            removeflg = false;
            // Dragging and cursor changes work only while the graph is not in zoom mode.
            if (Zoomable == false)
            {
                    Rectangle drawarea = new Rectangle(lpad, tpad, Size.Width - this.lpad - this.rpad, Size.Height - this.tpad - this.bpad);

                    if (lastclickedpoint != null)
                    {
                        int index3 = bypassedpoints.IndexOf(lastclickedpoint);
                        // A press on a main handle gives -1 here. A second handle moves unless its
                        // slot is blocked, and any drag waits until moveflag is clear.
                        if ((index3 == -1 || !bypassedindex[index3]) && moveflag == false)
                        {
                        float newX = e.X;
                        float newY = e.Y;

                        // The position is clamped to the plot area, so a handle cannot be dragged
                        // past the axes.
                        if (e.X < drawarea.Left)
                        {
                            newX = drawarea.Left;
                        }
                        if (e.X > drawarea.Right)
                        {
                            newX = drawarea.Right;
                        }
                        if (e.Y < drawarea.Top)
                        {
                            newY = drawarea.Top;
                        }
                        if (e.Y > drawarea.Bottom)
                        {
                            newY = drawarea.Bottom;
                        }
                        int index = dragpoints.IndexOf(lastclickedpoint);
                        int indexfirst = dragpointsfirst.IndexOf(lastclickedpoint);
                        DataPoint dp1 = PixelPositionToValue(new PointF((float)newX, (float)newY));
                        if (index >= 0)
                        {
                            // Move the corresponding DataPoint
                            dp1.Y = dp1.Y - Gainarray[index];
                            movingindex = index;
                            MoveDataPoint((DataPoint)datapoints[index], dp1.X, dp1.Y);

                        }
                        // A second handle drags through MoveDataPoint1, which updates the band's
                        // second frequency.
                        if (indexfirst >= 0)
                        {
                            movingindex = indexfirst;
                            MoveDataPoint1((DataPoint)datapointsfirst[indexfirst], dp1.X, dp1.Y);
                        }
                    }
                }


                DragPoint lastclickedpoint1 = lasthoveredpoint;
                
                int index1 = dragpoints.IndexOf(lastclickedpoint1);
                int index4 = bypassedpoints.IndexOf(lastclickedpoint1);
                // Only a hovered main handle of type 0 to 4 changes the cursor; it shows the
                // resize cursor over its side regions or while a side node is active.
                if (index1 >= 0 && index4 == -1 && ((DragPoint)dragpoints[index1]).Name == "pointWE")
                {
                    if (((DragPoint)dragpoints[index1]).Lnoderegion.IsVisible(e.X, e.Y) || (((DragPoint)dragpoints[index1]).lnode) || (((DragPoint)dragpoints[index1]).rnode) || ((DragPoint)dragpoints[index1]).Rnoderegion.IsVisible(e.X, e.Y))
                    {
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                    }
                    else
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
                // At most one composite redraw runs per timer tick: this sets moveflag, and
                // moveTimer_Tick clears it.
                if (moveflag == false)
                {
                    composite();
                    moveflag = true;
                }
            }
        }
        private void moveTimer_Tick(object sender, EventArgs e)
        {
            // Re-enables drag steps and composite redraws, and ends the skip of the first
            // subtraction in compositecalc.
            moveflag = false;
            addflag = false;
        }
		public void composite()
		{
            // x values come from slot 0's response, because every slot shares one grid.
            points = new PointF[numofpoints];
            WeldeLin.Graphing.PointCollection compositepc = new WeldeLin.Graphing.PointCollection();
            for (int i = 0; i < numofpoints; i++)
            {
                compositepc.Add(new WeldeLin.Graphing.DataPoint(compositedata[0].wArray[i], net[i]));
                points[i] = this.ValueToPixelPosition(new WeldeLin.Graphing.DataPoint(compositedata[0].wArray[i], net[i]));
            }

            compositecurve.Points = compositepc;
            if (compositeflag == true)
            {
                // The curve stays on the graph when hidden and is drawn transparent, so turning it
                // back on needs no new AddCurve.
                compositecurve.CurveColor = Color.Black;
            }
            else
            {
                compositecurve.CurveColor = Color.Transparent;
            }
            AddCurve(compositecurve);
            this.Invalidate();
		}
        public void PaintCurves(int index)
        {
            // Frequency comes from the slot through IIR_FirstOrderParams, but Q, Boost and Gain
            // are read from the working fields, so the caller must load them for the slot first.
            type = Typearray[index];
            // A band with multiplier 0 is drawn as a peaking filter with no boost or gain, so flat.
            if (b[index] == 0.0)
            {
                type = 0;
            }
            IIR_FirstOrderParams(index);
            ((WeldeLin.Graphing.MyCurve)curves[index]).Points = GetCurvePoints(index, FS, type, Frequency, Q, Boost * b[index], Gain * b[index]);
            if (compositeflag == true)
            {
                // net is updated only while the composite is shown; composite has to be called
                // afterwards to redraw it.
                compositecalc(index);
            }
            // The section curves are added for type 11 and removed otherwise, so switching a band
            // away from type 11 hides them.
            if (type == 11)
            {
                FirstorderCurvePoints(index);
                ((WeldeLin.Graphing.MyCurve)curves1[index]).Points = points1[index];
                ((WeldeLin.Graphing.MyCurve)curves2[index]).Points = points2[index];
                AddCurve((WeldeLin.Graphing.MyCurve)curves1[index]);
                AddCurve((WeldeLin.Graphing.MyCurve)curves2[index]);
            }
            else
            {
                RemoveCurve((WeldeLin.Graphing.MyCurve)curves1[index]);
                RemoveCurve((WeldeLin.Graphing.MyCurve)curves2[index]);
            }
        }
        private void MoveDataPoint(DataPoint dp1, double xValue, double yValue)
        {
            dp1.X = xValue;
            // The dragged frequency is written back to the slot, and the slot's other settings are
            // loaded into the working fields for PaintCurves.
            Frequencyarray[movingindex] = xValue;
            Frequency = Frequencyarray[movingindex];
            ripple = Ripplearray[movingindex];
            Q = Qarray[movingindex];
            Gain = Gainarray[movingindex];
            type = Typearray[movingindex];
            // Only peaking and shelf types take a boost; for other types the handle returns to the
            // gain level, so with gain 3 it stays at 3 whatever the vertical drag.
            if (type == 0 || type == 1 || type == 2)
            {
                Boost = yValue;
            }
            else
            {
                yValue = 0;
                Boost = 0;
            }
            Boostarray[movingindex] = Boost;
            dp1.Y = yValue;

            // Gain is added back so that the handle shows boost plus gain.
            dp1.Y = dp1.Y + Gainarray[movingindex];
            ((DragPoint)dragpoints[movingindex]).Center = ValueToPixelPosition(dp1);
            // Type 12 slots copy their raw coefficients into the working fields before redrawing.
            if (type == 12)
            {
                iircoeffa1 = coeffa1arr[movingindex];
                iircoeffa2 = coeffa2arr[movingindex];
                iircoeffb0 = coeffb0arr[movingindex];
                iircoeffb1 = coeffb1arr[movingindex];
                iircoeffb2 = coeffb2arr[movingindex];
            }
            PaintCurves(movingindex);
        }
        private void MoveDataPoint1(DataPoint dp1, double xValue, double yValue)
        {
            // Only dp1.X changes, so the second handle keeps its Y and moves horizontally. The
            // Boost field changes but Boostarray does not.
            dp1.X = xValue;
            Frequency2 = xValue;
            FrequencyNextarray[movingindex] = xValue;
            ripple = Ripplearray[movingindex];
            Q = Qarray[movingindex];
            Gain = Gainarray[movingindex];
            type = Typearray[movingindex];
            if (type == 0 || type == 1 || type == 2)
            {
                Boost = yValue;
            }
            else
            {
                yValue = 0;
                Boost = 0;
            }

            ((DragPoint)dragpointsfirst[movingindex]).Center = ValueToPixelPosition(dp1);
            PaintCurves(movingindex);
        }
        /// <summary>
        /// Adds the next band. Without a given point, bands 1 to 10 are placed at 100 to 1000 Hz in
        /// 100 Hz steps, and bands 11 to 15 at 2000 to 6000 Hz (for example, band 12 goes to 3000
        /// Hz). Beyond that, xpos becomes 0 and no band is created; nor is one, placed or not, once
        /// the fifteen slots are full.
        /// </summary>
        public void addfilter(double x1, double y1)
        {
            // Each call advances addindex, including calls that end up creating no band.
            double x = 0;
           
                addindex++;
                DataPoint dp1;
                if (filteradded == true)
                {
                    // The cast drops the fraction, so 1234.7 places the band at 1234.
                    x = (int)x1;
                    dp1 = new DataPoint(x, y1);
                    Frequency = x;
                }
                else
                {
                    // The default path sets the boost to 0.
                    y1 = 0;
                    if (addindex >= 1 & addindex <= 10)
                    {
                        xpos = addindex * 100;
                    }
                    else if (addindex > 10 & addindex <= 15)
                    {
                        // Bands 11 to 15 lie 1000 Hz apart, starting at 2000 Hz.
                        xpos = ((addindex - 10) * 1000) + 1000;
                    }
                    else
                    {
                        xpos = 0;
                    }

                    dp1 = new DataPoint(xpos, y1);
                    Frequency = xpos;
                }
                // xpos keeps its last value when filteradded is true, so the positioned path
                // depends on a prior default add having set it to a nonzero value. Once slot 14
                // holds a band, no add of either kind creates one.
                if (xpos != 0 && indexvalue < 14)
                {
                    // datapoints, dragpoints and the three curves lists each grow by one here,
                    // keeping their indexes in step.
                    datapoints.Add(dp1);
                    addedindex = datapoints.IndexOf(dp1);
                    Removeindex = addedindex;
                    indexvalue++;
                    DragPoint dp2 = new DragPoint(this, "pointWE", new Size(8, 8));
                    dragpoints.Add(dp2);
                    // indexvalue indexes the 15-entry color list, which the check above keeps it
                    // within.
                    dp2.StartColor = (Color)mycurvecolors[indexvalue];
                    dp2.MouseDown += new MouseEventHandler(dp_MouseDown);
                    dp2.MouseUp += new MouseEventHandler(dp_MouseUp);
                    dp2.MouseEnter += new MouseEventHandler(dp_MouseEnter);
                    curves.Add(new WeldeLin.Graphing.MyCurve("graph",
                new WeldeLin.Graphing.PointCollection(),
                WeldeLin.Graphing.MyCurve.PointType.None,
                Color.Transparent, DashStyle.Dash, 0.5F, 0.975F));
                    AddCurve((WeldeLin.Graphing.MyCurve)curves[addedindex]);
                    curves1.Add(new WeldeLin.Graphing.MyCurve("graph",
                new WeldeLin.Graphing.PointCollection(),
                WeldeLin.Graphing.MyCurve.PointType.None,
                Color.Transparent, DashStyle.Dash, 0.5F, 0.975F));
                    curves2.Add(new WeldeLin.Graphing.MyCurve("graph",
                new WeldeLin.Graphing.PointCollection(),
                WeldeLin.Graphing.MyCurve.PointType.None,
                Color.Transparent, DashStyle.Dash, 0.5F, 0.975F));
                    Boost = y1;
                    // A new band defaults to a peaking filter with Q 0.71, no gain, a second
                    // frequency of 100 and both first-order sections off.
                    Frequencyarray[indexvalue] = Frequency;
                    FrequencyNextarray[indexvalue] = 100;
                    Boostarray[indexvalue] = Boost;
                    Ripplearray[indexvalue] = 1;
                    Typearray[indexvalue] = 0;
                    Qarray[indexvalue] = 0.71;
                    Gainarray[indexvalue] = 0;
                    TypeNextarray[indexvalue] = 0;
                    GainNextarray[indexvalue] = 0;
                    FirstActive[indexvalue] = false;
                    SecondActive[indexvalue] = false;
                    // Update the drag point locations for the current axes
                    UpdatePoints();
                    removeflg = false;
                    // With addflag set, PaintCurves counts the new band in net without subtracting
                    // a stale entry.
                    addflag = true;
                    PaintCurves(indexvalue);
                    // The composite is taken off before composite adds it again, so it is listed
                    // once.
                    RemoveCurve(compositecurve);
                    composite();
                }
            
        }
        /// <summary>
        /// Recreates band i from saved settings. Slot 0 already exists from the constructor, so
        /// only i &gt; 0 adds a point and a handle. The curves go into filtercurve and
        /// firstordercurve, and into the curves lists that PaintCurves and Repaintcurves draw.
        /// </summary>
        public void External_AddFilter(double Frequency, double Boost,int Type, int i)
        {
            // Callers go in slot order from 0 and must fill the slot arrays for slot i first,
            // because PaintCurves loads Frequency from Frequencyarray[i].
            if (i > 0)
            {
                // The handle starts at the given boost with no gain added, unlike MoveDataPoint.
                DataPoint dp1 = new DataPoint(Frequency, Boost);
                datapoints.Add(dp1);
                // addedindex equals i only when datapoints already holds exactly i entries.
                addedindex = datapoints.IndexOf(dp1);
                indexvalue = i;
                DragPoint dp2;
                // The handle name matches OnPaint's rule, so the resize cursor is correct before
                // the first repaint.
                if (Type == 2 || Type == 0 || Type == 1 || Type == 3 || Type == 4)
                {
                    dp2 = new DragPoint(this, "pointWE", new Size(8, 8));
                }
                else
                {
                    dp2 = new DragPoint(this, "point", new Size(8, 8));
                }
                dragpoints.Add(dp2);
                dp2.StartColor = (Color)mycurvecolors[i];
                dp2.MouseDown += new MouseEventHandler(dp_MouseDown);
                dp2.MouseUp += new MouseEventHandler(dp_MouseUp);
                dp2.MouseEnter += new MouseEventHandler(dp_MouseEnter);
                filtercurve[addedindex] = new WeldeLin.Graphing.MyCurve("graph",
            new WeldeLin.Graphing.PointCollection(),
            WeldeLin.Graphing.MyCurve.PointType.None,
            Color.Red, DashStyle.Dash, 0.5F, 0.975F);
                filtercurve[addedindex].CurveColor = Color.Transparent;
                AddCurve(filtercurve[addedindex]);
                firstordercurve1[addedindex] = new WeldeLin.Graphing.MyCurve("graph",
            new WeldeLin.Graphing.PointCollection(),
            WeldeLin.Graphing.MyCurve.PointType.None,
            Color.Transparent, DashStyle.Dash, 0.5F, 0.975F);
                firstordercurve2[addedindex] = new WeldeLin.Graphing.MyCurve("graph",
            new WeldeLin.Graphing.PointCollection(),
            WeldeLin.Graphing.MyCurve.PointType.None,
            Color.Transparent, DashStyle.Dash, 0.5F, 0.975F);
                curves.Add(filtercurve[addedindex]);
                curves1.Add(firstordercurve1[addedindex]);
                curves2.Add(firstordercurve2[addedindex]);
                    }
                // PaintCurves runs for every i, slot 0 included, so a reloaded slot 0 is redrawn
                // too.
                PaintCurves(i);
                RemoveCurve(compositecurve);
                composite();
                UpdatePoints();
        }
		public void dp_MouseDown(object sender, MouseEventArgs e)
		{
			// Store last clicked drag point
			if (e.Button == MouseButtons.Left)
			{
                // Only a press on the centre node starts a drag; presses elsewhere on the handle
                // are kept separately.
                if (((DragPoint)sender).cnode)
                {
                    lastclickedpoint = (DragPoint)sender;
                }
                else if (((DragPoint)sender).lnode)
                {
                    lastclickedsubpoint = (DragPoint)sender;
                }
                else
                {
                    lastclickedsubpoint = (DragPoint)sender;
                }
			}
            if (lastclickedpoint != null)
            {
                // The index is looked up among main handles first, then among second handles.
                Removeindex = dragpoints.IndexOf(lastclickedpoint);
                if (Removeindex == -1)
                {
                    Removeindex = dragpointsfirst.IndexOf(lastclickedpoint);
                }
            }
            // Each press subscribes the tick handler and dp_MouseUp unsubscribes it, so one press
            // adds one subscription.
            moveTimer.Tick += new EventHandler(moveTimer_Tick);
            moveTimer.Interval = 50;
            moveTimer.Start();
            // Blocks drag steps until the first tick, 50 ms after the press.
            moveflag = true;
		}
        public void dp_MouseUp(object sender, MouseEventArgs e)
        {
            
                if (lastclickedpoint != null)
                {
                    // With no pressed handle, later mouse moves no longer drag anything.
                    lastclickedpoint = null;
                }
                if (lastclickedsubpoint != null)
                {
                    lastclickedsubpoint = null;
                }
                // The timer stops and is disposed; moveflag is cleared so that the next move
                // redraws the composite once.
                moveTimer.Stop();
                moveTimer.Tick -= new EventHandler(moveTimer_Tick);
                moveTimer.Dispose();
                moveflag = false;
        }
        public void Repaintcurves()
        {
            double oldnumofpoints = numofpoints;
            if (numofpoints != oldnumofpoints || oldxmin != xminvalue)
            {
                warr = null;
                zminusone = null;
                zminustwo = null;
            }
            // Redraws every band from its stored settings, loading each one into the working
            // fields before GetCurvePoints reads them.
            for (int i = 0; i <= addedindex; i++)
            {
                IIR_FirstOrderParams(i);
                this.Frequency = Frequencyarray[i];
                this.Boost = Boostarray[i];
                this.Gain = Gainarray[i];
                this.Q = Qarray[i];
                this.type = Typearray[i];
                this.ripple = Ripplearray[i];
                ((WeldeLin.Graphing.MyCurve)curves[i]).Points = GetCurvePoints(i, FS, Typearray[i] * (int)b[i], Frequencyarray[i], Qarray[i], Boostarray[i] * b[i], Gainarray[i] * b[i]);
                // Unlike PaintCurves, this updates net whether or not the composite is shown, and
                // it still honours addflag and removeflg.
                compositecalc(i);
                if (Typearray[i] == 11)
                {
                    // Only the section point lists are refreshed here; whether those curves are on
                    // the graph is left as PaintCurves set it.
                    FirstorderCurvePoints(i);
                    ((WeldeLin.Graphing.MyCurve)curves1[i]).Points = points1[i];
                    ((WeldeLin.Graphing.MyCurve)curves2[i]).Points = points2[i];
                }
            }
        }
        private void IIR_FirstOrderParams(int i)
        {
            // Loads the slot's first-order settings into the working fields that GetCurvePoints
            // and FirstorderCurvePoints read.
            Frequency1 = Frequencyarray[i];
            Frequency = Frequencyarray[i];
            Frequency2 = FrequencyNextarray[i];
            Gain1 = Gainarray[i];
            Gain2 = GainNextarray[i];
            Active1 = FirstActive[i];
            Active2 = SecondActive[i];
            if (Typearray[i] == 11)
            {
                // A pairing code outside 0 to 3 leaves both section types as the last slot set
                // them.
                if (TypeNextarray[i] == 0)
                {
                    first1type = FirstOrderType.lowpass;
                    first2type = FirstOrderType.lowpass;
                }
                else if (TypeNextarray[i] == 1)
                {
                    first1type = FirstOrderType.lowpass;
                    first2type = FirstOrderType.highpass;
                }
                else if (TypeNextarray[i] == 2)
                {
                    first1type = FirstOrderType.highpass;
                    first2type = FirstOrderType.lowpass;
                }
                else if (TypeNextarray[i] == 3)
                {
                    first1type = FirstOrderType.highpass;
                    first2type = FirstOrderType.highpass;
                }
            }
            // Type 12 slots also copy their raw coefficients into the working fields.
            if (Typearray[i] == 12)
            {
                iircoeffa1 = coeffa1arr[i];
                iircoeffa2 = coeffa2arr[i];
                iircoeffb0 = coeffb0arr[i];
                iircoeffb1 = coeffb1arr[i];
                iircoeffb2 = coeffb2arr[i];
            }
        }

       
        public event EventHandler ParameterChanged;
        public void OnParameterChanged()
        {
            // With no subscriber, nothing is raised.
            EventArgs e = new EventArgs();
            if (ParameterChanged != null)
                ParameterChanged(this, e);

        }
    }
}
