using System.Drawing.Printing;
using Syvoto.UniLock.AdgangsEditor.Print.Common;

namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    /// <summary>
    /// Print writer for persons with selectable orientation.
    /// </summary>
    public class PrintWriterPrinterPerson : PrintWriterPrinter
    {
        /// <summary>
        /// Create printer for one persons.
        /// </summary>
        /// <param name="printDocument">Print document</param>
        /// <param name="landscape">True if landscape.</param>
        public PrintWriterPrinterPerson(PrintDocument printDocument, bool landscape)
            : base(printDocument)
        {
            m_PrintDocument.DefaultPageSettings.Landscape = landscape;
        }

        /// <summary>
        /// (Re)Setup property print page.
        /// </summary>
        /// <param name="columnCount">Number of columns that should be printed.</param>
        public override void SetupPrintPage(int columnCount)
        {
            // Margins are only recomputed while a print page event is attached. Otherwise the
            // previous margin values remain and are used below.
            if (PrintPageEvent != null)
            {
                SetLeftMargin();
                SetRightMargin();
                SetTopMargin();
                SetButtomMargin();
            }

            SetPageWidth();
            SetLinePos();

            // The usable width is split evenly between the columns. For example, margins at 50 and
            // 750 with 4 columns give a width of 175 for each column.
            float columWitdh = (RightMargin - LeftMargin) / columnCount;

            // Columns start at the left margin and advance by the column width.
            PrintColumnList = new PrintColumnList(LeftMargin, columWitdh);

            SetupStringFormats();
        }
    }
}
