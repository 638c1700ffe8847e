/*
 * Turns filter settings (a frequency in the same unit as the sample rate, Q, slope or bandwidth,
 * and gains in dB) into coefficient sets for digital IIR filters. Each public static method builds
 * a new FilterCoefficients, fills B0 to B2 and A1, A2 with values already divided by the leading
 * denominator term so that term is one, and returns it; no state is kept between calls and they
 * may run in any order. Most second-order methods follow one path: Omega = 2π·frequency/Fs, its
 * sine and cosine, a width term Alpha, Tmp as the undivided leading term, then a linear gain
 * 10^(gain/20) folded into the numerator. FirstOrderFilters calls FirstOrderFilter twice and
 * multiplies the two first-order polynomials into one second-order set. The elliptical methods
 * fill per-section arrays and copy one section into the result.
 */
using System;

namespace WeldeLin
{
	/// <summary>
	/// Holds only static methods; the empty constructor sets up no state.
	/// </summary>
	public class FilterMath
	{
		public FilterMath()
		{
		}

		/// <summary>
		/// Boost sets the peak height around frequency, while gain scales the whole response.
		/// </summary>
		public static FilterCoefficients Peaking(double boost, double frequency, double Q, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			// Any Q below 0.01, zero and negatives included, becomes 0.01, so Gamma stays finite.
			if (Q<0.01) { Q = 0.01;}
			double Tmp;							// temporary variable
			double Vb, K, Omega, Sinus, Cosinus, Gamma;	// temporary variables
			// Vb is 10^(boost/40), the square root of the linear boost; a boost of 6 dB gives
			// about 1.41.
			Vb =Math.Pow (10.0,boost/40.0);
			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus=Math.Sin(Omega);
			Cosinus=Math.Cos (Omega);
			Gamma = Sinus / (2.0 * Q);
			// Tmp is the undivided leading denominator term; dividing every coefficient by it
			// makes that term one.
			Tmp=1.0 + Gamma / Vb;
			Coefficients.A1 = -(2.0 * Cosinus) / Tmp;
			Coefficients.A2 = (1.0 - Gamma / Vb) / Tmp;

			// filter gain
			K = Math.Pow(10.0, gain / 20.0) / Tmp;
			// With boost 0, Vb is 1, and with gain 0, K is 1/Tmp, so B0 = 1, B1 = A1 and B2 = A2,
			// and the filter passes its input unchanged.
			Coefficients.B0 = (1.0 + Gamma * Vb) * K;
			Coefficients.B1 = -(2.0 * Cosinus) * K;
			Coefficients.B2 = (1.0 - Gamma * Vb) * K;

			return Coefficients;
		}

		/// <summary>
		/// Shelf with its corner at frequency; slope sets how steep the step is.
		/// </summary>
		public static FilterCoefficients LowShelf(double boost, double frequency, double slope, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			// Only an exact zero is replaced; any other slope goes as given into the division
			// under the square root.
			if ( slope == 0) { slope = 0.01;}
			double Tmp;							// temporary variable
			double Vb, Omega, Cosinus, Sinus, Alpha, K;	// temporary variables

			Vb=Math.Pow(10.0,boost/40.0);
			Omega=2.0 * Math.PI * frequency / Fs;
			Cosinus =Math.Cos(Omega);
			Sinus =Math.Sin(Omega);
			Double temp = Math.Pow(Vb,2.0) + 1.0;
			Double temp2 = Math.Pow(Vb - 1,2.0);
			// With slope 1 the root's argument is (Vb² + 1) − (Vb − 1)² = 2·Vb, so Alpha =
			// sin(Omega)·sqrt(2·Vb).
			Alpha = Sinus * Math.Sqrt(temp/slope - temp2);
			Tmp=(Vb + 1.0) + (Vb - 1.0) * Cosinus + Alpha;
			Coefficients.A1 = -2.0 * ((Vb - 1.0) + (Vb + 1.0) * Cosinus) / Tmp;
			Coefficients.A2 = ((Vb + 1.0) + (Vb - 1.0) * Cosinus - Alpha) / Tmp;

			// filter gain
			K = Math.Pow(10.0, gain / 20.0) / Tmp;
			// With boost 0 and gain 0, Vb is 1 and K is 1/Tmp, so B0 = 1 and B1 = A1 = −4·cos/Tmp,
			// a flat response.
			Coefficients.B0 = Vb * ((Vb + 1.0) - (Vb - 1.0) * Cosinus + Alpha)*K;
			Coefficients.B1 = 2.0 * Vb * ((Vb - 1.0) - (Vb + 1.0) * Cosinus) * K;
			Coefficients.B2 = Vb * ((Vb + 1.0) - (Vb - 1.0) * Cosinus - Alpha)*K;

			return Coefficients;
		}

		/// <summary>
		/// Follows LowShelf step by step, with the sign of each cosine term flipped in Tmp and in
		/// every coefficient.
		/// </summary>
		public static FilterCoefficients HighShelf(double boost, double frequency, double slope, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			if ( slope == 0) { slope = 0.01;}
			double Tmp;							// temporary variable
			double Vb, Omega, Cosinus, Sinus, Alpha, K;	// temporary variables

			Vb=Math.Pow(10.0,boost/40.0);
			Omega=2.0 * Math.PI * frequency / Fs;
			Cosinus =Math.Cos(Omega);
			Sinus =Math.Sin(Omega);
			Double temp = Math.Pow(Vb,2.0) + 1.0;
			Double temp2 = Math.Pow(Vb - 1,2.0);
			Alpha = Sinus * Math.Sqrt(temp/slope - temp2);
			Tmp=(Vb + 1.0) - (Vb - 1.0) * Cosinus + Alpha;
			Coefficients.A1 = 2.0 * ((Vb - 1.0) - (Vb + 1.0) * Cosinus) / Tmp;
			Coefficients.A2 = ((Vb + 1.0) - (Vb - 1.0) * Cosinus - Alpha) / Tmp;

			// filter gain
			K = Math.Pow(10.0, gain / 20.0) / Tmp;
			// Boost 0 with gain 0 again makes the numerator match the denominator, so the response
			// is flat.
			Coefficients.B0 = Vb * ((Vb + 1.0) + (Vb - 1.0) * Cosinus +Alpha)*K;
			Coefficients.B1 = -2.0 * Vb * ((Vb - 1.0) + (Vb + 1.0) * Cosinus) * K;
			Coefficients.B2 = Vb * ((Vb + 1.0) + (Vb - 1.0) *Cosinus - Alpha)*K;

			return Coefficients;
		}

