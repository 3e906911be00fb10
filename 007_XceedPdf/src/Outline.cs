/*
 * Builds one node of a PDF outline tree and writes it as a dictionary. A node without a parent is
 * written as the outline root, with only Type, First, Last and Count. Any other node gets Title,
 * Parent and an optional Dest. Children live in an OutlineCollection whose Owner is this node, so
 * adding a child sets its Parent and registers it with the owner's Document. Sibling links are
 * found by looking the node up in its parent's collection at write time.
 */
using System;
using Xceed.Pdf;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;
using Destination = Xceed.Pdf.Atoms.Destination;
using String = Xceed.Pdf.Atoms.String;

namespace Xceed.Pdf
{
	public class Outline : Object
	{
		public Outline() : this("", null, false) {}
		public Outline(string title, Destination destination, bool opened)
		{
			_title = title;
			_destination = destination;
			_opened = opened;
			_parent = null;
			// Setting the collection's Owner is what lets Add and Insert set each child's Parent
			// to this node.
			_content = new OutlineCollection();
			_content.Owner = this;
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}
		public Destination Destination
		{
			get
			{
				return _destination;
			}
			set
			{
				_destination = value;
			}
		}
		public bool Opened
		{
			get
			{
				return _opened;
			}
			set
			{
				_opened = value;
			}
		}
		/// <summary>
		/// Open descendants counted as visible; a closed or childless child counts as one, an open
		/// child counts as one plus its own count. The sign is negated when this node is closed, e.g. three
		/// closed children under a closed node give -3.
		/// </summary>
		public int Count
		{
			get
			{
				int count = 0;
				for (int i = 0, size = _content.Size; i < size; i++)
				{
					Outline item = _content[i];
					if ((!item.Opened) || (item.Content.Size == 0))
					{
						count++;
					} else {
						count += 1 + item.Count;
					}
				}
				if (! _opened)
				{
					count = -count;
				}
				return count;
			}
		}
		public Outline Parent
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
		public OutlineCollection Content
		{
			get
			{
				return _content;
			}
			set
			{
				_content = value;
			}
		}

		protected override void WriteBody(IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = DictionaryWrap.All;
			Dictionary.EntryCollection content = dict.Content;
			// Only the parent link decides the root role, so a node with a null parent writes no
			// Title or Dest even if they are set.
			if (_parent == null)
			{
				content.Add(new Name("Type"), new Name("Outlines"));
			} else {
				content.Add(new Name("Title"), new String(_title));
				content.Add(new Name("Parent"), new Reference(_parent));
				if (_destination != null)
				{
					content.Add(new Name("Dest"), _destination);
				}
			}
			
			int count = _content.Size;
			if (count > 0)
			{
				content.Add(new Name("First"), new Reference(_content[0]));
				content.Add(new Name("Last"), new Reference(_content[count - 1]));
			}
			int visible = Count;
			if (_parent != null)
			{
				count = _parent.Content.Size;
				// A node whose Parent is set but which is not in that parent's collection gets -1
				// here, and so writes no Prev or Next.
				int index = _parent.Content.IndexOf(this);
				if (index != -1)
				{
					if (index > 0)
					{
						content.Add(new Name("Prev"), new Reference(_parent.Content[index - 1]));
					}
					if (index < count - 1)
					{
						content.Add(new Name("Next"), new Reference(_parent.Content[index + 1]));
					}
				}
				// Count keeps its sign: an open child with two closed children writes 2, the same
				// child closed writes -2, and a count of 0 is left out.
				if (visible != 0)
				{
					content.Add(new Name("Count"), new Integer(visible));
				}
			} else {
				// The root always writes a positive count, so a closed root with three children
				// writes 3, not -3.
				if (visible < 0)
				{
					visible = -visible;
				}
				if (visible != 0)
				{
					content.Add(new Name("Count"), new Integer(visible));
				}
			}
			
			dict.Write(stream);
		}

		private string _title;
		private Destination _destination;
		private bool _opened;
		private Outline _parent;
		private OutlineCollection _content;
	}
}
