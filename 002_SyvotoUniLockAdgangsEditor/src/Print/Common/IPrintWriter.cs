using System;

namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    /// <summary>
    /// Writes report lines column by column; NewLine moves on to the next line.
    /// </summary>
    public interface IPrintWriter
    {
        void PreparePrint();
        /// <summary>
        /// printTime is used only when includeDate is true; when it is null, the current time is
        /// the likely choice.
        /// </summary>
        void ShowHeaderInformation(string element, bool includeDate = true, DateTime? printTime = null);
        /// <summary>
        /// Adds field/just - insert a string at the position given by <code>column</code>.
        /// </summary>
        /// <param name="text">Text to be printed at the given <code>column</code>.</param>
        /// <param name="column">The column index.</param>
        /// <param name="bold">Defines if print text is printed in a bold font.</param>
        /// <param name="xOffset">The right movement of this positions. Positions are handled as an array of Print
        /// </param>
        /// <param name="truncateLongText">Truncates long text to the max length of the column.</param>
        /// <param name="brush">Special text brush</param>
        void AddField(string text, int column = 0, bool bold = false, float xOffset = 0, bool truncateLongText = true, System.Drawing.Brush brush = null);

        /// <summary>
        /// Takes both the display text and the raw value so output such as CSV can keep the
        /// unformatted time.
        /// </summary>
        void AddDateTimeField(string formattedDateTime, DateTime? rawDateTime, int column = 0, bool bold = false, float xOffset = 0, bool truncateLongText = true);

        void NewLine(bool bold = false);
        
    }

    public interface IPrintWriterFormatted : IPrintWriter
    {
        /// <summary>
        /// The vertical position.
        /// </summary>
        float LinePos { get; set; }
        /// <summary>
        /// Margins and page width are in page units of the current PrintPageEventArgs.
        /// </summary>
        float BottomMargin { get; }
        float LeftMargin { get; }
        float RightMargin { get; }
        /// <summary>
        /// Page width.
        /// </summary>
        float PageWidth { get; }
        /// <summary>
        /// StringFormat instance aligned far.
        /// </summary>
        System.Drawing.StringFormat StringFormatFar { get; set; }
        /// <summary>
        /// StringFormat instance aligned near.
        /// </summary>
        System.Drawing.StringFormat StringFormatNear { get; set; }
        /// <summary>
        /// String format instance aligned center.
        /// </summary>
        System.Drawing.StringFormat StringFormatCenter { get; set; }
        /// <summary>
        /// Line height of a font.
        /// </summary>
        int LineHeight { get; }

        /// <summary>
        /// Print column list.
        /// </summary>
        PrintColumnList PrintColumnList { get; set; }

        /// <summary>
        /// Print page counter.
        /// </summary>
        int PageNumber { get; }

        /// <summary>
        /// If the result contains more pages. False means nothing printed yet.
        /// </summary>
        bool HasMorePages { get; set; }



        /// <summary>
        /// Must be set for every page before the drawing methods are called.
        /// </summary>
        System.Drawing.Printing.PrintPageEventArgs PrintPageEvent { get; set; }

        void DrawLine();

        /// <summary>
        /// Draws a horizontal line from position across width at LinePos.
        /// </summary>
        void DrawLine(float position, float width);

        void PrintPageNumber();

        /// <summary>
        /// A null stringFormat falls back to a default alignment; text is truncated to width only
        /// when asked.
        /// </summary>
        void DrawText(string textToPrint, float xPos, float width, bool bold = false,
            System.Drawing.StringFormat stringFormat = null, bool truncateLongText = false);

        void DrawCenterText(string textToPrint, bool bold);

        void DrawCenterText(string textToPrint);

        void DrawLineWithCenterText(string textToPrint);

        /// <summary>
        /// columnCount zero keeps the column setup as it is.
        /// </summary>
        void SetupPrintPage(int columnCount = 0);

        void SetupLongFormPrint();

        /// <summary>
        /// Draws a boolean result as checkbox.
        /// </summary>
        /// <param name="column">The column index.</param>
        /// <param name="isChecked">If the checkbox is checked (true) or not (false).</param>
        /// <param name="xOffset">The right movement of this positions. Positions are handled as an array of Print</param>
        void DrawCheckBox(int column, bool isChecked, float xOffset = 0);

        /// <summary>
        /// Draws a boolean result as checkbox and a text at the right field.
        /// </summary>
        /// <param name="column">The column index.</param>
        /// <param name="value">If the checkbox is checked (true) or not (false) and the description about.</param>
        /// <param name="truncateLongText">Truncates long text to the max length of the column.</param>
        /// <param name="xOffset">The right movement of this positions. Positions are handled as an array of Print</param>
        /// <param name="bold">Defines if print text is printed in a bold font.</param>
        /// <param name="brush">Special text brush</param>
        void DrawCheckBoxAndText(int column, Tuple<bool, string> value, bool truncateLongText = true, float xOffset = 0, bool bold = false, System.Drawing.Brush brush = null);

        /// <summary>
        /// Draws a boolean result as checkbox and a text at the right field.
        /// </summary>
        /// <param name="column">The column index.</param>
        /// <param name="values">If the checkbox is checked (true) or not (false) and the description about.</param>
        /// <param name="truncateLongText">Truncates long text to the max length of the column.</param>
        /// <param name="xOffset">The right movement of this positions. Positions are handled as an array of Print</param>
        /// <param name="bold">Defines if print text is printed in a bold font.</param>
        /// <param name="brush">Special text brush</param>
        void DrawCheckBoxAndTexts(int column, System.Collections.Generic.IEnumerable<Tuple<bool, string>> values, bool truncateLongText = true, float xOffset = 0, bool bold = false, System.Drawing.Brush brush = null);

        /// <summary>
        /// Draws a boolean result as radiobutton.
        /// </summary>
        /// <param name="column">The column index.</param>
        /// <param name="isChecked">If the checkbox is checked (true) or not (false).</param>
        /// <param name="xOffset">The right movement of this positions. Positions are handled as an array of Print</param>
        void DrawRadioButton(int column, bool isChecked, float xOffset = 0);

        /// <summary>
        /// Resets the print page number.
        /// </summary>
        void ResetPageNumber();

        /// <summary>
        /// Returns the width taken by the given number of spaces in the current font.
        /// </summary>
        float InsertSpaces(int spacesWanted);

        void PrintAsLandscape();

        void Close();
        /// <summary>
        /// True after PrintAsLandscape has been called.
        /// </summary>
        bool IsLandscape();
    }

}
