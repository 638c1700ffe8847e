/*
 * Saves and restores a NavigatorBase target through SOAP serialization. The target itself is
 * registered as the surrogate for its own type, so the formatter delegates member writing and
 * reading to it. The target must also implement ISerializationSurrogate, or the cast throws.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace Analog.Data.Persistor
{
    public class FlatSoap : PersistorBase
    {
        /// <summary>
        /// This constructor leaves the target and extension unset.
        /// </summary>
        public FlatSoap() { }
        public FlatSoap(object target)
            : base(target)
        {
            _extension = "soap";
        }
        private NavigatorBase GetNavigator()
        {
            if (!(_target is NavigatorBase)) {
                throw new Exception("Can't serialize or deserialize a non NavigatorBase target");
            }
            return (NavigatorBase)_target;
        }
        public override void Save(Stream stream, StreamingContext context)
        {
            NavigatorBase nav = GetNavigator();
            SurrogateSelector s = new SurrogateSelector();
            s.AddSurrogate(nav.GetType(), context, (ISerializationSurrogate)nav);
            SoapFormatter bf = new SoapFormatter(s, context);
            bf.Serialize(stream, nav);
        }
        public override void Recall(Stream stream, StreamingContext context)
        {
            NavigatorBase nav = GetNavigator();
            SurrogateSelector s = new SurrogateSelector();
            s.AddSurrogate(nav.GetType(), context, (ISerializationSurrogate)nav);
            SoapFormatter bf = new SoapFormatter(s, context);
            // The returned object is not kept, so restored state can only arrive through the
            // surrogate registered for the target's type.
            bf.Deserialize(stream);
        }
    }
}
