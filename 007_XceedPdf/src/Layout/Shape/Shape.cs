using System;
using System.Drawing;

namespace Xceed.Pdf.Layout.Shape
{
	/// <summary>
	/// A block that is a drawing site: its elements (labels, lines, shapes and nested blocks) are
	/// placed by coordinates relative to the block's client area. Its height, unless fixed, reaches
	/// the lowest element.
	/// </summary>
	public class Shape : Block, ISite
	{
		private ElementCollection _content;

		public Shape()
			: base()
		{
			_content = new ElementCollection();
		}

		public ElementCollection Content
		{
			get { return _content; }
		}

		private T Add<T>(T element) where T : Element
		{
			element.Site = this;
			element.Style = new Style(Text.Text.DefaultStyle.Font, Text.Text.DefaultStyle.Brush, Text.Text.DefaultStyle.Pen);
			element.Stroke = true;
			_content.Add(element);
			return element;
		}

		public Label AddLabel() { return Add(new Label()); }
		public Line AddLine() { return Add(new Line()); }
		public Polyline AddPolyline() { return Add(new Polyline()); }
		public Rectangle AddRectangle() { return Add(new Rectangle()); }
		public Arc AddArc() { return Add(new Arc()); }
		public Pie AddPie() { return Add(new Pie()); }
		public Chord AddChord() { return Add(new Chord()); }
		public Ellipse AddEllipse() { return Add(new Ellipse()); }
		public Path AddPath() { return Add(new Path()); }

		private T AddBlock<T>(T block) where T : Block
		{
			block.Site = this;
			block.WidthPercentage = 100;
			_content.Add(block);
			return block;
		}

		public Text.Text AddText() { return AddBlock(new Text.Text()); }
		public Image AddImage() { return AddBlock(new Image()); }
		public Group AddGroup() { return AddBlock(new Group()); }
		public Table.Table AddTable() { return AddBlock(new Table.Table()); }
		public Grid.Grid AddGrid() { return AddBlock(new Grid.Grid()); }
		public List.List AddList() { return AddBlock(new List.List()); }
		public HR AddHR() { return AddBlock(new HR()); }
		public Shape AddShape() { return AddBlock(new Shape()); }

		/// <summary>
		/// Background, then the elements in the order added, then the borders, clipped to the
		/// block's rectangle.
		/// </summary>
		public override void Draw(Graphics graphics)
		{
			Utils.GraphicsState backupState = graphics.State;

			PointF offset = ClientToView(0, 0);
			graphics.SaveClip(offset.X, offset.Y, _width, _height);

			Block.DrawBackground(graphics, offset.X, offset.Y, _width, _height, _backColor);

			for (int index = 0, count = _content.Size; index < count; index++)
				_content[index].Draw(graphics);

			Block.DrawBorders(graphics, offset.X, offset.Y, _width, _height, _borders);

			graphics.RestoreClip();
			graphics.State = backupState;
		}

		/// <summary>
		/// Nested blocks get their percentage of the width and are measured; the height, unless
		/// fixed, is the lowest bottom of all elements.
		/// </summary>
		public override void Measure(Graphics graphics)
		{
			float bottom = 0;

			for (int index = 0, count = _content.Size; index < count; index++)
			{
				Element element = _content[index];
				Block block = element as Block;

				if (block != null)
				{
					if (!block.WidthIsFixed)
						block.Width = _width * block.WidthPercentage / 100;

					block.Measure(graphics);
					bottom = Math.Max(bottom, block.Top + block.Height);
				}
				else
				{
					Location location = element.Location;
					bottom = Math.Max(bottom, location.Top + location.Height);
				}
			}

			if (!_heightIsFixed)
				_height = bottom;
		}

		public override void DropLayout()
		{
			for (int index = 0, count = _content.Size; index < count; index++)
				_content[index].DropLayout();

			base.DropLayout();
		}

		public PointF SiteToView(float x, float y)
		{
			return ClientToView(x, y);
		}

		public PointF SiteToView(PointF position)
		{
			return ClientToView(position);
		}

		public PointF ViewToSite(float x, float y)
		{
			return ViewToClient(x, y);
		}

		public PointF ViewToSite(PointF position)
		{
			return ViewToClient(position);
		}
	}
}