		/// <summary>
		/// Builds two first-order sections, one set by the T values and one by the B values, and
		/// multiplies them into one second-order set.
		/// </summary>
		public static FilterCoefficients TrebleBass(double Freq_T, double Boost_T, double Freq_B, double Boost_B, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();
			// Gain is fixed at 0, so K below is always 1.
			double Gain = 0.0;
			// Both boosts are overwritten with linear amplitude ratios, so everything below works
			// with ratios, not dB.
			Boost_T = Math.Pow(10.0, Boost_T / 20.0);
			Boost_B = Math.Pow(10.0, Boost_B / 20.0);
			double Tmp;							// temporary variable
			double k, g1, b1, g2, b2;				// temporary variables
			// tan(π·f/Fs) is the bilinear-prewarped frequency.
			double Omega_1 = Math.Tan(Math.PI * Freq_T / Fs);
			double Omega_2 = Math.Tan(Math.PI * Freq_B / Fs);
			
			// A 0 dB treble boost gives a ratio of 1, so k and g1 are both 1; then num equals
			// num3, num2 equals num5, and the treble factor cancels out.
			k = 2.0 / (1.0 + 1.0 / Boost_T);
			g1 = 2.0 / (1.0 + Boost_T);
			b1 = 2.0 / (1.0 + 1.0 / Boost_B);
			b2 = 2.0 / (1.0 + Boost_B);
			double num, num2, num3, num4;
			num = Omega_1 + g1;
			num2 = Omega_1 - g1;
			num3 = Omega_1 + k;
			double num5 = Omega_1 - k;
			num4 = Omega_2 * b2 + 1.0;
			double num6 =Omega_2 * b1 - 1.0;
			g2 = Omega_2 * b2 - 1.0;
			double num7 = Omega_2 * b1 + 1.0;
			
			// The denominator is (num + num2·z⁻¹)(num4 + g2·z⁻¹) multiplied out and divided by its
			// leading term num·num4.
			Tmp=num * num4;
			Coefficients.A1 = (num * g2 + num2 * num4) / Tmp;
			Coefficients.A2 = num2 * g2 / Tmp;

			// filter gain
			double K = Math.Pow(10.0, Gain / 20.0);
			// The numerator is (num3 + num5·z⁻¹)(num6 + num7·z⁻¹) multiplied out over the same
			// Tmp.
			Coefficients.B0 = num3 * num6/Tmp*K;
			Coefficients.B1 = (num3 * num7 + num5 * num6) / Tmp * K;
			Coefficients.B2 = num5 * num7 / Tmp * K;
			return Coefficients;
		}

		/// <summary>
		/// Second-order low-pass with its corner at frequency and resonance set by Q.
		/// </summary>
		public static FilterCoefficients GeneralLowPass(double frequency, double Q, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			// Only an exact zero Q is replaced, which keeps Alpha finite.
			if (Q==0) { Q = 0.01;}
			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables
			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus=Math.Sin(Omega);
			Cosinus =Math.Cos(Omega);
			Alpha =Sinus / (2.0 * Q);
			Tmp=1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			double temp = 1.0 - Cosinus;
			// DC check: at z = 1 the numerator sums to 2·(1 − cos)/Tmp·g and 1 + A1 + A2 = 2·(1 −
			// cos)/Tmp, so DC gain is exactly the linear gain g.
			Coefficients.B1 = temp / Tmp * Math.Pow(10.0, gain / 20.0);
			Coefficients.B0 = Coefficients.B1 / 2.0;
			Coefficients.B2 = Coefficients.B0;

			return Coefficients;
		}

		/// <summary>
		/// High-pass twin of GeneralLowPass with the same denominator.
		/// </summary>
		public static FilterCoefficients GeneralHighPass(double frequency, double Q, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			if (Q==0) { Q = 0.01;}
			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables
			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus=Math.Sin(Omega);
			Cosinus =Math.Cos(Omega);
			Alpha =Sinus / (2.0 * Q);
			Tmp=1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			double temp2 = 1.0 + Cosinus;
			// Nyquist check: at z = −1 the numerator gives 2·(1 + cos)/Tmp·g and 1 − A1 + A2 gives
			// 2·(1 + cos)/Tmp, so gain there is g.
			Coefficients.B1 = -temp2 / Tmp * Math.Pow(10.0, gain / 20.0);
			Coefficients.B0 = - Coefficients.B1 / 2.0 ;
			Coefficients.B2 = Coefficients.B0;

			return Coefficients;
		}

