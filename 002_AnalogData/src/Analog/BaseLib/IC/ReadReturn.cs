/*
 * Delegate that takes an array of Package and returns a bool.
 */
namespace Analog.BaseLib.IC
{
    public delegate bool ReadReturn(Package[] packs);
}
