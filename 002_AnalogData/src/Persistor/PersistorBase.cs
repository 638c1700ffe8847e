/*
 * Holds the target object and file extension that each persistor shares; subclasses supply Save
 * and Recall over a stream.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Analog.Data.Persistor {
	public abstract class PersistorBase  {
		protected string _extension;
		protected object _target;

		
		public PersistorBase() { 
		}

		public PersistorBase(object target) {
			// Init is virtual, so a subclass override runs here, before the subclass constructor
			// body.
			Init(target);
		}

		protected internal virtual void Init(object target) {
			_target= target;
		}

		public abstract void Save(Stream stream, StreamingContext context);

		public abstract void Recall(Stream stream, StreamingContext context);

		public string Extension {get {return _extension;}}

		public object Target { get {return _target;} }
	}


}