		/// <summary>
		/// Band-pass centred on frequency, with bandwidth widening Alpha through sinh.
		/// </summary>
		public static FilterCoefficients GeneralBandPass(double frequency, double bandwidth, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			// Only an exact zero bandwidth is replaced.
			if (bandwidth == 0) {bandwidth = 0.01;}
			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables
			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus =Math.Sin(Omega);
			Cosinus =Math.Cos(Omega);
			double num = 0.3465735905;
			Alpha =Sinus * Math.Sinh((Double)(num * bandwidth * Omega / Sinus));
			Tmp= 1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			double K = Math.Pow(10.0, gain / 20.0);
			// With B1 = 0 and B2 = −B0 the numerator vanishes at z = 1 and z = −1, so both DC and
			// Nyquist are blocked.
			Coefficients.B0 = Alpha / Tmp * K;
			Coefficients.B1 = 0.0;
			Coefficients.B2 = -Coefficients.B0 ;
			return Coefficients;
		}
		/// <summary>
		/// Band-stop with the same Alpha and denominator as GeneralBandPass.
		/// </summary>
		public static FilterCoefficients GeneralBandStop(double frequency, double bandwidth, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			if (bandwidth == 0) {bandwidth = 0.01;}
			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables

			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus =Math.Sin(Omega);
			Cosinus =Math.Cos(Omega);

			Alpha =Sinus * Math.Sinh((Double)(0.3465735905 * bandwidth * Omega / Sinus));
			Tmp= 1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			// The numerator B0·(1 − 2·cos·z⁻¹ + z⁻²) has zeros on the unit circle at ±Omega, so
			// the response is zero at frequency; at DC it works out to the linear gain.
			Coefficients.B0 = Math.Pow(10.0, gain / 20.0) / Tmp;
			Coefficients.B1 = -2.0 * Cosinus * Coefficients.B0;
			Coefficients.B2 = Coefficients.B0;
			return Coefficients;
		}

		/// <summary>
		/// Same as GeneralLowPass with Q fixed at 1/√2.
		/// </summary>
		public static FilterCoefficients ButterWorthLowPass(double frequency, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables
			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus=Math.Sin(Omega);
			Cosinus=Math.Cos(Omega);
			// 2·(1/√2) is √2, so Alpha = sin(Omega)/1.414.
			Alpha=Sinus / (2.0 * (1.0 / Math.Sqrt(2.0)));
			Tmp= 1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			double temp = 1.0 - Cosinus;
			Coefficients.B1 = temp / Tmp * Math.Pow(10.0, gain / 20.0);
			Coefficients.B0 = Coefficients.B1 / 2.0;
			Coefficients.B2 = Coefficients.B0;
			return Coefficients;
		}

		/// <summary>
		/// Same as GeneralHighPass with Q fixed at 1/√2.
		/// </summary>
		public static FilterCoefficients ButterWorthHighPass(double frequency, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables
			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus=Math.Sin(Omega);
			Cosinus=Math.Cos(Omega);
			Alpha=Sinus / (2.0 * (1.0 / Math.Sqrt(2.0)));

			Tmp= 1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			double temp = 1.0 + Cosinus;
			Coefficients.B1 = -temp / Tmp * Math.Pow(10.0, gain / 20.0);
			// Dividing by −2 gives the same value as the −B1/2 of GeneralHighPass.
			Coefficients.B0 = Coefficients.B1 / -2.0;
			Coefficients.B2 = Coefficients.B0;
			return Coefficients;
		}

		/// <summary>
		/// Same as GeneralLowPass with Q fixed at 1/√3, about 0.577.
		/// </summary>
		public static FilterCoefficients BesselLowPass(double frequency, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables

			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus=Math.Sin(Omega);
			Cosinus=Math.Cos(Omega);
			Alpha=Sinus / (2.0 * (1.0 / Math.Sqrt(3.0)));
			Tmp= 1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			double temp = 1.0 - Cosinus;
			Coefficients.B1 = temp / Tmp * Math.Pow(10.0, gain / 20.0);
			Coefficients.B0 = Coefficients.B1 / 2.0;
			Coefficients.B2 = Coefficients.B0;
			return Coefficients;
		}

		/// <summary>
		/// Same as GeneralHighPass with Q fixed at 1/√3.
		/// </summary>
		public static FilterCoefficients BesselHighPass(double frequency, double gain, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			double Tmp;								// temporary variable
			double Omega, Sinus, Cosinus, Alpha;	// temporary variables

			Omega=2.0 * Math.PI * frequency / Fs;
			Sinus=Math.Sin(Omega);
			Cosinus=Math.Cos(Omega);
			Alpha=Sinus / (2.0 * (1.0 / Math.Sqrt(3.0)));

			Tmp= 1.0 + Alpha;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;
			double temp = 1.0 + Cosinus;
			Coefficients.B1 = -temp / Tmp * Math.Pow(10.0, gain / 20.0);
			Coefficients.B0 = Coefficients.B1 / -2.0;
			Coefficients.B2 = Coefficients.B0;
			return Coefficients;
		}

