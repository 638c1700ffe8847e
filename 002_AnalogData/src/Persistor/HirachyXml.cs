/*
 * Saves and restores a navigator hierarchy as indented XML. The target must be a NavigatorBase
 * that also implements ISaveRecallXml: Save and Recall both cast it and pass it the XML writer or
 * reader, which does the element work, then close that writer or reader.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Analog.Data.Persistor {
	[XmlRoot(Namespace="www.vendor.example")]
	public class HirachyXml:  PersistorBase {

		public HirachyXml() {
		}


		public HirachyXml(object target) : base(target) {
			_extension= "xml";
		}

		private NavigatorBase GetNavigator() {
			
			// The 'is' test is false for null too, so a missing target fails here as well.
			if ( ! (_target is NavigatorBase) ) {
				throw new System.Exception("Can't serialize or deserialize a non NavigatorBase target");
			}
			return (NavigatorBase)_target;
		}

		public override  void Save(System.IO.Stream stream, System.Runtime.Serialization.StreamingContext context) {
			XmlTextWriter XmlStream= new XmlTextWriter(stream, null);
			NavigatorBase globalMapping= GetNavigator();
			ISaveRecallXml saveRec= (ISaveRecallXml)globalMapping;

			XmlStream.Formatting=Formatting.Indented;
			XmlStream.WriteStartDocument(false);
			saveRec.Save(XmlStream, this);
			XmlStream.WriteEndDocument();
			XmlStream.Close();
		}

		public override void Recall(System.IO.Stream stream, System.Runtime.Serialization.StreamingContext context) {
			XmlTextReader XmlStream= new XmlTextReader(stream);
			// With no resolver, the reader does not fetch external resources it meets while
			// parsing.
			XmlStream.XmlResolver= null;
			NavigatorBase globalMapping= GetNavigator();
			ISaveRecallXml saveRec= (ISaveRecallXml)globalMapping;
			
			saveRec.Recall(XmlStream);
			XmlStream.Close();
		}

		public object Root { get {return GetNavigator().TopNode;} }
	}
}
