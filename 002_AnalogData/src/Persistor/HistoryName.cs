/*
 * Declares two history name forms, Short and Long.
 */
namespace Analog.Data.Persistor
{
    public enum HistoryName
    {
        Short,
        Long
    }
}
