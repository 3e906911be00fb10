/*
 * Writes a PDF explicit destination array of the form [page /XYZ left top zoom], where the zoom is
 * kept as a percentage and written as a factor.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
    public class XYZDestination : Destination
    {
        public XYZDestination()
            : this(null, 0, 0, 0)
        {
        }

        public XYZDestination(Page page, float top)
            : this(page, 0, top, 0)
        {
        }

        public XYZDestination(Page page, float left, float top)
            : this(page, left, top, 0)
        {
        }

        public XYZDestination(Page page, float left, float top, float zoom)
        {
            _page = page;

            _left = left;
            _top = top;
            _zoom = zoom;
        }

        public float Left { get => _left; set => _left = value; }
        public float Top { get => _top; set => _top = value; }
        public float Zoom { get => _zoom; set => _zoom = value; }

        public override void Write(IOutputStream stream)
        {
            stream.Write("[ ");

            // Without a page, no reference is written, and the array goes straight on to /XYZ.
            if (_page != null)
            {
                Reference pageRef = new Reference(_page);
                pageRef.Write(stream);
            }

            stream.Write(" /XYZ ");
            stream.Write(_left);
            stream.Write(" ");
            stream.Write(_top);
            stream.Write(" ");
            // Zoom is stored as a percentage, so 150 is written as 1.5 and the default 0 stays 0.
            stream.Write((float)(_zoom / 100));
            stream.Write(" ]");
        }

        private float _left;
        private float _top;
        private float _zoom;
    }
}