		/// <summary>
		/// Second-order low-pass whose shape depends on ripple in dB; the bilinear mapping uses
		/// tan(Omega/2).
		/// </summary>
		public static FilterCoefficients ChebyshevLowPass(double frequency, double gain, double ripple, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();
		
			double Omega = 2.0 * Math.PI * frequency / Fs;
			double tanp2 = Math.Tan(Omega / 2.0);
			double temp = Math.Pow(10.0, 0.1 * ripple);
			// temp becomes sqrt(10^(ripple/10) − 1); ripple must be above 0 dB or the later 1/temp
			// is not finite.
			temp =Math.Sqrt(temp - 1.0);
			// ln(x + sqrt(x² + 1)) is asinh(x), so a = asinh(1/temp)/2.
			double a = 0.5 * Math.Log(1.0 / temp + Math.Sqrt(1.0 / Math.Pow(temp, 2.0) + 1.0));
			double Re = tanp2 * Math.Sinh(a);

			double Im;
			// cos(0.75π) = −√2/2 and sin(0.75π) = √2/2, so tamna = 1 + √2·Re + Re² + Im².
			double pos = 0.75 * Math.PI ;
			Im = tanp2 * Math.Sin(pos);
			double telna = Math.Pow(10.0, -0.05 * ripple);
			double tamna = 1.0 -2.0 * Re * Math.Cos(pos) + Math.Pow(Re, 2.0) + Math.Pow(Im,2.0);
			double Tmp = (Math.Pow(Re, 2.0) + Math.Pow(Im, 2.0)) / tamna;
			Coefficients.A1 = 2.0 * (Math.Pow(Re, 2.0) + Math.Pow(Im, 2.0) - 1.0) / tamna;
			Coefficients.A2 = (1.0 + 2.0 * Re * Math.Cos(pos) + Math.Pow(Re, 2.0) + Math.Pow(Im, 2.0)) / tamna;
			// DC check: 1 + A1 + A2 works out to 4·(Re² + Im²)/tamna and the numerator to 4·B0, so
			// DC gain is telna·g; for 1 dB ripple and gain 0 that is 10^(−0.05), about 0.891.
			Coefficients.B0 = telna * Tmp * Math.Pow(10.0, gain / 20.0);
			// B0, 2·B0, B0 is B0·(1 + z⁻¹)², a double zero at Nyquist.
			Coefficients.B1 = Coefficients.B0 * 2.0; 
			Coefficients.B2 = Coefficients.B0;
			return Coefficients;
		}

		/// <summary>
		/// High-pass twin of ChebyshevLowPass, using cot(Omega/2) in place of tan.
		/// </summary>
		public static FilterCoefficients ChebyshevHighPass(double frequency, double gain, double ripple, double Fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();
		
			double Omega = 2.0 * Math.PI * frequency / Fs;
			double ctanp2 = 1.0 / Math.Tan(Omega / 2.0);
			double temp = Math.Pow(10.0, 0.1 * ripple);
			temp =Math.Sqrt(temp - 1.0);
			double a = 0.5 * Math.Log(1.0 / temp + Math.Sqrt(1.0 / Math.Pow(temp, 2.0) + 1.0));
			double Re = ctanp2 * Math.Sinh(a);

			double Im;
			double pos = 0.75 * Math.PI ;
			Im = ctanp2 * Math.Sin(pos);
			double telna = Math.Pow(10.0, -0.05 * ripple);
			double tamna = 1.0 -2.0 * Re * Math.Cos(pos) + Math.Pow(Re, 2.0) + Math.Pow(Im,2.0);
			double Tmp = (Math.Pow(Re, 2.0) + Math.Pow(Im, 2.0)) / tamna;
			// The A1 sign flip mirrors the low-pass poles; by the same algebra the gain at Nyquist
			// is telna·g.
			Coefficients.A1 = -2.0 * (Math.Pow(Re, 2.0) + Math.Pow(Im, 2.0) - 1.0) / tamna;
			Coefficients.A2 = (1.0 + 2.0 * Re * Math.Cos(pos) + Math.Pow(Re, 2.0) + Math.Pow(Im, 2.0)) / tamna;
			Coefficients.B0 = telna * Tmp * Math.Pow(10.0, gain / 20.0);
			// B0, −2·B0, B0 is B0·(1 − z⁻¹)², a double zero at DC.
			Coefficients.B1 = -Coefficients.B0 * 2.0;
			Coefficients.B2 = Coefficients.B0;
			return Coefficients;
		}

