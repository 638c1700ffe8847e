using System;
using System.Collections;
using System.Collections.Specialized;

namespace Analog.Data
{
    /// <summary>
    /// This class can be used to Navigate though a TreeView like hirachy of objects
    /// </summary>
    /// <remarks>
    /// You have to override 4 abstract methods that tell the NavigatorBase how your hirachy object works
    /// <code>
    /// abstract void Init(bool project, NodeInfo topInfo);
    /// 
    /// abstract object GetKey(object key, object node, int index);
    /// 
    /// abstract string GetName(object node);
    /// 
    /// abstract ICollection GetItemsOfNode(object node);
    /// </code>
    /// don't forget these methods!
    /// 
    /// </remarks>
    public abstract class NavigatorBase : ICollection, IEnumerable
    {
        /// <summary>
        /// Maps each node key to its NodeInfo. Keys come from GetKey, so two siblings that give
        /// equal keys make Add throw during a scan.
        /// </summary>
        protected HybridDictionary infoList;
        /// <summary>
        /// Same NodeInfo objects indexed by their depth-first Order. Slot 0 is the top node and
        /// each group's children follow it in sequence.
        /// </summary>
        protected NodeInfo[] infoOrdered;
        /// <summary>
        /// Running depth-first counter shared by ScanRecure and by the save/recall walks in derived
        /// classes. It is overwritten on every call, so those walks cannot run at the same time.
        /// </summary>
        protected int order;
        protected NodeInfo _topNodeInfo;
        protected internal object _topKey;

        public abstract void Init(bool project, NodeInfo topInfo);
        protected abstract ICollection GetItemsOfNode(object node);
        protected abstract object GetKey(object key, object node, int index);
        protected abstract string GetName(object node);

        #region			Constructors 

        public NavigatorBase()
        {
            infoList = new HybridDictionary();
        }

        public NavigatorBase(bool project, object topNode)
        {
            infoList = new HybridDictionary();
            // Init is virtual and runs before any derived constructor body, so an override must
            // not depend on fields the derived constructor sets.
            Init(project, new NodeInfo(null, topNode, 0));
        } 
 
        #endregion

        /// <summary>
        /// Clears the hirachy list. This means the internal list is cleared, so that you should <code>Update()</code> after </summary>
        public void Clear()
        {
            infoList.Clear();
            // A zero-length array rather than null, so the int indexer throws IndexOutOfRange
            // instead of NullReference until Update runs again.
            infoOrdered = new NodeInfo[0];
        }

        /// <summary>
        /// scans the hirachy recursivly and creates all lists including the hirachyOrdered so that NextNode() etc. works.
        /// </summary>
        public virtual void Update()
        {
            Clear();
            // Requires Init to have set _topKey and _topNodeInfo. A null _topKey fails at
            // key.ToString() inside the scan.
            ScanRecure(_topKey, ref _topNodeInfo);
            // Must follow the scan, because every Order has to be assigned before the array can be
            // filled by Order.
            UpdateInfoHirachyOrdered();
        }

        public virtual void UpdateAfter(object key)
        {
        }

        protected virtual void ScanRecure(object key, ref NodeInfo atNodeInfo)
        {
            // Depth-first pre-order walk. Each node takes the next Order number, then all of its
            // descendants follow it before its next sibling.
            object atNode = atNodeInfo.Node;
            atNodeInfo.Items = GetItemsOfNode(atNode);
            atNodeInfo.Path = key.ToString();
            infoList.Add(key, atNodeInfo);
            // Re-sync the counter to this node's own Order. Children then continue numbering from
            // here, and after a subtree returns, the next sibling continues after that subtree's
            // last number.
            order = atNodeInfo.Order;

            NodeInfo subInfo;
            if (atNodeInfo.Items != null)
            {
                // One new parents array per node, shared by all of its children. A child's Parents
                // ends with its direct parent, e.g. [top, group].
                object[] parents = this.AddToParents(atNodeInfo.Parents, atNode);
                int i = 0;
                foreach (object subNode in atNodeInfo.Items)
                {
                    order++;
                    subInfo = new NodeInfo(parents, subNode, order, null);
                    // The sibling index i is passed to GetKey, so a derived class can use it to
                    // keep keys unique when names repeat.
                    ScanRecure(GetKey(key, subNode, i), ref subInfo);
                    i++;
                }
            }
        }

        protected virtual void UpdateInfoHirachyOrdered()
        {
            // Assumes Orders run 0..Count-1 with no gaps. This holds only when the top node starts
            // at Order 0; otherwise the assignment below goes out of range.
            infoOrdered = new NodeInfo[infoList.Count];
            foreach (NodeInfo inf in infoList.Values)
                infoOrdered[inf.Order] = inf;
        }

        /// <summary>
        /// Returns a new array one longer than parents, so arrays already handed to earlier
        /// siblings never change. For example, null becomes [node], and [a] becomes [a, node].
        /// </summary>
        protected object[] AddToParents(object[] parents, object node)
        {
            int i = 0;
            object[] newParents;

            // add to parents list
            if (parents == null)
            {
                newParents = new object[1];
            }
            else
            {
                newParents = new object[parents.Length + 1];
                foreach (object element in parents)
                {
                    newParents[i] = element;
                    i++;
                }
            }
            newParents[i] = node;

            return newParents;
        }

        /// <summary>
        /// iterates through the list items and returns the <code>NodeInfo</code> of <code>node</code>
        /// </summary>
        /// <param name="node">an object in the scanned hirachy</param>
        /// <returns> <code>NodeInfo</code> of <code>node</code>
        /// if node is not in the list <code>NodeInfo.Empty</code> will returned</returns>
        public NodeInfo GetNodeInfo(object node)
        {
            // Linear search by reference equality, O(n). Prefer the key indexer when the key is
            // known.
            foreach (NodeInfo info in infoList.Values)
                if (info.Node == node)
                    return info;

            return NodeInfo.Empty;
        }

        /// <summary>
        /// get the <code>NodeInfo</code> of <code>key</code>
        /// </summary>
        /// <returns>Value is <c>null</c> if key does not exist</returns>
        public NodeInfo this[object key]
        {
            // A missing key gives null here, and the cast of null then fails because NodeInfo is
            // not a reference type.
            get { return (NodeInfo)infoList[key]; }
        }

        /// <summary>
        /// get the <code>NodeInfo</code> of a <code>Node</code> that was added <code>order</code>-times to the list
        /// </summary>
        /// <param name="lastOrderIndex">0..Count</param>
        public NodeInfo this[int lastOrderIndex]
        {
            // Indexed by depth-first Order, not by insertion into the dictionary.
            get { return infoOrdered[lastOrderIndex]; }
        }

        public object TopNode
        {
            get { return this[_topKey].Node; }
        }

        public object TopKey
        {
            get { return _topKey; }
        }

        #region ICollection Members

        public IEnumerator GetEnumerator()
        {
            // Yields DictionaryEntry items (key, NodeInfo), not NodeInfo alone.
            return infoList.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            infoList.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return infoList.IsSynchronized; }
        }

        public int Count
        {
            get { return infoList.Count; }
        }

        public object SyncRoot
        {
            get { return infoList.SyncRoot; }
        }

        #endregion
    }

}
