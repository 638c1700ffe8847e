/*
 * Save writes through an XmlTextWriter with a PersistorBase, and Recall reads from an
 * XmlTextReader.
 */
using System.Xml;

namespace Analog.Data.Persistor
{
    public interface ISaveRecallXml
    {
        void Save(XmlTextWriter xmlTxt, PersistorBase persistor);

        void Recall(XmlTextReader xmlTxt);
    }
}
