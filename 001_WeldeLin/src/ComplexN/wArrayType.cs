namespace Analog.ComplexN
{
    // type = logarithmic, linear, useful for determining the spacing of values of w
    #region enumerations
    public enum wArrayType{ logarithmic, linear};
    #endregion enumerations
}
