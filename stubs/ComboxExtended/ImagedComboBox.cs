// Stand-in for the ComboxExtended library's ImagedComboBox: a drop-down list that draws each
// item's image in front of its text. Only the members the editor uses.
using System.Drawing;
using System.Windows.Forms;

namespace ComboxExtended
{
    public class ImagedComboBox : ComboBox
    {
        private const int ImageTextGap = 4;

        public ImagedComboBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            Items = new ImagedItemCollection(base.Items);
        }

        /// <summary>The items; ItemsBase is the combo box's own list behind them.</summary>
        public new ImagedItemCollection Items { get; }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                var item = base.Items[e.Index];
                var left = e.Bounds.Left;
                var image = (item as ComboBoxItem)?.Image;
                if (image != null)
                {
                    var top = e.Bounds.Top + (e.Bounds.Height - image.Height) / 2;
                    e.Graphics.DrawImage(image, left, top, image.Width, image.Height);
                    left += image.Width + ImageTextGap;
                }

                var textBounds = new Rectangle(left, e.Bounds.Top, e.Bounds.Right - left, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font ?? Font, textBounds, e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>The items of an ImagedComboBox.</summary>
    public class ImagedItemCollection
    {
        public ImagedItemCollection(ComboBox.ObjectCollection itemsBase)
        {
            ItemsBase = itemsBase;
        }

        public ComboBox.ObjectCollection ItemsBase { get; }

        public int Count => ItemsBase.Count;

        public object this[int index] => ItemsBase[index];

        public int Add(ComboBoxItem item) => ItemsBase.Add(item);
    }

    /// <summary>An item with its text and the image drawn in front of it.</summary>
    public class ComboBoxItem
    {
        public ComboBoxItem(string text, Image image)
        {
            Text = text;
            Image = image;
        }

        public string Text { get; set; }

        public Image Image { get; set; }

        public override string ToString() => Text;
    }
}
