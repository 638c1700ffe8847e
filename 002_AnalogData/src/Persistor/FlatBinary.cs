using System;
using System.Collections;
using System.IO;
using System.Reflection;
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
            bin.Binder = new NavigatorBinder(nav);
            bin.Deserialize(stream);
        }

        /// <summary>
        ///  Restricts Recall to the types a saved navigator holds: this library's own types, those of
        ///  the assemblies its items' values come from, and the core library's simple values.
        /// </summary>
        private sealed class NavigatorBinder : SerializationBinder
        {
            private readonly ArrayList _assemblies = new ArrayList();
            private readonly ArrayList _coreTypes = new ArrayList();

            public NavigatorBinder(NavigatorBase nav)
            {
                _assemblies.Add(typeof(FlatBinary).Assembly);
                foreach (DictionaryEntry entry in nav)
                {
                    IUIData item = ((NodeInfo)entry.Value).Node as IUIData;
                    if (item == null || item.Data == null)
                        continue;
                    Type type = item.Data.GetType();
                    if (type.Assembly == typeof(object).Assembly)
                        _coreTypes.Add(type);
                    else
                        _assemblies.Add(type.Assembly);
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                string simpleName = new AssemblyName(assemblyName).Name;
                foreach (Assembly assembly in _assemblies)
                {
                    Type found = assembly.GetName().Name == simpleName ? assembly.GetType(typeName, false) : null;
                    if (found != null)
                        return found;
                }
                Type candidate = simpleName == typeof(object).Assembly.GetName().Name ? typeof(object).Assembly.GetType(typeName, false) : null;
                // From the core library, the types the items hold, and simple values and arrays of
                // them, as the header holds.
                Type element = candidate != null && candidate.IsArray ? candidate.GetElementType() : candidate;
                if (element != null && (_coreTypes.Contains(candidate) || element.IsPrimitive || element == typeof(decimal) || element == typeof(string) || element == typeof(DateTime)))
                    return candidate;
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }
}
