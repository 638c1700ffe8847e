/*
 * Plain value record for a node in a tree walk: its parents, the node object, its order and an
 * optional child collection, with Path starting empty. Count is 0 when Items is null, and Empty
 * has null parents and node with order -1.
 */
using System.Collections;

namespace Analog.Data
{
	public struct NodeInfo
	{
		public static NodeInfo Empty = new NodeInfo(null, null, -1);
		public string Path;
		public object[] Parents;
		public ICollection Items;
		public object Node;
		public int Order;

		public NodeInfo(object[] parents, object node, int order)
		{
			Path = string.Empty;
			Parents = parents;
			Node = node;
			Order = order;
			Items = null;
		}
		public NodeInfo(object[] parents, object node, int order, ICollection items)
		{
			Path = string.Empty;
			Parents = parents;
			Order = order;
			Node = node;
			Items = items;
		}
		public int Count { get { return Items==null ? 0 : Items.Count; }}
	}
}