		/// <summary>
		/// Elliptical low-pass of order n: AttPass in dB and k set the pole and zero values, and r
		/// = n/2 second-order sections are computed.
		/// </summary>
		public static FilterCoefficients EllipticalLowPass(double frequency, double AttPass, double k, double Fs, int n)
		{	FilterCoefficients Coefficients = new FilterCoefficients();
			
			// Elliptical Low pass
			double q0,D, W0,P;
			// q0 comes from the fourth root of 1 − k², which is a real number only when k² ≤ 1.
			q0 = 0.5 * (1 - Math.Pow((1-Math.Pow(k,2)),0.25))/(1 + Math.Pow( (1 - Math.Pow( k,2) ),0.25));
			// D is a four-term power series in q0.
			D = q0 + 2 * Math.Pow(q0,5) + 15 * Math.Pow(q0,9) + 150 * Math.Pow(q0,13);
			// W0 needs AttPass above 0: at 0 the log's denominator 10^0 − 1 is zero.
			W0 = 1.0 / (2.0 * n) * Math.Log((Math.Pow(10,AttPass/20)+1)/(Math.Pow(10,AttPass/20)-1));
			double sN,sD, temp;
			sN=0; sD=0;
			// Both series are cut at a fixed count, five terms for sN and four for sD.
			for (int i=0;i<=4;i++)
			{
				temp = Math.Pow(-1,i)*Math.Pow(D,i*(i+1))*Math.Sinh((2*i+1)*W0);
				sN+= temp;
			}
			for (int i=1;i<=4;i++)
			{
				temp =Math.Pow(-1,i)*Math.Pow(D,Math.Pow(i,2))*Math.Cosh(2*i*W0);
				sD+=temp;
			} 
			P = Math.Abs(Math.Pow(D,0.25)*sN / (0.5 + sD));
			double a = Math.Sqrt ((1+ Math.Pow(P,2)/ k)* (1 + k * Math.Pow(P,2)));
			int r;
			// IEEERemainder(n, 2) is 0 for even n and ±1 for odd n; r is the integer half of n, so
			// n = 4 and n = 5 both give 2 and n = 1 gives 0, leaving every array empty.
			if (Math.IEEERemainder(n,2) == 0)
			{
				r = (int)  (n / 2);
			}
			else
			{
				r = (int) ((n-1) / 2);
			}
			double w, sum,_delta, ssum;
			double[] w11 = new double[r];
			for (int m=1; m<= r;m++)
			{
				// Even orders sample at m − 0.5 and odd orders at m: n = 4 gives 0.5 and 1.5, n =
				// 5 gives 1 and 2.
				if(Math.IEEERemainder(n,2)==0)
				{
					w = m-0.5;
				}
				else 
				{
					w= (Double) m;
				}
				sum = 0;
				for (int i=0; i<=4; i++)
				{
					temp = Math.Pow(-1,i)*Math.Pow(D,i*(i+1))*Math.Sin((2*i+1)*w*Math.PI/n);
					sum  += temp;
				}
				ssum = 0;
				for (int i=1; i<=4; i++ )
				{
					_delta = Math.Pow(-1,i)*Math.Pow(D,Math.Pow(i,2))*Math.Cos(2*i*Math.PI*w/n);
					ssum  +=_delta;
				}
				// w11 holds one normalized value per section, from two more series cut at five and
				// four terms.
				w11[m-1] = 2 * Math.Pow(D,0.25)*sum / (1 + 2 * ssum);
			}
			double[] fc = new double[r];
			for (int m=1; m<=r; m++)
			{
				fc[m-1] = Math.Sqrt((1 - Math.Pow(w11[m-1],2)/k )*(1 - k * Math.Pow(w11[m-1],2)));
			}
			double[] fs= new double[r];
			double[] gp= new double[r];
			double[] d= new double[r];
			double[] b0= new double[r];
			double[] b1= new double[r];
			double[] b2= new double[r];
			double[] a1= new double[r];
			double[] a2= new double[r];
			for (int m=1; m<=r; m++)
			{
				// For each section, fs is the numerator's constant term, while gp and d are the
				// denominator's linear and constant terms.
				fs[m-1] = 1 / Math.Pow(w11[m-1],2);
				gp[m-1] = 2 * P * fc[m-1]/ (1 + Math.Pow(P,2) * Math.Pow(w11[m-1],2));
				d[m-1] = (Math.Pow((P * fc[m-1]),2) + Math.Pow((w11[m-1] * a),2)) / Math.Pow((1 +Math.Pow(P,2) * (Math.Pow(w11[m-1],2))),2);
			}
			double AA,B,C;
			// C is the overall gain: the product of d/fs over all sections, times 10^(−AttPass/20)
			// for even n or times P for odd n.
			if (Math.IEEERemainder(n,2)==0)
			{
				AA=1;
				for (int m=1; m<=r; m++)
				{
					B = (d[m-1]/fs[m-1]);
					AA = AA * B;
				}
				C = Math.Pow(10,-AttPass/20) * AA ;
			}
			else
			{
				AA=1;
				for (int m=1; m<=r; m++)
				{
					B = (d[m-1]/fs[m-1]);
					AA = AA * B;
				}
				C = P * AA;
			}
			double T,W2,X;
			double[] c0= new double[r];
			T=(1/Fs);
			W2=2*Math.PI*frequency;
			// W2·T/2 is π·frequency/Fs, so X is the bilinear-prewarped corner; each section is
			// divided by c0 so its leading denominator term is one.
			X= Math.Tan(W2 * T / 2);
			// The body runs once for each m from 1 to r. In the even branch, indexing with [m]
			// reaches the following section, so that block is skipped at m = r.
			for (int m=1; m<=r;m++)
			{
				if (Math.IEEERemainder(n,2)==0)
				{
					// r equals 1 only for n = 2, where the single section is built with C.
					if (r == 1)
					{
						c0[m-1]= 1/Math.Pow(X,2) + gp[m-1] / X +d[m-1] ; 
						b0[m-1]= C * ((1 / Math.Pow(X,2) + fs[m-1] )/c0[m-1]);
						b1[m-1]= C * (((2 * fs[m-1]) - (2 / Math.Pow(X,2)))/c0[m-1]);
						b2[m-1]= b0[m-1];
						a1[m-1]=((2 * d[m-1]) - (2 / Math.Pow(X,2))) / c0[m-1];
						a2[m-1]=(1 / Math.Pow(X,2) - gp[m-1] / X + d[m-1]) / c0[m-1];
					}
					// Section 0 is rebuilt with C on every pass; the section at index m gets no C
					// factor.
					if (r>1 && m<r)
					{
						c0[0]= 1/Math.Pow(X,2) + gp[0] / X +d[0] ; 
						b0[0]= C * ((1 / Math.Pow(X,2) + fs[0] )/c0[0]);
						b1[0]= C *(((2 * fs[0]) - (2 / Math.Pow(X,2)))/c0[0]);
						b2[0]= b0[0];
						a1[0]= ((2 * d[0]) - (2 / Math.Pow(X,2))) / c0[0];
						a2[0]= (1 / Math.Pow(X,2) - gp[0] / X + d[0]) / c0[0];
						c0[m]= 1/Math.Pow(X,2) + gp[m] / X +d[m] ; 
						b0[m]= (1 / Math.Pow(X,2) + fs[m] )/c0[m];
						b1[m] =((2 * fs[m]) - (2 / Math.Pow(X,2)))/c0[m];
						b2[m]= b0[m];
						a1[m] =((2 * d[m]) - (2 / Math.Pow(X,2))) / c0[m];
						a2[m]= (1 / Math.Pow(X,2) - gp[m] / X + d[m]) / c0[m];
					}
				}
				else 
				{
					// For odd orders, index 0 first takes the first-order real-pole section (b2 and
					// a2 zero); for m = 1 the second-order section below then overwrites it.
					c0[0] = 1 / X + P;
					// The first-order section divides numerator and denominator by 1/X + P; b1
					// equals b0, which places the zero at Nyquist.
					b0[0] = C / c0[0];
					b1[0] = b0[0];
					b2[0] = 0;
					a1[0] = (P-1/X) / c0[0];
					a2[0] = 0;
					c0[m-1] = 1/Math.Pow(X,2) + (gp[m-1] / X) + d[m-1] ; 
					b0[m-1]= (1 / Math.Pow(X,2) + fs[m-1] ) /c0[m-1];
					b1[m-1] =((2 * fs[m-1]) - (2 / Math.Pow(X,2)))/c0[m-1];
					b2[m-1]= b0[m-1];
					a1[m-1]= ((2 * d[m-1]) - (2 / Math.Pow(X,2))) / c0[m-1];
					a2[m-1]= (1 / Math.Pow(X,2) - gp[m-1] / X +d[m-1]) / c0[m-1];
				}
			}
			// Each pass overwrites the same fields, so what comes back is the section at index r −
			// 1; when r is 0 the fields stay as the constructor left them.
			for (int m=1; m<=r; m++)
			{
				Coefficients.B0 =b0[m-1];
				Coefficients.B1 =b1[m-1];
				Coefficients.B2 =b2[m-1];
				Coefficients.A1 =a1[m-1];
				Coefficients.A2 =a2[m-1];
			}
			return Coefficients;
		}

