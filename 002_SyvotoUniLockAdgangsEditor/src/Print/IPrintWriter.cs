/*
 * Defines a column-based print writer: fields and date-time fields are placed by column index with
 * optional bold, x offset and truncation, and NewLine also takes a bold flag.
 */
using System;
using System.Drawing;

namespace Syvoto.UniLock.AdgangsEditor.Print {
    public interface IPrintWriter {
        void PreparePrint();

        void ShowHeaderInformation(string element, bool includeDate = true, DateTime? printTime = null);

        void AddField(string text, int column, bool bold = false, float xOffset = 0, bool truncateLongText = true,
            Brush brush = null);

        void AddDateTimeField(string formattedDateTime, DateTime? rawDateTime, int column, bool bold = false,
            float xOffset = 0, bool truncateLongText = true);

        void NewLine(bool bold = false);
    }
}
