/*
 * A block that stacks its items vertically, separates them by Interval and gives each one the full
 * inner width. Draw sets each item's Index from its position just before drawing it, and the
 * item's marker numbering reads that Index. DropLayout clears every item's layout before clearing
 * the list's own.
 */
using System;
using System.Drawing;

using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout.List
{
	public class List : Block
	{
		private Bullets        _bullets;
		
		private int            _startNumber;
		private float          _interval;

		private Color          _itemColor;
		
		private ItemCollection _items;

		public List()
		{
			_bullets = new Bullets();
			
			_startNumber = 1;
			_interval    = 0;

			_itemColor = Color.Transparent;
			
			_items = new ItemCollection();
		}

		public Bullets Bullets
		{
			get
			{
				return _bullets;
			}
		}

		public int StartNumber
		{
			get
			{
				return _startNumber;
			}

			set
			{
				_startNumber = value;
			}
		}

		public float Interval
		{
			get
			{
				return _interval;
			}

			set
			{
				_interval = value;
			}
		}

		public Color ItemColor
		{
			get
			{
				return _itemColor;
			}

			set
			{
				_itemColor = value;
			}
		}

		public ItemCollection Items
		{
			get
			{
				return _items;
			}
		}

		/// <summary>
		/// Each item is linked back to this list as both Parent and List, which Item needs for its
		/// bullet settings and numbering.
		/// </summary>
		public Item AddItem()
		{
			Item item = new Item();
			
			item.Parent = this;

			item.List = this;

			item.WidthPercentage = 100.0f;

			_items.Add(item);

			return item;
		}

		public override void Draw(Graphics graphics)
		{
			GraphicsState state = graphics.State;

			PointF p = ClientToView(0, 0);

			float x = p.X;
			float y = p.Y;

			graphics.SaveClip(x, y, _width, _height);

			DrawBackground(graphics, x, y, _width, _height, _backColor);

			for (int i = 0, count = _items.Size; i < count; i++)
			{
				Item item = _items[i];

				// Index is reassigned on every draw, so inserting or removing items renumbers the
				// ones after them.
				item.Index = i;
				
				item.Draw(graphics);
			}

			DrawBorders(graphics, x, y, _width, _height, _borders);

			graphics.RestoreClip();

			graphics.State = state;
		}

		public override void Measure(Graphics graphics)
		{
			float x;
			float y = _borders.Top.Width / 2 + _paddings.Top;

			for (int i = 0, count = _items.Size; i < count; i++)
			{
				Item item = _items[i];

				x = _borders.Left.Width / 2 + _paddings.Left + item.Spacings.Left;

				y += item.Spacings.Top;

				item.Left = x;
				item.Top  = y;

				// Items always get the whole inner width; unlike Item's children, no
				// WidthPercentage is applied here.
				item.Width = _width - _borders.Left.Width / 2
					- _borders.Right.Width / 2   - _paddings.Left - _paddings.Right 
					- item.Spacings.Left - item.Spacings.Right;

				item.Measure(graphics);

				y += item.Height + item.Spacings.Bottom;

				// Interval goes only between items: three items of height 10 with interval 5 stack
				// to 40 before borders and paddings are added.
				if (i < count - 1)
				{
					y += _interval;
				}
			}

			y += _borders.Bottom.Width / 2 + _paddings.Bottom;

			if (!_heightIsFixed)
			{
			  _height = y;
			}
		}

		public override void DropLayout()
		{
			for (int i = 0, count = _items.Size; i < count; i++)
			{
				Item item = _items[i];

				item.DropLayout();
			}

			base.DropLayout();
		}
	}
}