		/// <summary>
		/// Elliptical high-pass built the same way as EllipticalLowPass, differing only in X and
		/// the signs of b1 and a1.
		/// </summary>
		public static FilterCoefficients EllipticalHighPass(double frequency, double AttPass, double k, double Fs, int n)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			// Elliptical High pass
			double q0,D, W0,P;
			// Same k range as the low-pass: 1 − k² must not be negative.
			q0 = 0.5 * (1 - Math.Pow((1-Math.Pow(k,2)),0.25))/(1 + Math.Pow( (1 - Math.Pow( k,2) ),0.25));
			D = q0 + 2 * Math.Pow(q0,5) + 15 * Math.Pow(q0,9) + 150 * Math.Pow(q0,13);
			W0 = 1.0 / (2.0 * n) * Math.Log((Math.Pow(10,AttPass/20)+1)/(Math.Pow(10,AttPass/20)-1));
			double sN,sD, temp;
			sN=0; sD=0;
			for (int i=0;i<=4;i++)
			{
				temp = Math.Pow(-1,i)*Math.Pow(D,i*(i+1))*Math.Sinh((2*i+1)*W0);
				sN+= temp;
			}
			for (int i=1;i<=4;i++)
			{
				temp =Math.Pow(-1,i)*Math.Pow(D,Math.Pow(i,2))*Math.Cosh(2*i*W0);
				sD+=temp;
			} 
			P = Math.Abs(Math.Pow(D,0.25)*sN / (0.5 + sD));
			double a = Math.Sqrt ((1+ Math.Pow(P,2)/ k)* (1 + k * Math.Pow(P,2)));
			int r;
			// r is the integer half of n, as in the low-pass.
			if (Math.IEEERemainder(n,2) == 0)
			{
				r = (int)  (n / 2);
			}
			else
			{
				r = (int) ((n-1) / 2);
			}
			double w, sum,_delta, ssum;
			double[] w11 = new double[r];
			for (int m=1; m<= r;m++)
			{
				if(Math.IEEERemainder(n,2)==0)
				{
					w = m-0.5;
				}
				else 
				{
					// Odd orders sample at whole m, so n = 5 gives 1 and 2.
					w = m;
				}
				sum = 0;
				for (int i=0; i<=4; i++)
				{
					temp = Math.Pow(-1,i)*Math.Pow(D,i*(i+1))*Math.Sin((2*i+1)*w*Math.PI/n);
					sum  += temp;
				}
				ssum = 0;
				for (int i=1; i<=4; i++ )
				{
					_delta = Math.Pow(-1,i)*Math.Pow(D,Math.Pow(i,2))*Math.Cos(2*i*Math.PI*w/n);
					ssum  +=_delta;
				}
				w11[m-1] = 2 * Math.Pow(D,0.25)*sum / (1 + 2 * ssum);
			}
			double[] fc = new double[r];
			for (int m=1; m<=r; m++)
			{
				fc[m-1] = Math.Sqrt((1 - Math.Pow(w11[m-1],2)/k )*(1 - k * Math.Pow(w11[m-1],2)));
			}
			double[] fs= new double[r];
			double[] gp= new double[r];
			double[] d= new double[r];
			double[] b0= new double[r];
			double[] b1= new double[r];
			double[] b2= new double[r];
			double[] a1= new double[r];
			double[] a2= new double[r];
			for (int m=1; m<=r; m++)
			{
				fs[m-1] = 1 / Math.Pow(w11[m-1],2);
				gp[m-1] = 2 * P * fc[m-1]/ (1 + Math.Pow(P,2) * Math.Pow(w11[m-1],2));
				d[m-1] = (Math.Pow((P * fc[m-1]),2) + Math.Pow((w11[m-1] * a),2)) / Math.Pow((1 +Math.Pow(P,2) * (Math.Pow(w11[m-1],2))),2);
			}
			double AA, BE, C;
			if (Math.IEEERemainder(n,2)==0)
			{
				AA=1;
				for (int m=1; m<=r; m++)
				{
					BE = (d[m-1]/fs[m-1]);
					AA = AA * BE;
				}
				// C follows the same even and odd rule as the low-pass.
				C = Math.Pow(10,-AttPass/20) * AA ;
			}
			else
			{
				AA=1;
				for (int m=1; m<=r; m++)
				{
					BE = (d[m-1]/fs[m-1]);
					AA = AA * BE;
				}
				C = P * AA;
			}

			
			// Calculate coefficients
			double T,W2,X;
			double[] c0= new double[r];
			T=(1/Fs);
			W2=2*Math.PI*frequency;
			// The high-pass form uses a reciprocal prewarp, 1/tan(pi * frequency / Fs). The b1 and a1
			// signs below are flipped to turn the low-pass prototype into a high-pass one.
			X= 1 / Math.Tan(W2 * T / 2);
			// This loop runs the same way as the low-pass one.
			for (int m=1; m<=r;m++){
				if (Math.IEEERemainder(n,2)==0)
				{
					// As in the low-pass, only n = 2 takes this single-section path.
					if (r == 1)
					{
						c0[m-1]= 1/Math.Pow(X,2) + gp[m-1] / X +d[m-1] ; 
						b0[m-1]= C * ((1 / Math.Pow(X,2) + fs[m-1] )/c0[m-1]);
						b1[m-1]= C * ((-2 * fs[m-1] + 2 / Math.Pow(X,2))/c0[m-1]);
						b2[m-1]= b0[m-1];
						a1[m-1]=(-2 * d[m-1] + 2 / Math.Pow(X,2)) / c0[m-1];
						a2[m-1]=(1 / Math.Pow(X,2) - gp[m-1] / X + d[m-1]) / c0[m-1];
					}
					if (r>1 && m<r)
					{
						c0[0]= 1/Math.Pow(X,2) + gp[0] / X +d[0] ; 
						b0[0]= C * ((1 / Math.Pow(X,2) + fs[0] )/c0[0]);
						b1[0]= C *((-2 * fs[0] + 2 / Math.Pow(X,2))/c0[0]);
						b2[0]= b0[0];
						a1[0]=(-2 * d[0] + 2 / Math.Pow(X,2)) / c0[0];
						a2[0]=(1 / Math.Pow(X,2) - gp[0] / X + d[0]) / c0[0];
						c0[m]= 1/Math.Pow(X,2) + gp[m] / X +d[m] ; 
						b0[m]= (1 / Math.Pow(X,2) + fs[m] ) /c0[m];
						b1[m] =(-2 * fs[m] + 2 / Math.Pow(X,2))/c0[m];
						b2[m]= b0[m];
						a1[m] =(-2 * d[m] + 2 / Math.Pow(X,2)) / c0[m];
						a2[m]=(1 / Math.Pow(X,2) - gp[m] / X + d[m]) / c0[m];
					}
				}
				else 
				{
					// The first-order high-pass section uses b1 = −b0, which places its zero at
					// DC.
					c0[0] = 1 / X + P;
					b0[0] = C / c0[0];
					b1[0] = -b0[0];
					b2[0] = 0;
					a1[0] = (-P + 1/X) / c0[0];
					a2[0] = 0;
					c0[m-1] = 1/Math.Pow(X,2) + gp[m-1] / X +d[m-1] ; 
					b0[m-1]= (1 / Math.Pow(X,2) + fs[m-1] ) /c0[m-1];
					b1[m-1] =(-2 * fs[m-1] + 2 / Math.Pow(X,2))/c0[m-1];
					b2[m-1]= b0[m-1];
					a1[m-1] =(-2 * d[m-1] + 2 / Math.Pow(X,2)) / c0[m-1];
					a2[m-1]=(1 / Math.Pow(X,2) - gp[m-1] / X + d[m-1]) / c0[m-1];
				}
			}

