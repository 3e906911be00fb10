using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// The poller tree's images: each element's image with a mark for the node's online status
    /// beside it. The image for an element and status is made the first time it is asked for.
    /// </summary>
    public class PollerTreeImagelist : IPollerTreeImagelist
    {
        private readonly Size m_ImageSize;
        private readonly int m_ElementImageWidth;
        private readonly Dictionary<PollerTreeElement, Image> m_ElementImages = new Dictionary<PollerTreeElement, Image>();
        private readonly Dictionary<KeyValuePair<PollerTreeElement, ULNodeStatus>, int> m_Indexes = new Dictionary<KeyValuePair<PollerTreeElement, ULNodeStatus>, int>();
        private readonly List<PollerTreeElement> m_IndexElements = new List<PollerTreeElement>();
        private ImageList m_ImageList;

        /// <param name="imageSize">Size of each tree image.</param>
        /// <param name="elementImageWidth">Width the element image takes at the left; the status mark fills the rest.</param>
        public PollerTreeImagelist(Size imageSize, int elementImageWidth)
        {
            m_ImageSize = imageSize;
            m_ElementImageWidth = elementImageWidth;
        }

        public void AddTreeElementImage(PollerTreeElement element, Image image)
        {
            m_ElementImages[element] = image;
        }

        /// <summary>
        /// The image list the tree shows; GetImageIndex adds the images to it.
        /// </summary>
        public ImageList CreateImageListForTree()
        {
            m_ImageList = new ImageList { ImageSize = m_ImageSize, ColorDepth = ColorDepth.Depth32Bit };
            m_Indexes.Clear();
            m_IndexElements.Clear();
            return m_ImageList;
        }

        public int GetImageIndex(PollerTreeElement objectType, ULNodeStatus status)
        {
            if (m_ImageList == null)
                CreateImageListForTree();

            var key = new KeyValuePair<PollerTreeElement, ULNodeStatus>(objectType, status);
            int index;
            if (!m_Indexes.TryGetValue(key, out index))
            {
                m_ImageList.Images.Add(CreateImage(objectType, status));
                index = m_IndexElements.Count;
                m_IndexElements.Add(objectType);
                m_Indexes.Add(key, index);
            }

            return index;
        }

        public PollerTreeElement GetPollerTreeElement(TreeNode node)
        {
            // The tree handler gives locality and connection nodes their image as it creates them;
            // a node with no image of this list yet is a control point's new node.
            if (node.ImageIndex < 0 || node.ImageIndex >= m_IndexElements.Count)
                return PollerTreeElement.ControlPoint;
            return m_IndexElements[node.ImageIndex];
        }

        private Image CreateImage(PollerTreeElement element, ULNodeStatus status)
        {
            var bitmap = new Bitmap(m_ImageSize.Width, m_ImageSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Image elementImage;
                if (m_ElementImages.TryGetValue(element, out elementImage) && elementImage != null)
                    graphics.DrawImage(elementImage, new Rectangle(0, 0, m_ElementImageWidth, m_ImageSize.Height));

                int markSize = System.Math.Min(m_ImageSize.Width - m_ElementImageWidth, m_ImageSize.Height) - 2;
                if (markSize > 0)
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    var mark = new Rectangle(m_ElementImageWidth + 1, (m_ImageSize.Height - markSize) / 2, markSize, markSize);
                    using (var brush = new SolidBrush(GetStatusColor(status)))
                        graphics.FillEllipse(brush, mark);
                    graphics.DrawEllipse(Pens.DimGray, mark);
                }
            }

            return bitmap;
        }

        private static Color GetStatusColor(ULNodeStatus status)
        {
            switch (status)
            {
                case ULNodeStatus.Online:
                    return Color.LimeGreen;
                case ULNodeStatus.Offline:
                    return Color.Red;
                case ULNodeStatus.NotPolled:
                    return Color.Silver;
                default:
                    return Color.Gold;
            }
        }
    }
}
