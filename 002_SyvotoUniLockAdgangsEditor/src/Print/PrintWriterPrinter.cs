/*
 * Lays out and draws text rows, rules, checkboxes, radio buttons, headers and page numbers on
 * System.Drawing print pages. It draws through the Graphics of a PrintPageEventArgs that the
 * caller assigns to PrintPageEvent for each page. A vertical cursor, LinePos, starts at the top
 * margin and moves down with NewLine and DrawLine; LineSpaceAvailable and HasRoomForLines compare
 * it with BottomMargin so callers can decide when to set HasMorePages. Margins and columns are
 * measured from the page's MarginBounds and the width of runs of bold "x" characters, so a setup
 * method must run after the page event is set and before drawing. The two subclasses override
 * SetupPrintPage, and the person variant also sets orientation and splits the width into equal
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Syvoto.UniLock.AdgangsEditor.Print {

    /// <summary>
    /// Keeps per-page drawing state (cursor, margins, fonts, column list), and every drawing member
    /// reads PrintPageEvent.Graphics, so it must not be null when they run.
    /// </summary>
    public class PrintWriterPrinter : IPrinter, IPrintWriterFormatted {
        private const float SYVOTO_LINE_SPACE = 1.1f; // To avoid line duplication when the text is 2 lines (because "ÆØÅ" has a larger distance between lines).
        /// <summary>
        /// Checkbox and radio-button size as a share of LineHeight; with LineHeight 12 the symbol
        /// is 8.4 units.
        /// </summary>
        private const float GRAPHICS_SIZE_FRACTION = .7f;
        /// <summary>
        /// Horizontal gap between a checkbox and its text, also counted in GetCheckBoxAndTextWidth.
        /// </summary>
        private const float GRAPHICS_MARGIN = 5f;

        protected readonly PrintDocument m_PrintDocument;
        public PrintPageEventArgs m_PrintPageEvent;
        private Brush m_SolidBrushBlack;
        /// <summary>
        /// Upper edge of the printable area; SetLinePos copies it into LinePos to start each page.
        /// </summary>
        protected float m_TopMargin;
        protected float m_PageWidth;
        /// <summary>
        /// Remembered HasMorePages value, returned only while no page event is attached.
        /// </summary>
        private bool m_HasMorePages;

        public float LinePos { get; set; }
        public float BottomMargin { get; protected set; }
        public float LeftMargin { get; protected set; }
        public float RightMargin { get; protected set; }
        /// <summary>
        /// Computed live from the margins, unlike m_PageWidth, which only changes when SetPageWidth
        /// runs.
        /// </summary>
        public float PageWidth { get { return (RightMargin - LeftMargin); } }
        public int LineHeight
        {
            // Truncated to an int, so a font height of 10.5 gives 11.55 and then 11; NewLine
            // advances by the untruncated value.
            get { return (int)( FontRegular.GetHeight( PrintPageEvent.Graphics ) * SYVOTO_LINE_SPACE ); }
        }
        public StringFormat StringFormatFar { get; set; }
        public StringFormat StringFormatNear { get; set; }
        public StringFormat StringFormatCenter { get; set; }
        public Font FontRegular { get; private set; }
        public Font FontBold { get; private set; }
        private PrintColumnList m_ColumnSetup;
        public PrintColumnList PrintColumnList { get { return m_ColumnSetup; } set { m_ColumnSetup = value; } }
        protected Pen m_PenBlack = new Pen( Color.Black, 1 );
        protected int m_PageNumber = 1;
        /// <summary>
        /// Init runs while PrintPageEvent is still null, so SetupMargins returns early and margins,
        /// page width and LinePos stay at zero until a setup method runs on a real page.
        /// </summary>
        public PrintWriterPrinter( PrintDocument printDocument ) {
            BottomMargin = 0;
            m_PrintDocument = printDocument;
            Init();
        }

        /// <summary>
        /// Fonts and brush are created after the margin calls; this only works because SetupMargins
        /// exits before InsertSpaces, which needs FontBold, can run.
        /// </summary>
        private void Init() {
            SetupMargins();
            SetPageWidth();
            SetLinePos();
            FontRegular = new Font( "Arial", 7, FontStyle.Regular );
            FontBold = new Font( "Arial", 7, FontStyle.Bold );
            m_SolidBrushBlack = new SolidBrush( Color.Black );
        }

        public void PreparePrint() {
            m_PageNumber = 1;
        }

        /// <summary>
        /// The column count is not used here; every column is given the width of 25 bold "x"
        /// characters, starting at LeftMargin.
        /// </summary>
        public virtual void SetupPrintPage( int columnCount ) {
            SetupMargins();
            SetPageWidth();
            SetLinePos();
            SetupColumnPos( 25 );
            SetupStringFormats( );
        }

        protected void SetupStringFormats() {
            StringFormatFar = new StringFormat {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Near
            };
            StringFormatNear = new StringFormat {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };
            StringFormatCenter = new StringFormat {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

        }

        /// <summary>
        /// Without a page event there is no MarginBounds or Graphics to measure, so the margins
        /// keep their previous values.
        /// </summary>
        protected void SetupMargins() {
            if (PrintPageEvent == null) {
                return;
            }

            SetLeftMargin();
            SetRightMargin();
            SetTopMargin();
            SetButtomMargin();
        }

        protected void SetLinePos() {
            LinePos = m_TopMargin;
        }

        /// <summary>
        /// Must follow SetupMargins, because the centred drawing methods read this stored width
        /// rather than the live PageWidth property.
        /// </summary>
        protected void SetPageWidth() {
            m_PageWidth = (RightMargin - LeftMargin);
        }

        /// <summary>
        /// Bottom and right edges move outward by the width of ten bold "x" characters; left and
        /// top move outward by subtracting the same width.
        /// </summary>
        protected void SetButtomMargin() {
            BottomMargin = PrintPageEvent.MarginBounds.Bottom + InsertSpaces( 10 );
        }

        protected void SetTopMargin() {
            m_TopMargin = PrintPageEvent.MarginBounds.Top - InsertSpaces( 10 );
        }

        protected void SetRightMargin() {
            RightMargin = PrintPageEvent.MarginBounds.Right + InsertSpaces( 10 );
        }

        /// <summary>
        /// Example: MarginBounds.Left 100 and ten "x" characters measuring 40 give LeftMargin 60.
        /// </summary>
        protected void SetLeftMargin() {
            LeftMargin = PrintPageEvent.MarginBounds.Left - InsertSpaces( 10 );
        }

        /// <summary>
        /// Same steps as SetupPrintPage, but it forces portrait orientation first and uses columns
        /// 20 "x" characters wide.
        /// </summary>
        public void SetupLongFormPrint() {
            SetPrintDirectionToPortrait( );
            SetupMargins( );
            SetPageWidth();
            SetLinePos();
            SetupColumnPos( 20 );
            SetupStringFormats( );
        }

        /// <summary>
        /// Set print direction to Portrait
        /// </summary>
        private void SetPrintDirectionToPortrait() {
            m_PrintDocument.DefaultPageSettings.Landscape = false;
        }

        /// <summary>
        /// Set print direction to Landscape
        /// </summary>
        private void SetPrintDirectionToLandscape() {
            m_PrintDocument.DefaultPageSettings.Landscape = true;
        }

        protected void SetupColumnPos( int spaces ) {
            // insert spaces
            PrintColumnList = new PrintColumnList( LeftMargin, InsertSpaces( spaces ) );
        }

        public int PageNumber { get { return m_PageNumber; } }
        /// <summary>
        /// When a page event is attached, its own HasMorePages value is reported and the stored
        /// field is ignored.
        /// </summary>
        public bool HasMorePages {
            get {
                if (PrintPageEvent != null) {
                    
                    return PrintPageEvent.HasMorePages;
                }
                return m_HasMorePages;
            }
            set {
                m_HasMorePages = value;
                if (PrintPageEvent != null) {
                    // Forwarding to the event is what makes the print loop request another page.
                    PrintPageEvent.HasMorePages = m_HasMorePages;
                    
                }
            }
        }

        /// <summary>
        /// Backed by the public field m_PrintPageEvent; the caller must replace it for each page
        /// before calling setup or drawing methods.
        /// </summary>
        public PrintPageEventArgs PrintPageEvent {
            get { return m_PrintPageEvent; }
            set { m_PrintPageEvent = value; }
        }

        /// <summary>
        /// Adds a field in a certain column to be printed.
        /// </summary>
        /// <param name="text">The text that will be printed.</param>
        /// <param name="column">The column the text should be printed in.</param>
        /// <param name="bold">Print the text in bold or not</param>
        /// <param name="xOffset">The offset start position in the column.</param>
        /// <param name="truncateLongText">Whether text longer than the column width is clipped to the column.</param>
        /// <param name="brush">The color and shape of the text.</param>
        public void AddField( string text, int column, bool bold = false, float xOffset = 0, bool truncateLongText = true, Brush brush = null ) {
            // The offset moves the start right and shrinks the width by the same amount, so the
            // text still ends at the column's right edge.
            float xPos = m_ColumnSetup.GetColumnPosition( column ) + xOffset;
            float xWidth = m_ColumnSetup.GetColumnWidth( column ) - xOffset;
            DrawStringCommon( text, truncateLongText, bold, brush, xPos, xWidth );
        }

        public void AddDateTimeField( string formattedDateTime, DateTime? rawDateTime, int column, bool bold = false, float xOffset = 0, bool truncateLongText = true ) {
            // Draws only the preformatted text, exactly as AddField would.
            AddField( formattedDateTime, column, bold, xOffset, truncateLongText );
        }

        public void DrawCenterText( string textToPrint, bool bold ) {
            // Goes through DrawText with centre line alignment, which draws into a rectangle
            // m_PageWidth wide starting at LeftMargin, so the text is centred across the page.
            DrawText( textToPrint, LeftMargin, m_PageWidth, bold, StringFormatCenter );
        }

        public void DrawCenterText( string textToPrint ) {
            DrawCenterText( textToPrint, false );
        }

        public void DrawLineWithCenterText( string textToPrint ) {
            var stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            var textSize = PrintPageEvent.Graphics.MeasureString( textToPrint, FontRegular );
            // Centre alignment on both axes puts the text's midpoint at this x and its vertical
            // middle on LinePos, where the rules are drawn.
            var middle = LeftMargin + ( m_PageWidth / 2 );
            PrintPageEvent.Graphics.DrawString( textToPrint, FontRegular, m_SolidBrushBlack, middle, LinePos, stringFormat );

            // Example: LeftMargin 50 and m_PageWidth 700 give middle 400; text 80 wide leaves
            // rules from 50 to 360 and from 440 to RightMargin. LinePos is not advanced.
            var lineStartX = middle - textSize.Width / 2;
            PrintPageEvent.Graphics.DrawLine( m_PenBlack, LeftMargin, LinePos, lineStartX, LinePos );
            var lineEndX = middle + textSize.Width / 2;
            PrintPageEvent.Graphics.DrawLine( m_PenBlack, lineEndX, LinePos, RightMargin, LinePos );
        }

        public void NewLine( bool bold = false ) {
            // Advances by the chosen font's height times the line-space factor, so bold lines can
            // advance by a different amount than regular ones.
            LinePos += GetFont( bold ).GetHeight( PrintPageEvent.Graphics ) * SYVOTO_LINE_SPACE;
        }

        public bool LineSpaceAvailable( bool bold = false ) {
            var font = FontRegular;
            if (bold) {
                font = FontBold;
            }
            // True only if one more full line ends strictly above BottomMargin; reaching exactly
            // the bottom counts as no room.
            return BottomMargin > ( LinePos + font.GetHeight( PrintPageEvent.Graphics ) * SYVOTO_LINE_SPACE );
        }

        public bool HasRoomForLines( int numberOfLinesWanted, bool bold = false ) {
            // Scales the same test to n lines; with n of zero it only checks that LinePos is above
            // BottomMargin.
            return BottomMargin > ( LinePos + ( numberOfLinesWanted * GetFont( bold ).GetHeight( PrintPageEvent.Graphics ) * SYVOTO_LINE_SPACE ) );
        }

        public void DrawLine() {
            PrintPageEvent.Graphics.DrawLine( m_PenBlack, LeftMargin, LinePos, RightMargin, LinePos );
            // A rule takes 2 units of vertical space, far less than a text line.
            LinePos += 2;
        }

        public void DrawLine( float position, float width ) {
            PrintPageEvent.Graphics.DrawLine( m_PenBlack, position, LinePos, position + width, LinePos );
            LinePos += 2;
        }

        public void DrawCheckBox( int column, bool isChecked, float xOffset = 0 ) {
            // The box is sized from LineHeight and aligned like a text line at LinePos; LinePos is
            // not moved.
            DrawCheckBocCommon( isChecked, m_ColumnSetup.GetColumnPosition( column ) + xOffset, GetGraphicsSize() );
        }

        public void DrawCheckBoxAndText( int column, Tuple<bool, string> value, bool truncateLongText = true, float xOffset = 0, bool bold = false, Brush brush = null ) {
            float xWidth = m_ColumnSetup.GetColumnWidth( column ) - xOffset;
            float graphicsSize = GetGraphicsSize();
            // If the remaining column width cannot fit more than the box, nothing is drawn,
            // neither box nor text.
            if (xWidth <= graphicsSize) {
                return;
            }

            float xPos = m_ColumnSetup.GetColumnPosition( column ) + xOffset;
            DrawCheckBocCommon( value.Item1, xPos, graphicsSize );
            // Example: column width 100, offset 0 and box 8.4 put the text 13.4 units in, with
            // 86.6 units left for it.
            xPos += graphicsSize + GRAPHICS_MARGIN;
            xWidth -= graphicsSize + GRAPHICS_MARGIN;
            DrawStringCommon( value.Item2, truncateLongText, bold, brush, xPos, xWidth );
        }

        public void DrawCheckBoxAndTexts(int column, IEnumerable<Tuple<bool, string>> values, bool truncateLongText=true, float xOffset=0, bool bold=false, Brush brush = null) {
            // Lays the pairs side by side in one column; each offset adds the previous box, the
            // 5-unit gap, its measured text width and 10 more.
            float posX = xOffset;
            foreach (var item in values) {
                // Each call subtracts its growing offset from the column width, so once an item's
                // remaining width is no wider than the box, that item and the ones after it are
                // skipped.
                DrawCheckBoxAndText(column, item, truncateLongText, posX, bold, brush);
                posX += GetCheckBoxAndTextWidth(item.Item2, bold) + 10;
            }
        }

        public void DrawRadioButton( int column, bool isChecked, float xOffset = 0 ) {
            // get diameter, half-diameter, calculate offset
            int diameter = ( int )GetGraphicsSize();
            int halfDiameter = 0;
            // Integer division centres the circle in the line height; the same offset is used for
            // x and y.
            int graphicsOffset = ( LineHeight - diameter ) / 2;

            int posX = ( int )( m_ColumnSetup.GetColumnPosition( column ) + xOffset );
            int posY = ( int )LinePos;

            PrintPageEvent.Graphics.DrawEllipse( m_PenBlack, posX + graphicsOffset, posY + graphicsOffset, diameter, diameter );
            if (isChecked) {
                diameter = ( int )( diameter * 0.6 );
                // The offset is recomputed for the smaller dot so both circles share a centre.
                // Example: LineHeight 12 gives an outer diameter of 8 at offset 2 and an inner
                // diameter of 4 at offset 4, both centred at 6.
                halfDiameter = ( LineHeight - diameter ) / 2;
                PrintPageEvent.Graphics.FillEllipse( m_SolidBrushBlack, posX + halfDiameter, posY + halfDiameter, diameter, diameter );
            }
        }

        public void ResetPageNumber() {
            m_PageNumber = 1;
        }

        public void PrintPageNumber() {
            var stringFormat = new StringFormat( );
            stringFormat.Alignment = StringAlignment.Near;
            // Far line alignment places the bottom of the number text at BottomMargin, in the
            // space the margin adds below MarginBounds.
            stringFormat.LineAlignment = StringAlignment.Far;

            var textSize = PrintPageEvent.Graphics.MeasureString( "-" + m_PageNumber + "-", FontRegular );
            var middle = LeftMargin + (m_PageWidth / 2) - (textSize.Width / 2);
            PrintPageEvent.Graphics.DrawString( "-" + m_PageNumber + "-", FontRegular, m_SolidBrushBlack, middle, BottomMargin, stringFormat );

            // The counter advances only when the page event already says more pages follow, so
            // HasMorePages must be set before this call or the next page repeats the number.
            if (PrintPageEvent.HasMorePages) {
                m_PageNumber++;
            }
        }

        public void ShowHeaderInformation( string element, bool includeDate = true, DateTime? printTime = null ) {
            var stringFormat = new StringFormat {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };

            if (includeDate) {
                // StringFormatNear and StringFormatFar come from SetupStringFormats, so a setup
                // method must have run on this page first.
                PrintPageEvent.Graphics.DrawString( "UniLock system 10", FontRegular, m_SolidBrushBlack, LeftMargin, LinePos, StringFormatNear );
            }
            var textSize = PrintPageEvent.Graphics.MeasureString( element, FontRegular );
            var middle = LeftMargin + ( m_PageWidth / 2 ) - ( textSize.Width / 2 );
            PrintPageEvent.Graphics.DrawString( element, FontRegular, m_SolidBrushBlack, middle, LinePos, stringFormat );
            
            if (includeDate) {
                if(printTime == null) {
                    printTime = DateTime.Now;
                }
                // Far alignment at a point makes the timestamp end at RightMargin; a missing time
                // falls back to the current local time.
                PrintPageEvent.Graphics.DrawString( printTime.Value.ToString( "yyyy-MM-dd HH:mm:ss" ), FontRegular, m_SolidBrushBlack, RightMargin, LinePos, StringFormatFar );
                NewLine();
                DrawLine();
            }
            // With the date row the cursor moves down three lines plus 2 units for the rule;
            // without it, only two lines.
            NewLine();
            NewLine();
        }

        /// <summary>
        /// Prints a text on a position on the page.
        /// </summary>
        /// <param name="textToPrint">The text that will be printed.</param>
        /// <param name="xPos">The x position on the page left to right.</param>
        /// <param name="width">The width available for the text.</param>
        /// <param name="bold">Print the text in bold or not.</param>
        /// <param name="stringFormat">The format for the text printed.</param>
        /// <param name="truncateLongText">Whether text wider than the width is shortened.</param>
        public void DrawText( string textToPrint, float xPos, float width, bool bold = false, StringFormat stringFormat = null, bool truncateLongText = false ) {
            // A null format falls back to StringFormatNear, which exists only after
            // SetupStringFormats has run.
            if (stringFormat == null) {
                stringFormat = StringFormatNear;
            }
            var selectedFont = GetFont( bold );
            if (truncateLongText) {
                textToPrint = TruncateTextToWidth( textToPrint, width, selectedFont );
            }

            // Only centre line alignment uses a rectangle of the given width and one font height,
            // so alignment is applied within that box; otherwise xPos is an anchor point and width
            // is used only for truncation.
            if (stringFormat.LineAlignment == StringAlignment.Center) {
                PrintPageEvent.Graphics.DrawString( textToPrint, selectedFont, m_SolidBrushBlack,
                                                        new RectangleF( xPos, LinePos, width, selectedFont.Height ), stringFormat );
            } else {
                PrintPageEvent.Graphics.DrawString( textToPrint, selectedFont, m_SolidBrushBlack, xPos, LinePos, stringFormat);
            }
        }

        private string TruncateTextToWidth( string textToPrint, float width, Font font ) {
            if (textToPrint != null) {
                // Tries prefixes from longest to shortest and returns the first one whose measured
                // width is strictly below the limit. Each step is a separate measurement.
                if (PrintPageEvent.Graphics.MeasureString( textToPrint, font ).Width > width) {
                    int length = textToPrint.Length;
                    for (int i = length; i > 0; i--) {
                        string s = textToPrint.Substring( 0, i );
                        if (PrintPageEvent.Graphics.MeasureString( s, font ).Width < width) {
                            return s;
                        }
                    }
                }
            }
            // Null text, text that already fits, and text whose first character alone is too wide
            // all come back unchanged.
            return textToPrint;
        }

        public void DrawText( string textToPrint, int column, bool bold = false, bool truncateLongText = false ) {
            if (textToPrint == null) {
                return;
            }
            float xPos = m_ColumnSetup.GetColumnPosition( column );
            float xWidth = m_ColumnSetup.GetColumnWidth( column );

            // The anchor follows StringFormatNear's alignment, which callers can replace through
            // the public setter: centre moves it to the column's middle and far moves it to the
            // column's right edge.
            if (StringFormatNear.Alignment == StringAlignment.Center) {
                xPos += xWidth / 2;
            } else if (StringFormatNear.Alignment == StringAlignment.Far) {
                xPos += xWidth;
            }

            // hotfix: to distinguish columns a bit, are the printed with a tiny bit less width
            xWidth -= 30.0f;

            // A column 30 units wide or narrower leaves a zero or negative width; truncation then
            // finds no prefix short enough and draws the whole text.
            DrawText( textToPrint, xPos, xWidth, bold, StringFormatNear, truncateLongText );
        }

        /// <summary>
        /// Inserts spaces in a string and returns the width of this string.
        /// </summary>
        /// <param name="spacesWanted"></param>
        /// <returns></returns>
        public float InsertSpaces( int spacesWanted ) {
            // Measures a run of "x" characters in the bold font, not spaces, so all margins and
            // column widths scale with that font's character width.
            var stringLine = String.Empty;

            for (int i = 0; i < spacesWanted; i++) {
                stringLine += "x";
            }

            var textSize = PrintPageEvent.Graphics.MeasureString( stringLine, FontBold );
            return textSize.Width;
        }

        public void PrintAsLandscape() {
            SetPrintDirectionToLandscape();

            // Sets the landscape flag on both the document's page settings and the printer
            // settings' page settings.
            m_PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = true;
        }
        public void Close() {

        }

        public bool IsLandscape() {
            // Reads only the document's own page settings, the ones SetPrintDirectionToPortrait
            // and SetPrintDirectionToLandscape change.
            return m_PrintDocument.DefaultPageSettings.Landscape;
        }

        private Font GetFont( bool bold ) {
            return bold ? FontBold : FontRegular;
        }
        #region Common methods

        private void DrawCheckBocCommon( bool isChecked, float xPos, float checkBoxSize ) {
            var linePos = LinePos;
            // The box is inset by half the gap between line height and box size on both axes, so
            // it sits vertically centred in the line.
            var halfDifference = (LineHeight - checkBoxSize) / 2.0f;

            // The check mark uses a temporary 1.5-width pen that is disposed after drawing; the
            // border uses the shared 1-unit pen.
            using (var thickPen = new Pen( m_SolidBrushBlack ) { Width = 1.5f }) {
                PrintPageEvent.Graphics.DrawRectangle( m_PenBlack, xPos + halfDifference, linePos + halfDifference, checkBoxSize, checkBoxSize );

                if (isChecked) {
                    // The two strokes run from 20%/50% of the box to 50%/80%, then up to 80%/20%,
                    // forming a tick.
                    PrintPageEvent.Graphics.DrawLine( thickPen, xPos + halfDifference + ( checkBoxSize * 0.2f ),
                                                     linePos + halfDifference + ( checkBoxSize * 0.5f ),
                                                     xPos + halfDifference + ( checkBoxSize * 0.5f ),
                                                     linePos + halfDifference + ( checkBoxSize * 0.8f ) );

                    PrintPageEvent.Graphics.DrawLine( thickPen, xPos + halfDifference + ( checkBoxSize * 0.5f ),
                                                    linePos + halfDifference + ( checkBoxSize * 0.8f ),
                                                    xPos + halfDifference + ( checkBoxSize * 0.8f ),
                                                    linePos + halfDifference + ( checkBoxSize * 0.2f ) );
                }
            }
        }

        private void DrawStringCommon( string text, bool truncateLongText, bool bold, Brush brush, float xPos, float xWidth ) {
            var font = GetFont( bold );

            // Truncating mode draws into a rectangle one font height tall, so GDI+ clips to the
            // column width, and it is the only branch that uses a caller-supplied brush.
            if (truncateLongText) {
                if (brush == null) {
                    brush = m_SolidBrushBlack;
                }
                PrintPageEvent.Graphics.DrawString( text, font, brush, new RectangleF( xPos, LinePos, xWidth, font.Height ) );
            } else {
                // Without truncation the text is drawn from a point in black, with no width limit.
                PrintPageEvent.Graphics.DrawString( text, font, m_SolidBrushBlack, xPos, LinePos, StringFormatNear );
            }
        }

        private float GetGraphicsSize() {
            return LineHeight * GRAPHICS_SIZE_FRACTION;
        }

        private float GetCheckBoxAndTextWidth(string text, bool bold = false)
        {
            // Must match the layout in DrawCheckBoxAndText: box, gap, then the text's measured
            // width.
            return GetGraphicsSize() + GRAPHICS_MARGIN +
                        PrintPageEvent.Graphics.MeasureString(text, GetFont(bold)).Width;
        }
        #endregion
    }

    public class PrintWriterPrinterDoor : PrintWriterPrinter {
        public PrintWriterPrinterDoor( PrintDocument printDocument ) : base( printDocument ) { }

        /// <summary>
        /// Performs the same steps as the base SetupPrintPage, including columns 25 "x" characters
        /// wide.
        /// </summary>
        public override void SetupPrintPage( int columnCount ) {
            SetupMargins();
            SetPageWidth();
            SetLinePos();
            SetupColumnPos( 25 );
            SetupStringFormats();
        }
    }
    public class PrintWriterPrinterPerson : PrintWriterPrinter {
        public PrintWriterPrinterPerson( PrintDocument printDocument, bool landscape ) : base( printDocument ) {
            // Runs after the base constructor, so it sets the orientation that any later setup
            // reads.
            m_PrintDocument.DefaultPageSettings.Landscape = landscape;
        }

        public override void SetupPrintPage( int columnCount ) {
            // Applies the same four margin steps as SetupMargins, skipped while no page event is
            // attached.
            if (PrintPageEvent != null) {
                SetLeftMargin();
                SetRightMargin();
                SetTopMargin();
                SetButtomMargin();
            }

            SetPageWidth();
            SetLinePos();
            // Splits the width between the margins evenly. Example: LeftMargin 60, RightMargin 800
            // and 4 columns give columns 185 wide. A count of zero divides in float and gives an
            // infinite or NaN width instead of throwing.
            float columnWidth = ( RightMargin - LeftMargin ) / columnCount;
            PrintColumnList = new PrintColumnList( LeftMargin, columnWidth );
            SetupStringFormats();
        }
    }
}
