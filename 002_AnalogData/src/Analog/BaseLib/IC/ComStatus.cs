/*
 * Declares four states named None, ToBeSend, Sent and Error.
 */
namespace Analog.BaseLib.IC
{
    public enum ComStatus
    {
        None,
        ToBeSend,
        Sent,
        Error
    }
}
