/*
 * Declares three levels; High has the lowest underlying value, zero.
 */
namespace Analog.BaseLib.IC
{
    public enum PriorityLevel
    {
        High,
        Medium,
        Low
    }
}
