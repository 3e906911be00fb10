/*
 * Supplies the grid colour, the text colours and a normal and a highlighted background colour for
 * each category of log line. The category is taken from LogFileFormattingUtils.GetColorType for a
 * build number and a LogFileItem. Every constructor funnels into Init, which fills the eleven
 * read-only-from-outside properties. The Get methods then map a category to the matching property.
 * Normal lines and any category not listed in the switches fall back to the normal colours.
 */
using System.Drawing;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileContentsViewColorPalette
    {
        /// <summary>
        /// Built-in palette used by the parameterless constructor: one grid colour plus a light
        /// background and a strong highlight shade for each of the five categories.
        /// </summary>
        private readonly Color COLOR_GRID = Color.FromArgb(174, 181, 198);
        private readonly Color COLOR_BACK_NORMAL = Color.FromArgb(253, 247, 204);
        private readonly Color COLOR_BACK_NORMAL_HIGHLIGHT = Color.FromArgb(224, 198, 10);
        private readonly Color COLOR_BACK_PARAGRAPH = Color.FromArgb(204, 235, 253);
        private readonly Color COLOR_BACK_PARAGRAPH_HIGHLIGHT = Color.FromArgb(10, 143, 224);
        private readonly Color COLOR_BACK_SUMMARY = Color.FromArgb(204, 253, 204);
        private readonly Color COLOR_BACK_SUMMARY_HIGHLIGHT = Color.FromArgb(10, 224, 10);
        private readonly Color COLOR_BACK_WARNING = Color.FromArgb(222, 204, 253);
        private readonly Color COLOR_BACK_WARNING_HIGHLIGHT = Color.FromArgb(90, 10, 224);
        private readonly Color COLOR_BACK_ERROR = Color.FromArgb(253, 204, 204);
        private readonly Color COLOR_BACK_ERROR_HIGHLIGHT = Color.FromArgb(224, 10, 10);

        public LogFileContentsViewColorPalette()
        {
            Init(COLOR_GRID,
                COLOR_BACK_NORMAL, COLOR_BACK_NORMAL_HIGHLIGHT,
                COLOR_BACK_PARAGRAPH, COLOR_BACK_PARAGRAPH_HIGHLIGHT,
                COLOR_BACK_SUMMARY, COLOR_BACK_SUMMARY_HIGHLIGHT,
                COLOR_BACK_WARNING, COLOR_BACK_WARNING_HIGHLIGHT,
                COLOR_BACK_ERROR, COLOR_BACK_ERROR_HIGHLIGHT);
        }

        /// <summary>
        /// Uses one background/highlight pair for all five categories, so every row looks alike
        /// whatever its category; only the text colour from GetForeColorHighlight still varies.
        /// </summary>
        public LogFileContentsViewColorPalette(Color gridColor, Color backColor, Color backColorHighlight)
        {
            Init(gridColor,
                backColor, backColorHighlight,
                backColor, backColorHighlight,
                backColor, backColorHighlight,
                backColor, backColorHighlight,
                backColor, backColorHighlight);
        }

        /// <summary>
        /// Unlike Init, the parameters come as all five background colours first and then all five
        /// highlight colours; Init receives them regrouped into per-category pairs, so keep both
        /// orders in step when adding a category.
        /// </summary>
        public LogFileContentsViewColorPalette(Color gridColor,
            Color normalBackColor, Color paragraphBackColor, Color summaryBackColor, Color warningBackColor, Color errorBackColor,
            Color normalBackColorHighlight, Color paragraphBackColorHighlight, Color summaryBackColorHighlight, Color warningBackColorHighlight, Color errorBackColorHighlight)
        {
            Init(gridColor,
                normalBackColor, normalBackColorHighlight,
                paragraphBackColor, paragraphBackColorHighlight,
                summaryBackColor, summaryBackColorHighlight,
                warningBackColor, warningBackColorHighlight,
                errorBackColor, errorBackColorHighlight);
        }

        public Color GridColor { get; private set; }
        public Color NormalBackColor { get; private set; }
        public Color NormalBackColorHighlight { get; private set; }
        public Color ParagraphBackColor { get; private set; }
        public Color ParagraphBackColorHighlight { get; private set; }
        public Color SummaryBackColor { get; private set; }
        public Color SummaryBackColorHighlight { get; private set; }
        public Color WarningBackColor { get; private set; }
        public Color WarningBackColorHighlight { get; private set; }
        public Color ErrorBackColor { get; private set; }
        public Color ErrorBackColorHighlight { get; private set; }

        /// <summary>
        /// Public, so a palette can also be recoloured after construction; every property is
        /// overwritten on each call, and nothing is validated.
        /// </summary>
        public void Init(Color gridcolor, Color normalBackColor, Color normalBackColorHighlight, Color paragraphBackColor, Color paragraphBackColorHighlight, Color summaryBackColor, Color summaryBackColorHighlight, Color warningBackColor, Color warningBackColorHighlight, Color errorBackColor, Color errorBackColorHighlight)
        {
            GridColor = gridcolor;
            NormalBackColor = normalBackColor;
            ParagraphBackColor = paragraphBackColor;
            SummaryBackColor = summaryBackColor;
            WarningBackColor = warningBackColor;
            ErrorBackColor = errorBackColor;
            NormalBackColorHighlight = normalBackColorHighlight;
            ParagraphBackColorHighlight = paragraphBackColorHighlight;
            SummaryBackColorHighlight = summaryBackColorHighlight;
            WarningBackColorHighlight = warningBackColorHighlight;
            ErrorBackColorHighlight = errorBackColorHighlight;
        }

        /// <summary>
        /// Normal text is black for every category; only highlighted rows switch text colour.
        /// </summary>
        public Color GetForeColor()
        {
            return Color.Black;
        }

        /// <summary>
        /// Maps the category chosen by LogFileFormattingUtils for this build number and item to a
        /// background; the default branch covers the normal category and any other value.
        /// </summary>
        public Color GetBackColor(int programBuildNumber, LogFileItem item)
        {
            switch (LogFileFormattingUtils.GetColorType(programBuildNumber, item))
            {
                case LogFileColorType.PARAGRAPH: return ParagraphBackColor;
                case LogFileColorType.SUMMARY: return SummaryBackColor;
                case LogFileColorType.WARNING: return WarningBackColor;
                case LogFileColorType.ERROR: return ErrorBackColor;
                default: return NormalBackColor;
            }
        }

        /// <summary>
        /// Highlighted rows on the darker paragraph, warning and error shades get white text, e.g.
        /// the error highlight (224, 10, 10) is shown with white. Summary and normal highlights are
        /// paler, so they keep black text.
        /// </summary>
        public Color GetForeColorHighlight(int programBuildNumber, LogFileItem item)
        {
            LogFileColorType colorType = LogFileFormattingUtils.GetColorType(programBuildNumber, item);

            if (colorType == LogFileColorType.PARAGRAPH || colorType == LogFileColorType.WARNING || colorType == LogFileColorType.ERROR)
            {
                return Color.White;
            }

            return Color.Black;
        }

        /// <summary>
        /// Same category mapping as GetBackColor, but returning the highlight shade for a selected
        /// or emphasised row.
        /// </summary>
        public Color GetBackColorHighlight(int programBuildNumber, LogFileItem item)
        {
            switch (LogFileFormattingUtils.GetColorType(programBuildNumber, item))
            {
                case LogFileColorType.PARAGRAPH: return ParagraphBackColorHighlight;
                case LogFileColorType.SUMMARY: return SummaryBackColorHighlight;
                case LogFileColorType.WARNING: return WarningBackColorHighlight;
                case LogFileColorType.ERROR: return ErrorBackColorHighlight;
                default: return NormalBackColorHighlight;
            }
        }
    }
}
