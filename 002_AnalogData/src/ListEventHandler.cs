/*
 * Delegate for list events, carrying the sender and a ListEventArgs payload.
 */
namespace Analog.Data
{
    public delegate void ListEventHandler(object sender, ListEventArgs listArgs);
}
