/*
 * Builds a tree of int-valued nodes, each holding its children in a NodeCollection. The collection
 * stamps its owning node as Parent whenever a child is added, inserted or assigned. A node finds
 * its tree through its own link or by climbing parents up to the root, whose link is set by the
 * Root setter. Scan walks down level by level from the root, returns the nodes found at the
 * requested depth and resets Parent links along the way.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class IntTree
	{
		private Node _root;

		public IntTree()
		{
			_root = null;
		}

		public Node Root
		{
			get { return _root; }
			set 
			{ 
				_root = value;
				if (_root != null)
					_root.Tree = this;
			}
		}

		/// <summary>
		/// Level 0 yields a collection holding only the root, level 1 its children, and so on. An
		/// empty tree or a depth past the deepest leaf yields an empty collection. Example: root R
		/// has children A and B, and A has child C; level 1 gives A and B, level 2 gives C, and
		/// level 3 gives nothing.
		/// </summary>
		public NodeCollection Scan(int level)
		{
			NodeCollection nodes = new NodeCollection();
			NodeCollection tempNodes = new NodeCollection();

			if (_root != null)
				tempNodes.Add(_root);
			for (int i = 0; i < level; i++)
			{
				int j = 0;
				int nc = tempNodes.Size;
				if (nc == 0)
					break;
				while (j < nc)
				{
					Node node = tempNodes[j];
					NodeCollection content = node.Content;

					for (int k = 0, l = content.Size; k < l; k++)
					{
						nodes.Add(content[k]);
						// The Add above set Parent to this temporary collection's null owner, so
						// the real parent is restored here.
						content[k].Parent = node;
					}

					j++;
				}
				tempNodes = nodes;
				nodes = new NodeCollection();
			}
			nodes = tempNodes;

			return nodes;
		}

		public class Node
		{
			private IntTree _tree;
			private Node _parent;

			private int _value;
			private NodeCollection _content;

			public Node()
			{				
				_tree = null;
				_parent = null;
				_value = 0;
				_content = new NodeCollection();
				_content.Owner = this;
			}

			/// <summary>
			/// Climbs Parent links until a node with a direct tree link is found, or returns null
			/// when there is none.
			/// </summary>
			public IntTree Tree
			{
				get 
				{
					if (_tree != null)
						return _tree;
					if (_parent != null)
						return _parent.Tree;
					return null;
				}
				set { _tree = value; }
			}

			public Node Parent
			{
				get { return _parent; }
				set { _parent = value; }
			}

			public int Value
			{
				get { return _value; }
				set { _value = value; }
			}

			public NodeCollection Content
			{
				get { return _content; }
			}

			public bool IsRoot()
			{
				if (_parent == null)
					return true;
				return false;
			}

			public bool IsLeaf()
			{
				if (_content.Size == 0)
					return true;
				return false;
			}
		}

		public class NodeCollection
		{
			private Node _owner;

			private Node[] _buffer;
			private int _size;
			private int _capacity;
			private int _growCapacity;

			#region public NodeCollection()
			public NodeCollection() : this(10)
			{
			}
			#endregion

			#region public NodeCollection(int capacity)
			public NodeCollection(int capacity)
			{
				_owner = null;
				_capacity = capacity;
				_growCapacity = 0;
				_buffer = new Node[capacity];
				_size = 0;
			}
			#endregion

			public Node Owner 
			{
				get { return _owner; }
				set { _owner = value; }
			}

			public Node[] Buffer { get { return _buffer; } }

			public int Size { get { return _size; } }
			public int GrowCapacity { get { return _growCapacity; } set { _growCapacity = value; } }

			/// <summary>
			/// Assignment also sets the node's Parent to this collection's owner; a null value
			/// throws because Parent is set on it.
			/// </summary>
			public Node this[int index]
			{
				get { return _buffer[index]; }
				set 
				{
					value.Parent = _owner;
					_buffer[index] = value;
				}
			}

			#region private void Grow()
			private void Grow()
			{
				if (_growCapacity == 0)
					_capacity = _capacity + Math.Max(_capacity, 1);
				else
					_capacity = _capacity + _growCapacity;

				Node[] temp = new Node[_capacity];
				for (int index = 0; index < _size; index++)
					temp[index] = _buffer[index];
				_buffer = temp;
			}
    		#endregion
			
			#region private void ShiftRight(int index, int shift)
			/// <summary>
			/// Moves items from index onward shift places to the right, last item first, nulling
			/// each vacated slot, and then grows Size by shift. Capacity must already hold Size
			/// plus shift. Example with 3 items, index 1 and shift 1: slot 3 gets slot 2, slot 2
			/// gets slot 1, and Size becomes 4.
			/// </summary>
			private void ShiftRight(int index, int shift)
			{
				int shiftCount = 0;
				while( (_size - shiftCount) > index )
				{
					shiftCount++;
					_buffer[_size+shift-shiftCount] = _buffer[_size-shiftCount];
					_buffer[_size-shiftCount] = null;
				}
				_size += shift;
			}
			#endregion

			#region private void ShiftLeft(int index, int shift)
			/// <summary>
			/// Copies items from index onward down to index minus shift, counting only copies whose
			/// source and target are in range. It then sets Size to index minus shift plus that
			/// count, clamped at 0. Example: Remove(1) on 4 items calls ShiftLeft(2, 1), copies
			/// slots 2 and 3 into 1 and 2, and Size becomes 2 - 1 + 2 = 3.
			/// </summary>
			private void ShiftLeft(int index, int shift)
			{
				int writePos = (index - shift);
				int readPos = index;
				int pos = writePos;
				int count = 0;
				while (pos < _size)
				{
					if (writePos >= 0 && writePos < _size && readPos >= 0 && readPos < _size)
					{
						_buffer[writePos] = _buffer[readPos];
						count++;
					}
					writePos++;
					readPos++;
					pos++;
				}
				_size = (index - shift + count);
				if (_size < 0)
					_size = 0;
			}
			#endregion

			#region public int Add(Node value)
			public int Add(Node value)
			{
				if (_size >= _capacity)
					Grow();
				value.Parent = _owner;
				_buffer[_size] = value;
				_size++;
				return (_size - 1);
			}
			#endregion
			
			#region public void Insert(Node value, int index)
			/// <summary>
			/// An index at or past the end appends instead.
			/// </summary>
			public void Insert(Node value, int index)
			{
				if (index < _size)
				{
					if (_size >= _capacity)
						Grow();
					ShiftRight(index, 1);
					value.Parent = _owner;
					_buffer[index] = value;
				}
				else
					this.Add(value);
			}
			#endregion

			#region public void Remove(int index)
			public void Remove(int index)
			{
				ShiftLeft(index + 1, 1);
			}
			#endregion

			#region public void Remove(int index, int count)
			public void Remove(int index, int count)
			{
				ShiftLeft(index + count, count);
			}
			#endregion

			#region public void Clear()
			public void Clear()
			{
				for (int i = 0; i < _size; i++)
					_buffer[i] = null;
				_size = 0;
			}
			#endregion
		}
	}
}
