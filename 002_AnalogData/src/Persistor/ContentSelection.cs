/*
 * Names six content selections for persistence, from UIData to Custom.
 */
namespace Analog.Data.Persistor
{
    public enum ContentSelection
    {
        UIData,
        HirachyNameValues,
        HirachyName,
        NameValues,
        Values,
        Custom
    }
}
