/*
 * Adapts the CSV writer to the formatted print writer interface used for page output. The drawing
 * calls for lines, page numbers, check boxes, radio buttons and centered text do nothing. The
 * layout properties only store values, and HasMorePages only reflects what callers set. DrawText
 * throws NotImplementedException, so text has to be written through the base CSV writer. Close
 * ends by disposing the writer.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public class PrintWriterFormattedCsv : PrintWriterCSV, IPrintWriterFormatted
    {
        private bool m_HasMorePages;

        // ------------------------------------------------------------------------------------------------------------

        public PrintWriterFormattedCsv(string path) : base(path)
        {
        }

        // ------------------------------------------------------------------------------------------------------------
        public float LinePos { get; set; }
        /// <summary>
        /// BottomMargin, LeftMargin, RightMargin, LineHeight and PageNumber have private setters
        /// that nothing here assigns, so they stay 0.
        /// </summary>
        public float BottomMargin { get; private set; }

        public float LeftMargin { get; private set; }

        public float RightMargin { get; private set; }
        /// <summary>
        /// With both margins left at 0, this is 0.
        /// </summary>
        public float PageWidth => RightMargin - LeftMargin;
        public StringFormat StringFormatFar { get; set; }
        public StringFormat StringFormatNear { get; set; }
        public StringFormat StringFormatCenter { get; set; }

        public int LineHeight { get; private set; }

        public PrintColumnList PrintColumnList { get; set; }

        public int PageNumber { get; private set; }

        public PrintPageEventArgs PrintPageEvent { get; set; }

        public bool HasMorePages
        {
            get { return m_HasMorePages; }
            set { m_HasMorePages = value; }
        }

        public void DrawLine()
        {
        }

        public void DrawLine(float position, float width)
        {
        }

        public void PrintPageNumber()
        {
        }

        public void DrawText(string textToPrint, float xPos, float width, bool bold = false, StringFormat stringFormat = null, bool truncateLongText = false)
        {
            throw new System.NotImplementedException("Use Add field instead");
        }

        public void DrawCenterText(string textToPrint, bool bold)
        {
        }

        public void DrawCenterText(string textToPrint)
        {
            DrawCenterText(textToPrint, false);
        }

        public void DrawLineWithCenterText(string textToPrint)
        {
        }

        public void SetupLongFormPrint()
        {
        }

        public void DrawCheckBox(int column, bool isChecked, float xOffset = 0)
        {
        }

        public void DrawRadioButton(int column, bool isChecked, float xOffset=0)
        {
        }

        public void ResetPageNumber()
        {
        }

        public float InsertSpaces(int spacesWanted)
        {
            // Reports no horizontal space, since no layout takes place.
            return 0;
        }

        public void PrintAsLandscape()
        {
        }

        public void Close()
        {
            // Close and Dispose have the same effect here.
            Dispose();
        }

        public bool IsLandscape()
        {
            // Reports landscape in every case, whether or not PrintAsLandscape was called.
            return true;
        }
    }
}
