/*
 * Storage formats in flat and hierarchy families; NotValid is zero, so it is the default value.
 */
namespace Analog.Data.Persistor
{
    public enum PersistorFormat
    {
        NotValid,
        FlatBinary,
        FlatSoap,
        FlatXML,
        FlatText,
        FlatSpreadSheet,
        HirachyBinary,
        HirachySoap,
        HirachyXML,
        HirachyText,
        HirachySpreadSheet
    }
}