			// As in the low-pass, the fields end up holding the section at index r − 1.
			for (int m=1; m <= r; m++)
			{
				Coefficients.B0 =b0[m-1];
				Coefficients.B1 =b1[m-1];
				Coefficients.B2 =b2[m-1];
				Coefficients.A1 =a1[m-1];
				Coefficients.A2 =a2[m-1];
			}
			return Coefficients;
		}

		/// <summary>
		/// All-pass around frequency; gain scales the flat magnitude.
		/// </summary>
		public static FilterCoefficients AllPass(double frequency, double Q, double gain, double fs)
		{	FilterCoefficients Coefficients = new FilterCoefficients();

			double k = Math.Pow(10.0, gain / 20.0);
			double Omega=2.0 * Math.PI * frequency / fs;
			double Sinus=Math.Sin(Omega);
			double Cosinus =Math.Cos(Omega);
			// Q is used as given here, with no clamp.
			double Alpha =Sinus / (2.0 * Q);
			double Tmp= 1.0 + Alpha;
			Coefficients.B0 = k * (1.0 -Alpha) / Tmp;
			Coefficients.B1 = k *  (-2.0 * Cosinus)/Tmp;
			// (1 + Alpha)/Tmp is 1, so B2 equals k; the numerator is k times the denominator in
			// reverse order, which gives a magnitude of k at every frequency.
			Coefficients.B2 = k * (1.0 + Alpha) / Tmp;
			Coefficients.A1 = -2.0 * Cosinus / Tmp;
			Coefficients.A2 = (1.0 - Alpha) / Tmp;

			return Coefficients;
		}

