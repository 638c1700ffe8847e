/*
 * Declares getting a snapshot object and setting state back to one.
 */
namespace Analog.Data
{
    public interface ISnapShot
    {
        object GetSnapShot();

        void SetToSnapShot(object snapShot);
    }
}
