/*
 * Maps a tree of IUIGroup and IUIData objects onto keys through the NavigatorBase scan. It then
 * moves the leaf values in and out of that tree in four forms: named entries of a
 * SerializationInfo when used as a serialization surrogate, a name-to-item dictionary exchanged
 * with another navigator, a UIPreset of name-value pairs, and nested UIGroup/UIData XML elements.
 * All of these read the infoList and infoOrdered built by Update, so Init or Update must have run
 * on the current tree first. Stored names come from LocalUIName, which depends on the
 * PersistorContent selection, so writing and reading must use the same selection to meet up.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using Analog.Data.Persistor;

namespace Analog.Data.UI
{
    /// <summary>
    /// Navigates a UIGroup into Depth and performs various functions using the <see cref="NavigatorBase"/>
    /// </summary>
    public class UIDataNavigator : NavigatorBase, ISerializationSurrogate, ISaveRecallXml
    {
        /// <summary>
        /// Header values read back by SetObjectData and exposed through the Saved* properties; they
        /// keep these defaults until a stream with a header has been read.
        /// </summary>
        private bool _savedHeader;
        private string _savedUniqueName = "";
        private string _savedSettingName = "";
        private PersistorFormat _savedFormat = PersistorFormat.FlatBinary;
        private PersistorContent _savedContent = PersistorContent.Default;
        private DateTime _savedTime = DateTime.MinValue;

        public UIDataNavigator() : base()
        {
        }

        public UIDataNavigator(bool project, object topNode)
            : base(project, topNode)
        {
        }

        /// <summary>
        /// Clears the key map, chooses the top key and rescans. With project set, the top key is a
        /// ProjectKey built from the top node's name. Otherwise it is the key GetKey builds for the
        /// top node below UIGroupKey.Empty. Update then rebuilds infoList and infoOrdered from
        /// _topNodeInfo.
        /// </summary>
        public override void Init(bool project, NodeInfo topInfo)
        {
            infoList.Clear();
            _topKey = (project) ? new ProjectKey(GetName(topInfo.Node)) : GetKey(UIGroupKey.Empty, topInfo.Node, 0);
            _topNodeInfo = topInfo;
            Update();
        }

        protected override ICollection GetItemsOfNode(object node)
        {
            // IUIData is tested first, so a node that is both an item and a group is treated as a
            // leaf; any other object type also yields no children and ends the scan at that node.
            if (node is IUIData)
            {
                return null;
            }
            else
                if (node is IUIGroup)
                {
                    return ((IUIGroup)node).GetItems();
                }
            return null;
        }

        /// <summary>
        /// Builds a child's key from its parent's group key and the child's GetName. The cast to
        /// UIGroupKey holds because only groups have children and a ProjectKey is converted first.
        /// Objects that are neither group nor item get a null key.
        /// </summary>
        protected override object GetKey(object key, object node, int index)
        {
            // The children of a ProjectKey at the top take a group key of the project's name.
            if (key is ProjectKey) key = new UIGroupKey(((ProjectKey)key).Name);
            if (node is IUIGroup) return new UIGroupKey((UIGroupKey)key, GetName(node));
            else
                if (node is IUIData) return new UIDataKey((UIGroupKey)key, GetName(node));
            else
                return null;
        }

        protected override string GetName(object node)
        {
            // Objects that are neither group nor item are named with the empty string.
            if (node is IUIGroup) return ((IUIGroup)node).GetName();
            else
                if (node is IUIData) return ((IUIData)node).GetName();
            else
                return "";
        }

        #region ISerializationSurrogate Members

        /// <summary>
        /// Writes the tree's items into info for a serializer whose StreamingContext.Context must
        /// be a SettingsFileOptions, as the cast throws otherwise. With Header set, the top group's
        /// global name, the setting name, format, content and the current time come first, under
        /// fixed entry names that SetObjectData reads back. Each item then gets one entry under its
        /// LocalUIName; groups and filtered items get none.
        /// </summary>
        public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            SettingsFileOptions op = (SettingsFileOptions)context.Context;
            info.AddValue("Header", op.Header);
            if (op.Header)
            {
                info.AddValue("UniqueName", ((IUIGroup)this.TopNode).GetGlobalName());
                info.AddValue("SettingName", op.NameID.ToString());
                info.AddValue("Format", op.Format);
                info.AddValue("Content", op.Content);
                info.AddValue("TimeSaved", DateTime.Now);
            }

            object uiData, key;
            string name;
            int i = 0;
            // Enumeration follows HybridDictionary order, not scan order; values are found again
            // by entry name, so position does not matter.
            IDictionaryEnumerator etor = infoList.GetEnumerator();

            while (etor.MoveNext())
            {
                key = etor.Key;
                // Only keys that LocalUIName names are written.
                name = LocalUIName(op.Content, key, i);
                if (name != null)
                {
                    uiData = ((NodeInfo)etor.Value).Node;
                    // HirachyName stores the item's own name as the value, the other listed
                    // selections store Data, and any selection not listed writes nothing for the
                    // item.
                    switch (op.Content.Selection)
                    {
                        case ContentSelection.UIData:
                        case ContentSelection.Custom:
                        case ContentSelection.HirachyNameValues:
                            info.AddValue(name, ((IUIData)uiData).Data);
                            break;
                        case ContentSelection.HirachyName:
                            info.AddValue(name, ((IUIData)uiData).Name);
                            break;
                        case ContentSelection.NameValues:
                            info.AddValue(name, ((IUIData)uiData).Data);
                            break;
                        case ContentSelection.Values:
                            info.AddValue(name, ((IUIData)uiData).Data);
                            break;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Restores item values from info into the current tree. The selection comes from the
        /// context's SettingsFileOptions when one is given, but a stored header overrides it with
        /// the saved content, so the stream is read with the selection it was written with. Only
        /// items whose LocalUIName also appears as an entry name are touched; other entries and
        /// items stay as they are. Returns this navigator rather than obj.
        /// </summary>
        public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            SettingsFileOptions op = null;
            PersistorContent onlyContent = PersistorContent.Default;
            if (context.Context is SettingsFileOptions)
            {
                op = (SettingsFileOptions)context.Context;
                onlyContent = op.Content;
            }

            // Without the header entries, the Saved* fields keep whatever values they held before
            // this call.
            this._savedHeader = info.GetBoolean("Header");
            if (this._savedHeader)
            {
                this._savedUniqueName = info.GetString("UniqueName");
                this._savedSettingName = info.GetString("SettingName");
                this._savedFormat = (PersistorFormat)info.GetValue("Format", typeof(PersistorFormat));
                this._savedContent = (PersistorContent)info.GetValue("Content", typeof(PersistorContent));
                this._savedTime = (DateTime)info.GetValue("TimeSaved", typeof(DateTime));
                onlyContent = _savedContent;
            }
            object uiData, key;

            // produce a readable name list
            StringCollection allSerializedNames = new StringCollection();
            // SerializationInfo can only be searched by enumerating it, so its entry names are
            // collected once for the Contains test in DeseriazableNameKeys.
            foreach (SerializationEntry element in info)
            {
                allSerializedNames.Add(element.Name);
            }

            // produce a available name list
            HybridDictionary deserializableUINamesKeys = this.DeseriazableNameKeys(allSerializedNames, onlyContent);
            Type type;
            string name;
            IDictionaryEnumerator etor = deserializableUINamesKeys.GetEnumerator();
            while (etor.MoveNext())
            {
                name = (string)etor.Key;
                key = etor.Value;
                if (key != null)
                {
                    // Drops the two-character order prefix that Ordering added, giving back the
                    // entry name as written.
                    name = name.Remove(0, 2);
                    uiData = this[key].Node;
                    switch (onlyContent.Selection)
                    {
                        case ContentSelection.UIData:
                        case ContentSelection.Custom:
                        case ContentSelection.HirachyNameValues:
                            // The target type is taken from the current Data value, so Data must
                            // not be null before restore. The value is set as a value, as the Data
                            // setter would take a string for text to parse.
                            type = ((IUIData)uiData).Data.GetType();
                            ((UIData)uiData).CheckSet(info.GetValue(name, type));
                            break;
                        // Selections other than the listed ones, HirachyName included, restore
                        // nothing.
                        case ContentSelection.NameValues:
                            type = ((IUIData)uiData).Data.GetType();
                            ((UIData)uiData).CheckSet(info.GetValue(name, type));
                            break;
                        case ContentSelection.Values:
                            type = ((IUIData)uiData).Data.GetType();
                            ((UIData)uiData).CheckSet(info.GetValue(name, type));
                            break;
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Maps each Ordering-prefixed local name to its key, only for items that have a serialized
        /// entry of that name; items without one are left out.
        /// </summary>
        private HybridDictionary DeseriazableNameKeys(StringCollection allSerializedNames, PersistorContent content)
        {
            HybridDictionary deseriazableUINames = new HybridDictionary();
            int i = 0;
            string name;
            foreach (object key in this.infoList.Keys)
            {
                name = LocalUIName(content, key, i);

                if (name != null)
                {
                    // test if there is a serialized variable for this UI
                    if (allSerializedNames.Contains(name))
                    {
                        name = Ordering(name, content.OrderTokens);
                        deseriazableUINames.Add(name, key);
                        i++;
                    }
                }
            }
            return deseriazableUINames;
        }

        /// <summary>
        /// Like the overload above, but items with no match in allSerialized are still added, with
        /// a leading 'z' before the order prefix. SetToLocalUIs relies on that letter, because an
        /// Ordering result always starts with a digit.
        /// </summary>
        private HybridDictionary DeseriazableNameKeys(HybridDictionary allSerialized, PersistorContent content)
        {
            HybridDictionary deseriazableUINames = new HybridDictionary();
            int i = 0;
            string name;
            foreach (object key in this.infoList.Keys)
            {
                name = LocalUIName(content, key, i);

                if (name != null)
                {
                    // test if there is a serialized variable for this UI
                    if (allSerialized.Contains(name))
                    {
                        name = Ordering(name, content.OrderTokens);
                        deseriazableUINames.Add(name, key);
                        i++;
                    }
                    else
                    {
                        name = "z" + Ordering(name, content.OrderTokens);
                        deseriazableUINames.Add(name, key);
                    }
                }
            }
            return deseriazableUINames;
        }

        /// <summary>
        /// Prefixes name with the index of the first token it contains, zero-padded below 10, and
        /// the last token matches any name. With tokens {"a","b","c"}, "x.b" gives "01x.b" and
        /// "x.q" falls through to "02x.q". An empty token array gives "00" plus the name.
        /// </summary>
        protected string Ordering(string name, string[] orderTokens)
        {
            int i = 0;
            int last = orderTokens.Length - 1;
            foreach (string token in orderTokens)
            {
                if (last == i || name.Contains(token))
                {
                    return (i < 10) ? "0" + i + name : i + name;
                }
                i++;
            }
            return (i >= 10) ? i + name : "0" + i + name;
        }

        /// <summary>
        /// Name under which a data item is stored: its dotted name below the top node, its own
        /// name (NameValues), its place in the tree (Values), or null for groups, for inactive items
        /// when ActiveOnly is set, and for names missing from a Custom list.
        /// </summary>
        protected virtual string LocalUIName(PersistorContent content, object key, int i)
        {
            ContentSelection sel = content.Selection;
            if (key is UIDataKey)
            {
                IUIData uiData = (IUIData)this[key].Node;
                if (content.ActiveOnly && !uiData.Active) return null;
                // Cuts as many leading characters from the key text as the top key's text has,
                // leaving the item's name below the top node.
                string local = key.ToString().Substring(_topKey.ToString().Length);
                if (sel == ContentSelection.NameValues) return uiData.Name;
                // Place names come from scan order: an item with Order 7 is stored as "Value7".
                // They only meet up with a tree scanned into the same shape.
                if (sel == ContentSelection.Values) return "Value" + this[key].Order;
                if (sel == ContentSelection.Custom && Array.IndexOf(content.CustomList, local) < 0) return null;
                return local;
            }

            return null;
        }

        /// <summary>
        /// Collects each item LocalUIName names, keyed by that name. Two items with the same name,
        /// as own names can be under NameValues, make Add throw ArgumentException.
        /// </summary>
        public HybridDictionary GetLocalUIs(PersistorContent content)
        {
            IUIData uiData;

            int i = 0;
            HybridDictionary dict = new HybridDictionary();
            IDictionaryEnumerator etor = infoList.GetEnumerator();
            while (etor.MoveNext())
            {
                object key = etor.Key;
                string name = LocalUIName(content, key, i);
                if (name != null)
                {
                    uiData = (IUIData)((NodeInfo)etor.Value).Node;
                    dict.Add(name, uiData);
                    i++;
                }
            }
            return dict;
        }

        /// <summary>
        /// Only UISerialization content is handled. Data is copied from matching items in localUIs
        /// into this tree's items, and each consumed entry is removed from the caller's localUIs.
        /// Afterwards localUIs holds the source items that found no place here. The returned
        /// dictionary maps the 'z'-prefixed names of this tree's unmatched items to their keys.
        /// </summary>
        public virtual HybridDictionary SetToLocalUIs(HybridDictionary localUIs, PersistorContent content)
        {
            if (!content.Equals(PersistorContent.UISerialization))
                throw new NotSupportedException("Not see need for implementation");

            IUIData uiData;

            HybridDictionary locals = new HybridDictionary();
            HybridDictionary desUINames = this.DeseriazableNameKeys(localUIs, content);

            IDictionaryEnumerator etor = desUINames.GetEnumerator();
            while (etor.MoveNext())
            {
                string name = (string)etor.Key;
                object key = etor.Value;
                if (key != null)
                {
                    if (name[0] != 'z')
                    {
                        name = name.Remove(0, 2);
                        uiData = (IUIData)this[key].Node;
                        uiData.Data = ((IUIData)localUIs[name]).Data;
                        localUIs.Remove(name);
                    }
                    else
                        locals.Add(name, key);
                }
            }
            return locals;
        }

        /// <summary>
        /// Reads all local IUIDatas into a UIPreset
        /// </summary>
        /// <param name="presetName"></param>
        /// <param name="isFront"></param>
        /// <param name="content"></param>
        public virtual UIPreset GetUIPreset(string presetName, bool isFront, PersistorContent content)
        {
            // The items are swapped for their Data so the preset holds plain values; entry order
            // follows the HybridDictionary enumeration.
            HybridDictionary localUIs = GetLocalUIs(content);
            DictionaryEntry[] entries = new DictionaryEntry[localUIs.Count];
            localUIs.CopyTo(entries, 0);
            for (int i = 0; i < entries.Length; i++)
                entries[i].Value = ((IUIData)entries[i].Value).Data;
            return new UIPreset(presetName, isFront, entries);
        }

        /// <summary>
        /// Tries three lookups in turn. When several items share the preset name as own name, the
        /// last one found wins. Values go through the Data setter, so string values are parsed as
        /// text, and preset names that find no item are skipped.
        /// </summary>
        public virtual void SetToUIPreset(UIPreset preset)
        {
            DictionaryEntry[] names = preset.UINameValues;
            HybridDictionary localUIs = GetLocalUIs(PersistorContent.Default);
            HybridDictionary places = GetLocalUIs(new PersistorContent(ContentSelection.Values, false));
            string name;
            object uiData;
            foreach (DictionaryEntry val in names)
            {
                name = (string)val.Key;
                // Preset names are the local dotted names, as GetUIPreset and UIPreset.SetUINames give,
                // or, for a preset taken with Values or NameValues content, the items' places or own names.
                uiData = localUIs[name];
                if (uiData == null) uiData = places[name];
                if (uiData == null)
                    foreach (IUIData ui in localUIs.Values)
                        if (ui.Name == name) uiData = ui;
                if (uiData != null && uiData is IUIData)
                {
                    ((IUIData)uiData).Data = val.Value;
                }
            }
        }

        #endregion

        public virtual void Save(XmlTextWriter xmlTxt, PersistorBase persistor)
        {
            // Writes the whole tree from the top node as nested elements, and needs infoOrdered
            // from the last Update.
            SaveUIGroup(xmlTxt, this._topNodeInfo);
        }

        /// <summary>
        /// A group's children are found through the shared order field, set to the group's Order
        /// and stepped once per child. Because the scan numbers nodes depth first, returning from a
        /// child subgroup leaves order at that subtree's last node, so the next step reaches the
        /// next sibling. Example: group 0 holds group 1 (items 2 and 3) and item 4; after group 1
        /// is written order is 3, and the next step reads 4.
        /// </summary>
        protected virtual void SaveUIGroup(XmlTextWriter xmlTxt, NodeInfo info)
        {
            if (info.Node is IUIGroup)
            {
                IUIGroup uiGroup = (IUIGroup)info.Node;
                int count = info.Count;
                xmlTxt.WriteStartElement("UIGroup");
                xmlTxt.WriteAttributeString("Name", uiGroup.Name);
                if (uiGroup.Caption != string.Empty)
                    xmlTxt.WriteAttributeString("Caption", uiGroup.Caption);
                xmlTxt.WriteAttributeString("Count", count.ToString());

                NodeInfo subInfo;
                order = info.Order;
                for (int i = 0; i < count; i++)
                {
                    order++;
                    subInfo = infoOrdered[order];
                    SaveUIGroup(xmlTxt, subInfo);
                }
                xmlTxt.WriteEndElement();
            }
            else
            {
                IUIData uiData = (IUIData)info.Node;
                xmlTxt.WriteStartElement("UIData");
                xmlTxt.WriteAttributeString("Name", uiData.Name);
                if (uiData.Caption != string.Empty)
                    xmlTxt.WriteAttributeString("Caption", uiData.Caption);
                if (uiData.Caption != string.Empty)
                    xmlTxt.WriteAttributeString("Format", uiData.DefaultFormat);
                // When DataString is empty, Data is written as a nested XmlSerializer element
                // instead of a Data attribute; RecallUIGroup tells the two apart by that
                // attribute.
                string dataString = uiData.DataString;
                if (dataString == string.Empty)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(uiData.Data.GetType());
                    xmlSerializer.Serialize(xmlTxt, uiData.Data);
                }
                else
                {
                    xmlTxt.WriteAttributeString("Data", uiData.DataString);
                }
                xmlTxt.WriteEndElement();
            }
        }

        public virtual void Recall(XmlTextReader xmlTxt)
        {
            // Reads XML written by Save back into the current tree, which must have the same shape
            // and item names, as elements are matched by position through infoOrdered.
            RecallUIGroup(xmlTxt, _topNodeInfo);
        }

        /// <summary>
        /// Used to set variables from xml
        /// </summary>
        /// <param name="xmlTxt"></param>
        /// <param name="info"></param>
        protected virtual void RecallUIGroup(XmlTextReader xmlTxt, NodeInfo info)
        {
            xmlTxt.MoveToContent();
            if (info.Node is IUIGroup)
            {
                int count = info.Count;
                // An empty UIGroup element has no end tag, so ReadEndElement is only called when
                // the element had content.
                bool empty = xmlTxt.IsEmptyElement;
                xmlTxt.ReadStartElement("UIGroup");

                NodeInfo subInfo;
                order = info.Order;
                for (int i = 0; i < count; i++)
                {
                    order++;
                    subInfo = infoOrdered[order];
                    this.RecallUIGroup(xmlTxt, subInfo);
                }
                if (!empty)
                    xmlTxt.ReadEndElement();
            }
            else
            {
                IUIData uiData = (IUIData)info.Node;
                string name = xmlTxt.GetAttribute("Name");
                // Because items are matched by position, a Name attribute that differs from the
                // item's name throws.
                if (name != uiData.Name)
                    throw new Exception("DeSerialization pb");
                if (xmlTxt.GetAttribute("Data") != null)
                    uiData.DataString = xmlTxt.GetAttribute("Data");
                else
                {
                    // Save wrote Data as a nested XML element (a bool or an empty string); it is read back the same
                    // way and set as a value, as the Data setter would take a string for text to parse.
                    xmlTxt.ReadStartElement("UIData");
                    ((UIData)uiData).CheckSet(new XmlSerializer(uiData.Data.GetType()).Deserialize(xmlTxt));
                    xmlTxt.MoveToContent();
                }
                // Moves the reader past this UIData element so the next sibling element can be
                // read.
                xmlTxt.Skip();
            }

        }

        /// <summary>
        /// True only when the last SetObjectData call read a stream with a header.
        /// </summary>
        public bool SavedHeader
        {
            get { return _savedHeader; }
        }

        public string SavedUniqueName
        {
            get { return _savedUniqueName; }
        }

        public string SavedSettingName
        {
            get { return _savedSettingName; }
        }

        public PersistorFormat SavedFormat
        {
            get { return _savedFormat; }
        }

        public PersistorContent SavedContent
        {
            get { return _savedContent; }
        }

        public DateTime SavedTime
        {
            get { return _savedTime; }
        }
    }
}
