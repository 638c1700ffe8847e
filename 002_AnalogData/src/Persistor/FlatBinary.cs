using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Analog.Data.Persistor
{
    /// <summary>
    ///    DataPersistor to Save a Navigator like an IObject DataSave
    /// </summary>
    public class FlatBinary : PersistorBase
    {
        public FlatBinary() { }

        /// <summary>
        ///  Initializes a new instance of the FlatBinary class
        /// </summary>
        /// <param name="target">
        ///  object to treat, if it is not a NavigatorBase it generates an Exception
        /// </param>
        public FlatBinary(object target) : base(target) { _extension = "bin"; }

        /// <summary>
        /// Save and Recall both require the target to be a NavigatorBase; anything else throws
        /// before the stream is touched.
        /// </summary>
        private NavigatorBase GetNavigator()
        {
            if (!(_target is NavigatorBase))
                throw new Exception("Can't serialize or deserialize a non NavigatorBase target");
            return (NavigatorBase)_target;
        }

        /// <summary>
        ///   Saves the target (a NavigatorBase) in a binary format thru a Stream
        /// </summary>
        public override void Save(Stream stream, StreamingContext context)
        {
            NavigatorBase nav = GetNavigator();
            SurrogateSelector ss = new SurrogateSelector();
            // The navigator is registered as the surrogate for its own type, so its
            // ISerializationSurrogate members decide what is written. The cast throws
            // InvalidCastException if it does not implement that interface.
            ss.AddSurrogate(nav.GetType(), context, (ISerializationSurrogate)nav);
            BinaryFormatter bin = new BinaryFormatter(ss, context);
            bin.Serialize(stream, nav);
        }

        /// <summary>
        ///  Recalls the target (a NavigatorBase) like a stream read in a binary format
        /// </summary>
        public override void Recall(Stream stream, StreamingContext context)
        {
            NavigatorBase nav = GetNavigator();
            SurrogateSelector ss = new SurrogateSelector();
            ss.AddSurrogate(nav.GetType(), context, (ISerializationSurrogate)nav);
            BinaryFormatter bin = new BinaryFormatter(ss, context);
            // The deserialized object is discarded, so any change to the target must come from the
            // surrogate calls made during Deserialize.
            bin.Deserialize(stream);
        }
    }
}
