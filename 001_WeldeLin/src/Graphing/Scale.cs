/*
 * Axis spacing choices: linear, logarithmic or arbitrary.
 */
namespace WeldeLin.Graphing
{
    public enum scale
    {
        Linear,
        Log,
        Arbitrary
    }
}
