/*
 * Builds a tree of char-valued nodes whose children sit in a NodeCollection, a growable array that
 * sets each added or inserted child's Parent to the node owning the collection. Only the root
 * holds a tree reference; every other node finds its tree by walking up Parent links. Scan gathers
 * the nodes at a given depth by expanding each level's children in turn, starting from the root.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class CharTree
	{
    public class Node
    {
      /// <summary>
      /// Set on the root through CharTree.Root; other nodes leave it null and ask their parent.
      /// </summary>
      CharTree      _tree;
      Node          _parent;
      char          _value;
      NodeCollection _content;

      public Node()
      {
        _tree    = null;
        _parent  = null;
        _value   = '\0';
        // Making this node the collection's owner lets Add, Insert and the indexer link children
        // back to it.
        _content = new NodeCollection();
        _content.Owner = this;
      }

      public CharTree Tree
      {
        get
        {
          if (_tree != null)
            return _tree;
          if (_parent != null)
            return _parent.Tree;
          return null;
        }

        set
        {
          _tree = value;
        }
      }

      public Node Parent
      {
        get
        {
          return _parent;
        }

        set
        {
          _parent = value;
        }
      }

      public char Value
      {
        get
        {
          return _value;
        }

        set
        {
          _value =  value;
        }
      }

      public NodeCollection Content
      {
        get
        {
          return _content;
        }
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

    /// <summary>
    /// Array list of child nodes that grows by doubling when GrowCapacity is 0, or by GrowCapacity
    /// otherwise.
    /// </summary>
    public class NodeCollection
    {
      CharTree.Node _owner;      
      CharTree.Node[] _buffer;
      private int    _size;
      private int    _capacity;
      private int    _growCapacity;

      public NodeCollection() : this(10)
      {			
      }

      public NodeCollection(int capacity)
      {
        _owner = null;
        _capacity = capacity;
        _growCapacity = 0;
        _buffer = new CharTree.Node[capacity];
        _size = 0;
      }

      public CharTree.Node Owner
      {
        get
        {
          return _owner;
        }

        set
        {
          _owner = value;
        }
      }

      public CharTree.Node[] Buffer
      {
        get
        {
          return _buffer;
        }
      }

      public int Size
      {
        get
        {
          return _size;
        }
      }

      public int GrowCapacity
      {
        get
        {
          return _growCapacity;
        }

        set
        {
          _growCapacity = value;
        }
      }

      public CharTree.Node this[int index]
      {
        get
        {
          return _buffer[index];
        }

        // Sets the new node's Parent to the owner; the node previously in that slot is left as it
        // is.
        set
        {
          value.Parent = _owner;
          _buffer[index] = value;
        }
      }

      void Grow()
      {
        if (_growCapacity == 0)
          _capacity = _capacity + Math.Max(_capacity, 1);
        else
          _capacity = _capacity + _growCapacity;

        CharTree.Node[] new_buffer = new CharTree.Node[_capacity];
        for (int i = 0; i < _size; i++)
          new_buffer[i] = _buffer[i];

        _buffer = new_buffer;
      }

      /// <summary>
      /// Moves elements at index and above up by shift slots, copying from the top down so nothing
      /// is overwritten, then adds shift to Size. With size 3, index 1 and shift 1, the items at 2
      /// and 1 move to 3 and 2 and Size becomes 4. The caller must make room first.
      /// </summary>
      void ShiftRight(int index, int shift)
      {
        int i = 0;
        while ((_size - i) > index)
        {
          i++;
          _buffer[_size + shift - i] = _buffer[_size - i];
          _buffer[_size - i] = null;
        }

        _size = _size + shift;
      }

      /// <summary>
      /// Copies the elements from index onward down by shift slots over the ones just below, then
      /// sets Size to what remains, clamped at 0. With size 5, index 2 and shift 1, elements 2 to 4
      /// move to 1 to 3 and Size becomes 4.
      /// </summary>
      void ShiftLeft(int index, int shift)
      {
        int target = index - shift;
        int source = index;

        int i = target;
        int counter = 0;
        for (; i < _size; i++)
        {
          if ((target >= 0) && (target < _size) && (source >= 0) && (source < _size))
          {
            _buffer[target] = _buffer[source];
            counter++;
          }

          target++;
          source++;
        }

        _size = index - shift + counter;
        if (_size < 0)
          _size = 0;
      }

      public int Add(CharTree.Node value)
      {
        if (_size >= _capacity)
          Grow();

        value.Parent = _owner;

        _buffer[_size] = value;
        _size++;
        return _size - 1;
      }

      /// <summary>
      /// An index at or past Size appends instead; otherwise the capacity check has to come before
      /// ShiftRight, which writes one slot past the current end.
      /// </summary>
      public void Insert(CharTree.Node value, int index)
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
        {
          Add(value);
        }
      }

      /// <summary>
      /// Removes the node at index by shifting every later node down one slot over it.
      /// </summary>
      public void Remove(int index)
      {
        ShiftLeft(index + 1, 1);
      }

      public void Remove(int index, int count)
      {
        ShiftLeft(index + count, count);
      }

      public void Clear()
      {
        for (int i = 0; i < _size; i++)
        {
          _buffer[i] = null;
        }

        _size = 0;
      }
    }

    Node _root;

    public CharTree()
    {
      _root = null;
    }

    public Node Root
    {
      get
      {
        return _root;
      }

      set
      {
        _root = value;
        if (_root != null)
          _root.Tree = this;
      }
    }

    /// <summary>
    /// Returns a new collection of the nodes at depth level, where level 0 gives just the root. An
    /// empty tree, or a level deeper than the tree, gives an empty collection.
    /// </summary>
    public NodeCollection Scan(int level)
    {
      NodeCollection nc_content = new NodeCollection();
      NodeCollection nc_parents = new NodeCollection();
      if (_root != null)
        nc_parents.Add(_root);

      for (int i = 0; i < level; i++)
      {
        int j = 0;
        int count = nc_parents.Size;
        if (count != 0)
        {
          for (; j < count; j++)
          {
            Node node = (Node) nc_parents[j];
            NodeCollection node_content = node.Content;
            int nc_count = node_content.Size;
            // Setting Owner to the parent before adding its children makes Add assign each child's
            // Parent back to that same node, so collecting the children does not rewire the tree.
            nc_content.Owner = node;
            for (int k = 0; k < nc_count; k++)
            {
              nc_content.Add(node_content[k]);
            }
          }
          nc_parents = nc_content;
          nc_content = new NodeCollection();
        }
        else
        {
          break;
        }
      }

      nc_content = nc_parents;

      return nc_content;
    }
	}
}
