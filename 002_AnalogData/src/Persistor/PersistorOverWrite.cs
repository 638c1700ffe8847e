/*
 * Two modes: AutoIncrement, which is the default at zero, or Overwrite.
 */
namespace Analog.Data.Persistor
{
    public enum PersistorOverWrite
    {
        AutoIncrement,
        Overwrite
    }
}
