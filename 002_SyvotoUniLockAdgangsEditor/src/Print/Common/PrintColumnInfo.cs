/*
 * Describes one printed column: where it starts horizontally, its width, and the header text and
 * StringFormat used to draw its header. Position and width can be changed, but the header values
 * are fixed at construction.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public class PrintColumnInfo
    {
        public PrintColumnInfo(float position, float width, System.Drawing.StringFormat headerFormat, string headerText = "")
        {
            Position = position;
            Width = width;
            HeaderFormat = headerFormat;
            HeaderText = headerText;
        }

        public float Position { get; set; }
        public float Width { get; set; }
        public System.Drawing.StringFormat HeaderFormat { get; private set; }
        public string HeaderText { get; private set; }
    }
}
