namespace WeldeLin
{
    /// <summary>
    /// Plain holder for a first-order section. B0 defaults to 1, so a new instance passes input
    /// through unchanged.
    /// </summary>
    public class FirstOrderCoefficients
    {                

        public FirstOrderCoefficients()
        {
        }
        /// <summary>
        /// Coefficient for 1st order FIR
        /// </summary>
        public double B0 = 1.0;
	    /// <summary>
	    /// Coefficient for 1st order FIR
	    /// </summary>
	    public double B1;	
        /// <summary>
        /// Coefficient for 1st order IIR
        /// </summary>
        public double A1;

    }

    /// <summary>
    /// Plain holder for a second-order section: B0..B2 are numerator terms and A1, A2 are
    /// denominator terms, with no A0 stored. All default to 0.
    /// </summary>
    public class FilterCoefficients
    {
        public FilterCoefficients()
        {
        }
        /// <summary>
        /// Numerator coefficient
        /// </summary>
        public double B0;
        /// <summary>
        /// Numerator coefficient
        /// </summary>
        public double B1;
        /// <summary>
        /// Numerator coefficient
        /// </summary>
        public double B2;
        /// <summary>
        /// Denominator coefficient
        /// </summary>
        public double A1;
        /// <summary>
        /// Denominator coefficient
        /// </summary>
        public double A2;
        
    }
}
