/*
 * Builds a tree of byte-valued nodes. Each Node keeps its children in a NodeCollection whose Owner
 * is that node, and adding or setting a child through the collection makes the Owner its Parent.
 * The tree object holds only the root: Root marks that node with the tree, and every other node
 * finds the tree by climbing its parents. Scan walks the tree level by level and returns the nodes
 * found at one depth.
 */
using System;

namespace Xceed.Pdf.Utils.Collections {
public class ByteTree {
  //Nested Classes
  public class NodeCollection {
    // construction
    public NodeCollection() : this(10) {
    }

    public NodeCollection(int capacity) {
      this._owner = null;
      this._capacity = capacity;
      this._growCapacity = 0;
      this._buffer = new Node[capacity];
      this._size = 0;
    }

    // methods
    public Node Owner {
      get {
        return this._owner;
      }
      set {
        this._owner = value;
      }
    }

    public int Size {
      get {
        return this._size;
      }
    }

    public int GrowCapacity {
      get {
        return this._growCapacity;
      }
      set {
        this._growCapacity = value;
      }
    }

    private void Grow() {
      Node[] buffer;

      if (this._growCapacity == 0) {
        this._capacity += Math.Max(this._capacity, 1);
      }
      else {
        this._capacity += this._growCapacity;
      }

      buffer = new Node[this._capacity];
      for (int index = 0; index < this._size; index += 1) {
        buffer[index] = this._buffer[index];
      }

      this._buffer = buffer;
    }

    /// <summary>
    /// Moves the elements from index to the end up by shift slots, last one first so nothing is
    /// overwritten, clears each vacated slot and raises Size; the caller must have made room
    /// beforehand. Example: Size 3, index 1, shift 1 copies slot 2 to 3 and slot 1 to 2, giving
    /// Size 4 with slot 1 empty.
    /// </summary>
    private void ShiftRight(int index, int shift) {
      int fromIndex = 0;

      while ((this._size - fromIndex) > index) {
        fromIndex++;
        this._buffer[this._size + shift - fromIndex] = this._buffer[this._size - fromIndex];
        this._buffer[this._size - fromIndex] = null;
      }

      this._size += shift;
    }

    /// <summary>
    /// Copies the elements from index onward down to index - shift and sets Size to the new end.
    /// Example: Size 5, Remove(1) calls ShiftLeft(2, 1), which copies slots 2, 3 and 4 into 1, 2
    /// and 3 and sets Size to 2 - 1 + 3 = 4. Slots past the new Size keep their old references.
    /// </summary>
    private void ShiftLeft(int index, int shift) {
      int destIndex = index - shift;
      int srcIndex  = index;
      int destIndexMax = destIndex;
      int removeCount = 0;

      for (; destIndexMax < this._size; destIndexMax++) {
        if (destIndex >= 0 && destIndex < this._size && srcIndex >= 0 && srcIndex < this._size) {
          this._buffer[destIndex] = this._buffer[srcIndex];
          removeCount++;
        }
        destIndex++;
        srcIndex++;
      }

      this._size = index - shift + removeCount;
      if (this._size < 0) {
        this._size = 0;
      }
    }

    public int Add (Node value) {
      if (this._size >= this._capacity) {
        this.Grow();
      }

      // Adding re-parents the node to this collection's Owner, which is null for a free-standing
      // collection.
      value.Parent = this._owner;

      this._buffer[this._size] = value;
      this._size += 1;
      return (this._size - 1);
    }

    public void Insert (Node value, int index) {
      if (index < this._size) {
        // Insert grows at most once, which is enough because it shifts by a single slot.
        if (this._size >= this._capacity) {
          this.Grow();
        }

        this.ShiftRight(index, 1);

        value.Parent = this._owner;

        this._buffer[index] = value;
      } else {
        this.Add(value);
      }
    }

    public void Remove(int index) {
      this.ShiftLeft(index+1, 1);
    }

    /// <summary>
    /// Removes count elements starting at index; for example, Remove(1, 2) on Size 5 leaves Size 3.
    /// </summary>
    public void Remove(int index, int count) {
      this.ShiftLeft(index+count, count);
    }

    public void Clear() {
      for (int index=0; index < this._size; index++) {
        this._buffer[index] = null;
      }

      this._size = 0;
    }

    public Node[] Buffer {
      get {
        return this._buffer;
      }
    }

    public Node this[int index] {
      get {
        return this._buffer[index];
      }
      // Setting a slot re-parents the node as well.
      set {
        value.Parent = this._owner;
        this._buffer[index] = value;
      }
    }

    //private
    private Node   _owner;
    private Node[] _buffer;
    private int    _size;
    private int    _capacity;
    private int    _growCapacity;
  }

  public class Node {
    // construction
    public Node() {
      this._tree   = null;
      this._parent = null;
      this._value  = 0;
      this._content= new NodeCollection();
      this._content.Owner = this;
    }

    // methods
    public ByteTree Tree {
      // A node without its own tree reference reports the tree of its nearest ancestor that has
      // one, or null when none does.
      get {
        if (this._tree != null) {
          return this._tree;
        }

        if (this._parent != null) {
          return this._parent.Tree;
        }

        return null;
      }

      set {
        this._tree   = value;
      }
    }

    public Node Parent {
      get {
        return this._parent;
      }

      set {
        this._parent = value;
      }
    }

    public byte Value {
      get {
        return this._value;
      }

      set {
        this._value = value;
      }
    }

    public NodeCollection Content {
      get {
        return this._content;
      }
    }

    public bool IsRoot() {
      if (this._parent == null) {
        return true;
      }

      return false;
    }

    public bool IsLeaf() {
      if (this._content.Size == 0) {
        return true;
      }

      return false;
    }

    //private
    private ByteTree       _tree;
    private Node           _parent;
    private byte           _value;
    private NodeCollection _content;
  }

  // construction
  public ByteTree() {
    this._root   = null;
  }

  // methods
  public Node Root {
    get {
      return this._root;
    }

    set {
      this._root   = value;
      if (this._root != null) {
        this._root.Tree = this;
      }
    }
  }
  
  /// <summary>
  /// Returns the nodes at depth level, left to right, with the root at depth 0: Scan(0) gives only
  /// the root and Scan(1) gives its children. A null root, or a tree shallower than level, gives an
  /// empty collection.
  /// </summary>
  public NodeCollection Scan(int level) {
    NodeCollection oldNodes = new NodeCollection();
    NodeCollection newNodes = new NodeCollection();

    // The scratch collection has no Owner, so adding the root sets its Parent to null.
    if (this._root != null) {
      newNodes.Add(this._root);
    }

    for (int currentLevel = 0; currentLevel < level; currentLevel++) {
      int nodeIndex = 0;
      int nodeCount = newNodes.Size;
      if (nodeCount == 0) {
        break;
      }

      while (nodeIndex < nodeCount) {
        Node node = newNodes[nodeIndex];

        NodeCollection content = node.Content;
        int contentCount = content.Size;
        for (int contentIndex = 0; contentIndex < contentCount; contentIndex++) {
          oldNodes.Add(content[contentIndex]);
          // Add above set the child's Parent to the scratch collection's null Owner; this restores
          // the child's link to the node it belongs to.
          content[contentIndex].Parent = node;
        }
        nodeIndex++;
      }

      // oldNodes will be used at the next round to acquire deeper level nodes
      // for the time being newNodes will still contain the nodes at the current level
      newNodes = oldNodes;
      oldNodes = new NodeCollection();
    }

    // we are interested in the level that we just got to
    oldNodes = newNodes;

    return oldNodes;
  }

  //private
  private Node _root;
}
}
