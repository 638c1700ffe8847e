/*
 * Declares one method that takes a flag to suspend updates.
 */
namespace Analog.Data
{
    public interface IUIControl
    {
        void SuspendUpdate(bool bSuspend);
    }
}
