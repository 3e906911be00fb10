/*
 * Stacks child blocks top to bottom inside its borders and paddings. Each Add method creates a
 * child, makes this group its Parent, gives it 100 percent width and appends it to Content, whose
 * order is both the layout and the drawing order. Measure places and sizes the children and
 * derives the group height. Align, run once a height is known, moves them within the leftover
 * space according to the alignment settings.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Pdf.Layout.Text;

namespace Xceed.Pdf.Layout
{
  public class Group : Block
  {
    protected BlockCollection _content;
    protected HorizontalAlignment _horizontalAlignment;
    protected VerticalAlignment _verticalAlignment;


    public Group()
      : base()
    {
      _content = new BlockCollection();
      _horizontalAlignment = HorizontalAlignment.Left;
      _verticalAlignment = VerticalAlignment.Top;
    }


    public BlockCollection Content
    {
      get { return _content; }
    }


    public HorizontalAlignment HorizontalAlignment
    {
      get { return _horizontalAlignment; }
      set { _horizontalAlignment = value; }
    }


    public VerticalAlignment VerticalAlignment
    {
      get { return _verticalAlignment; }
      set { _verticalAlignment = value; }
    }


    public Text.Text AddText()
    {
      Text.Text text = new Text.Text();
      text.Parent = this;
      // At 100 percent, Measure gives the child all the width left after the insets and its own
      // spacings.
      text.WidthPercentage = 100;
      _content.Add(text);
      return text;
    }


    public Image AddImage()
    {
      Image image = new Image();
      image.Parent = this;
      image.WidthPercentage = 100;
      _content.Add(image);
      return image;
    }


    public Group AddGroup()
    {
      Group group = new Group();
      group.Parent = this;
      group.WidthPercentage = 100;
      _content.Add(group);
      return group;
    }


    public Table.Table AddTable()
    {
      Table.Table table = new Table.Table();
      table.Parent = this;
      table.WidthPercentage = 100;
      _content.Add(table);
      return table;
    }


    public Grid.Grid AddGrid()
    {
      Grid.Grid grid = new Grid.Grid();
      grid.Parent = this;
      grid.WidthPercentage = 100;
      _content.Add(grid);
      return grid;
    }


    public List.List AddList()
    {
      List.List list = new List.List();
      list.Parent = this;
      list.WidthPercentage = 100;
      _content.Add(list);
      return list;
    }


    public HR AddHR()
    {
      HR hr = new HR();
      hr.Parent = this;
      hr.WidthPercentage = 100;
      _content.Add(hr);
      return hr;
    }


    public Shape.Shape AddShape()
    {
      Shape.Shape shape = new Shape.Shape();
      shape.Parent = this;
      shape.WidthPercentage = 100;
      _content.Add(shape);
      return shape;
    }


    /// <summary>
    /// Children are drawn in Content order between background and borders, so later children cover
    /// earlier ones where they overlap and the borders cover all.
    /// </summary>
    public override void Draw(Graphics graphics)
    {
      Utils.GraphicsState backupState = graphics.State;

      PointF offset = ClientToView(0, 0);
      float left = offset.X;
      float top = offset.Y;
      graphics.SaveClip(left, top, _width, _height);

      Block.DrawBackground(graphics, left, top, _width, _height, _backColor);
      
			for(int index = 0, count = _content.Size; index < count; index++)
			{
				Block block = _content[index];
				block.Draw(graphics);
			}
			
			Block.DrawBorders(graphics, left, top, _width, _height, _borders);

      graphics.RestoreClip();
      graphics.State = backupState;
    }


    public override void Measure(Graphics graphics)
    {
			float dx;
			float dy = _borders.Top.Width/2 + _paddings.Top;
			
			for(int index = 0, count = _content.Size; index < count; index++)
			{
				Block block = _content[index];
        
        dx = _borders.Left.Width/2 + _paddings.Left + block.Spacings.Left;
        dy += block.Spacings.Top;
        // Left and Top are set before the child's Measure, and its measured Height then moves dy
        // past it for the next child.
        block.Left = dx;
        block.Top = dy;

        // A flexible child takes its percentage of the inner width minus its spacings: width 200,
        // borders 2 (1 taken per side), paddings 9 and spacings 5 leave 170, so 50 percent gives
        // 85.
        if(!block.WidthIsFixed)
        {
          float contentWidth = _width - _borders.Left.Width/2 - _borders.Right.Width/2 - _paddings.Left - _paddings.Right - block.Spacings.Left - block.Spacings.Right;
          block.Width = contentWidth * block.WidthPercentage / 100;
        }

        block.Measure(graphics);
        dy += block.Height + block.Spacings.Bottom;
			}
			
			dy += _borders.Bottom.Width/2 + _paddings.Bottom;

      if(!_heightIsFixed)
      {
        _height = dy;
      }
    }


    public override void DropLayout()
    {
			for(int index = 0, count = _content.Size; index < count; index++)
			{
				Block block = _content[index];
				block.DropLayout();
			}

      base.DropLayout ();
    }


    /// <summary>
    /// Works from the children's current Width and Height, so it follows Measure; Grid.Measure
    /// calls it once a cell's final height is set. An empty group is left as is.
    /// </summary>
    public void Align()
    {
      int count = _content.Size;
      if(count == 0) return;
      
      int index = 0;
      Block block;
      float freeWidth;
			for(; index < count; index++)
			{
				block = _content[index];
				// Space the child could fill. Center adds half of what its width leaves free and
				// Right adds all of it, so 180 free and width 100 move it 40 or 80 from the left
				// inset.
				freeWidth = _width - block.Spacings.Left - block.Spacings.Right - _borders.Left.Width/2 - _borders.Right.Width/2 - _paddings.Left - _paddings.Right;
        block.Left = _borders.Left.Width/2 + _paddings.Left + block.Spacings.Left;
        
        switch(_horizontalAlignment)
        {
          case HorizontalAlignment.Left:
          {
            break;
          }

          case HorizontalAlignment.Center:
          {
            block.Left += ((freeWidth) - block.Width)/2;
            break;
          }

          case HorizontalAlignment.Right:
          {
            block.Left += freeWidth - block.Width;
            break;
          }

          default:
          {
            break;
          }
        }
			}

      // Inner height minus every child's height and spacings; negative when content is taller,
      // which moves Middle and Bottom stacks upward.
      float freeHeight = _height - _borders.Top.Width/2 - _borders.Bottom.Width/2 - _paddings.Top - _paddings.Bottom;

			index = 0;
			for(; index < count; index++)
			{
				Block block2 = _content[index];
        freeHeight -= (block2.Spacings.Top + block2.Spacings.Bottom + block2.Height);
			}
        
      float dy = _borders.Top.Width/2 + _paddings.Top;

			// Children are restacked from the top as in Measure, then each is moved by half or all
			// of freeHeight.
			index = 0;
			for(; index < count; index++)
			{
				Block block3 = _content[index];
        dy += block3.Spacings.Top;
        block3.Top = dy;
        dy += block3.Height + block3.Spacings.Bottom;

        switch(_verticalAlignment)
        {
          case VerticalAlignment.Top:
          {
            break;
          }

          case VerticalAlignment.Middle:
          {
            block3.Top += freeHeight/2;
            break;
          }

          case VerticalAlignment.Bottom:
          {
            block3.Top += freeHeight;
            break;
          }

          default: 
          {
            break;
          }
        }
			}
    }
  }
}
