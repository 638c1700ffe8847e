/*
 * Delegate for bond events, passing the sender and a BondEventArgs.
 */
namespace Analog.Data.UI
{
    public delegate void BondEventHandler(object sender, BondEventArgs args);
}
