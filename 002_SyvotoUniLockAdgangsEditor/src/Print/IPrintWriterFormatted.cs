/*
 * Extends the print writer contract with page-level layout and drawing for System.Drawing
 * printing. Implementations expose the vertical line position, margins, page width, line height,
 * three string formats and a column list, and draw lines, centred text, check boxes and radio
 * buttons. Paging state lives in PageNumber, HasMorePages and the current PrintPageEventArgs, with
 * setup methods for ordinary, long-form and landscape pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Syvoto.UniLock.AdgangsEditor.Print {
    public interface IPrintWriterFormatted : IPrintWriter {
        float LinePos { get; set; }
        float BottomMargin { get; }
        float LeftMargin { get; }
        float RightMargin { get; }
        float PageWidth { get; }

        StringFormat StringFormatFar { get; set; }
        StringFormat StringFormatNear { get; set; }
        StringFormat StringFormatCenter { get; set; }
        int LineHeight { get; }
        PrintColumnList PrintColumnList { get; set; }
        int PageNumber { get; }
        bool HasMorePages { get; set; }
        PrintPageEventArgs PrintPageEvent { get; set; }
        void DrawLine();
        void DrawLine(float position, float width);
        void PrintPageNumber();
        /// <summary>
        /// Unlike AddField, this takes an explicit x position and width instead of a column index,
        /// and truncation defaults to false rather than true.
        /// </summary>
        void DrawText(string textToPrint, float xPos, float width, bool bold = false, StringFormat stringFormat = null,
            bool truncateLongText = false);

        void DrawCenterText(string textToPrint, bool bold);
        void DrawCenterText(string textToPrint);
        void DrawLineWithCenterText(string textToPrint);
        void SetupPrintPage(int columnCount = 0);
        void SetupLongFormPrint();
        void DrawCheckBox(int column, bool isChecked, float xOffset = 0);

        /// <summary>
        /// Going by the tuple's types, Item1 is the bool check state and Item2 the string shown
        /// beside it.
        /// </summary>
        void DrawCheckBoxAndText(
            int column,
            Tuple<bool, string> value,
            bool truncateLongText = true,
            float xOffset = 0,
            bool bold = false,
            Brush brush = null);

        void DrawCheckBoxAndTexts(
            int column,
            IEnumerable<Tuple<bool, string>> values,
            bool truncateLongText = true,
            float xOffset = 0,
            bool bold = false,
            Brush brush = null);

        void DrawRadioButton(int column, bool isChecked, float xOffset = 0);
        void ResetPageNumber();
        float InsertSpaces(int spacesWanted);
        void PrintAsLandscape();
        void Close();
        bool IsLandscape();
    }
}