		/// <summary>
		/// Each active filter's coefficients come from FirstOrderFilter; an inactive one keeps the
		/// values its constructor gave it.
		/// </summary>
		public static FilterCoefficients FirstOrderFilters(double frequency1, FirstOrderType filtertype1, double frequency2,
			FirstOrderType filtertype2, double gain1, double gain2, bool filter1active, bool filter2active, double fs)
		{	
			// two cascaded first order filters
			FilterCoefficients Coefficients = new FilterCoefficients();
			FirstOrderCoefficients Coefficients1 = new FirstOrderCoefficients();
			FirstOrderCoefficients Coefficients2 = new FirstOrderCoefficients();

			if (filter1active)
			{
				Coefficients1 = FirstOrderFilter(frequency1, filtertype1, gain1, fs);
			}
			if (filter2active)
			{
				Coefficients2 = FirstOrderFilter(frequency2, filtertype2, gain2, fs);
			}

			// Inverting values due to how formula is written.
			Coefficients1.A1 = Coefficients1.A1 * -1;
			Coefficients2.A1 = Coefficients2.A1 * -1;

			// Multiplies (B0 + B1·z⁻¹) from each filter and (1 − p·z⁻¹) for each pole, so B2 =
			// B1·B1' and A2 is the product of the negated poles.
			Coefficients.B0 = Coefficients1.B0 * Coefficients2.B0;
			Coefficients.B1 = Coefficients1.B0 * Coefficients2.B1 + Coefficients1.B1 * Coefficients2.B0;
			Coefficients.B2 = Coefficients1.B1 * Coefficients2.B1;
			Coefficients.A1 = Coefficients1.A1 + Coefficients2.A1;
			Coefficients.A2 = Coefficients1.A1 * Coefficients2.A1;

			return Coefficients;
		}	

		/// <summary>
		/// First-order section read as (B0 + B1·z⁻¹)/(1 − A1·z⁻¹), with A1 the pole; any type not
		/// matched below returns the constructor's values.
		/// </summary>
		public static FirstOrderCoefficients FirstOrderFilter(double frequency, FirstOrderType type, double g, double fs)
		{
			FirstOrderCoefficients Coefficients = new FirstOrderCoefficients();
			double k = Math.Pow(10.0, g / 20.0);

			if (type == FirstOrderType.lowpass)
			{
				Double omegac;
				omegac = 2.0 * Math.PI * frequency;
				// The pole is 2.7 raised to −2π·frequency/fs; a frequency of fs/(2π) gives 1/2.7,
				// about 0.370.
				Coefficients.A1 = Math.Pow(2.7 , (-omegac/fs));
				// DC gain is B0/(1 − A1) = k.
				Coefficients.B0 = k * (1.0f - Coefficients.A1);
				Coefficients.B1 = 0;
			}
			else if (type==FirstOrderType.highpass)
			{
				Double omegac;
				omegac = 2.0 * Math.PI * frequency;
				Coefficients.A1 = Math.Pow(2.7 , (-omegac/fs));
				// B1 = −B0 zeroes DC; at Nyquist the gain is 2·B0/(1 + A1) = k.
				Coefficients.B0 = k * (1.0 + Coefficients.A1) / 2.0;
				Coefficients.B1 = -Coefficients.B0;
			}
			else if ( type ==FirstOrderType.allpass)
			{
				Double omegac;
				omegac = 2.0 * Math.PI * frequency;
				Coefficients.A1 = Math.Pow(2.7 , (-omegac/fs));
				// The numerator −k·A1 + k·z⁻¹ mirrors the denominator, so the magnitude is k at
				// every frequency.
				Coefficients.B0 =  -k * Coefficients.A1;
				Coefficients.B1 = k;
			}
			return Coefficients;
		}
		/// <summary>
		/// Notch at frequency1, where alpha = omega/Q is the notch width in radians.
		/// </summary>
		public static FilterCoefficients NotchFilter(double frequency1, double Q, double g, double fs)
		{
			FilterCoefficients Coefficients = new FilterCoefficients();
			double omega = frequency1 * 2.0 * Math.PI / fs;
			double alpha = omega / Q;
			// A large Q makes alpha tend to 0 and temp tend to 1, so A2 tends to 1 and the notch
			// narrows.
			double temp = 1.0 / (1.0 + Math.Tan(alpha / 2.0));
			double k = Math.Pow(10.0, g / 20.0);
			Coefficients.B0 = k * temp;
			// The numerator k·temp·(1 − 2·cos·z⁻¹ + z⁻²) has zeros at ±omega; at DC it and the
			// denominator both reduce to a multiple of 2·temp·(1 − cos), giving gain k.
			Coefficients.B1 = k * (-2 * temp * Math.Cos(omega));
			Coefficients.B2 = k * temp;
			Coefficients.A1 = -2.0 * temp * Math.Cos(omega);
			Coefficients.A2 = 2.0 * temp - 1;
			
			return Coefficients;
		}

		/// <summary>
		/// Shares NotchFilter's denominator; its numerator added to NotchFilter's with the same
		/// arguments gives k times that denominator, so the two outputs add up to k times the
		/// input.
		/// </summary>
		public static FilterCoefficients PeakingFilter(double frequency1, double Q, double g, double fs)
		{
			FilterCoefficients Coefficients = new FilterCoefficients();
			double omega = frequency1 * 2.0 * Math.PI / fs;
			double alpha = omega / Q;
			double temp = 1.0 / (1 + Math.Tan(alpha / 2));
			double k = Math.Pow(10.0, g / 20.0);

			// B0 = k·(1 − temp) and B2 = −B0 make the numerator vanish at z = ±1, blocking DC and
			// Nyquist.
			Coefficients.B0 = k * (1.0 - temp);
			Coefficients.B1 = 0.0;
			Coefficients.B2 = k * (temp - 1.0);
			Coefficients.A1 = -2.0 * temp * Math.Cos(omega);
			Coefficients.A2 = 2.0 * temp - 1.0;
			return Coefficients;
		}
	}
}
