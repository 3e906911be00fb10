/*
 * Draws a paginated printout onto the Graphics of the PrintPageEventArgs assigned to
 * PrintPageEvent for each page, keeping a vertical cursor (LinePos) that the text, line, check box
 * and radio button methods draw at and that NewLine and DrawLine move down. Before drawing on a
 * page the caller assigns PrintPageEvent and calls SetupPrintPage or SetupLongFormPrint, which
 * take the margins from the page's MarginBounds, reset the cursor to the top, build the column
 * layout and create the string formats. Column-based methods get their x position and width from
 * PrintColumnList. LineSpaceAvailable and HasRoomForLines compare the cursor with BottomMargin so
 * the caller can decide on HasMorePages, which PrintPageNumber then reads to advance the page
 * counter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
	/// <summary>
	/// Printerklasse til udskrivning af elementer i Adgangseditoren.
	/// </summary>
	public class PrintWriterPrinter: IPrinter, IPrintWriterFormatted, IPrintWriter, IPrintCalculator
	{
		protected readonly PrintDocument m_PrintDocument;
		/// <summary>
		/// Top edge that SetLinePos copies into LinePos at the start of each page.
		/// </summary>
		protected float m_TopMargin;
		/// <summary>
		/// Width between the margins saved by SetPageWidth; unlike the PageWidth property it
		/// changes only when SetPageWidth runs.
		/// </summary>
		protected float m_PageWidth;
		/// <summary>
		/// Line height is the font height times this factor, so lines are spaced 10 percent more
		/// than the font itself.
		/// </summary>
		private const float SYVOTO_LINE_SPACE = 1.1f;

		/// <summary>
		/// Check boxes and radio buttons are this fraction of LineHeight, leaving room to center
		/// them vertically in the line.
		/// </summary>
		private const float GRAPHICS_SIZE_FRACTION = 0.7f;

		/// <summary>
		/// Horizontal gap between a check box and its text.
		/// </summary>
		private const float GRAPHICS_MARGIN = 5f;
		public PrintPageEventArgs m_PrintPageEvent;

		protected int m_PageNumber = 1;
		protected Pen m_PenBlack = new Pen(Color.Black, 1);
		private Brush m_SolidBrushBlack;

		private PrintColumnList m_ColumnSetup;
		private bool m_HasMorePages;

		public PrintWriterPrinter(PrintDocument printDocument)
		{
			BottomMargin = 0;

			m_PrintDocument = printDocument;

			// PrintPageEvent is still null here, so SetupMargins returns early and the margins,
			// page width and cursor stay at zero until SetupPrintPage or SetupLongFormPrint runs
			// with an event assigned.
			Init();
		}

		public float LinePos { get; set; }

		public float BottomMargin { get; protected set; }

		public float LeftMargin { get; protected set; }

		public float RightMargin { get; protected set; }

		public float PageWidth
		{
			get { return RightMargin - LeftMargin; }
		}

		public int LineHeight
		{
			// Truncated to int, so with a font height of 11 the result is (int)12.1 = 12, while
			// NewLine advances by the untruncated 12.1.
			get { return (int)(FontRegular.GetHeight(PrintPageEvent.Graphics) * SYVOTO_LINE_SPACE); }
		}

		public StringFormat StringFormatFar { get; set; }

		public StringFormat StringFormatNear { get; set; }

		public StringFormat StringFormatCenter { get; set; }

		public Font FontRegular { get; private set; }

		public Font FontBold { get; private set; }

		public PrintColumnList PrintColumnList
		{
			get
			{
				return m_ColumnSetup;
			}

			set
			{
				m_ColumnSetup = value;
			}
		}

		public int PageNumber
		{
			get { return m_PageNumber; }
		}

		public bool HasMorePages
		{
			// Prefers the flag on the current page event, because the printing framework reads
			// HasMorePages from there after each page.
			get
			{
				if (PrintPageEvent != null)
				{
					return PrintPageEvent.HasMorePages;
				}

				return m_HasMorePages;
			}

			set
			{
				// Stored locally too, so the value survives while no page event is assigned.
				m_HasMorePages = value;

				if (PrintPageEvent != null)
				{
					PrintPageEvent.HasMorePages = m_HasMorePages;
				}
			}
		}

		public PrintPageEventArgs PrintPageEvent
		{
			get
			{ return m_PrintPageEvent; }
			set
			{ m_PrintPageEvent = value; }
		}

		public void PreparePrint()
		{
			m_PageNumber = 1;
		}

		/// <summary>
		/// Order matters: the width and cursor depend on the margins, and the columns use
		/// LeftMargin and the bold font measurement from the current Graphics. Columns are 25 bold
		/// x characters wide.
		/// </summary>
		public virtual void SetupPrintPage(int columnCount)
		{
			SetupMargins();
			SetPageWidth();
			SetLinePos();

			SetupColumnPos(25);
			SetupStringFormats();
		}

		/// <summary>
		/// Same as SetupPrintPage, but switches the document to portrait and uses columns 20 bold x
		/// characters wide.
		/// </summary>
		public void SetupLongFormPrint()
		{
			SetPrintDirectionToPortrait();
			SetupMargins();
			SetPageWidth();
			SetLinePos();

			SetupColumnPos(20);
			SetupStringFormats();
		}

		public void AddField(string text, int column, bool bold = false, float xOffset = 0, bool truncateLongText = true, Brush brush = null)
		{
			float position = m_ColumnSetup.GetColumnPosition(column) + xOffset;
			float width = m_ColumnSetup.GetColumnWidth(column) - xOffset;

			DrawStringCommon(text, truncateLongText, bold, brush, position, width);
		}

		/// <summary>
		/// Prints only the already formatted text through AddField.
		/// </summary>
		public void AddDateTimeField(string formattedDateTime, DateTime? rawDateTime, int column, bool bold = false,
									 float xOffset = 0, bool truncateLongText = true)
		{
			this.AddField(formattedDateTime, column, bold, xOffset, truncateLongText);
		}

		public void DrawCenterText(string textToPrint, bool bold)
		{
			DrawText(textToPrint, LeftMargin, m_PageWidth, bold, StringFormatCenter);
		}

		public void DrawCenterText(string textToPrint)
		{
			DrawCenterText(textToPrint, false);
		}

		/// <summary>
		/// The text is centered on LinePos both ways, and the rule is drawn on both sides of it up
		/// to the measured text width, so the line appears broken by the text; LinePos is not
		/// advanced.
		/// </summary>
		public void DrawLineWithCenterText(string textToPrint)
		{
			StringFormat formatting = new StringFormat();
			formatting.Alignment = StringAlignment.Center;
			formatting.LineAlignment = StringAlignment.Center;

			SizeF textSize = PrintPageEvent.Graphics.MeasureString(textToPrint, this.FontRegular);

			float centerX = LeftMargin + (m_PageWidth / 2.0f);
			PrintPageEvent.Graphics.DrawString(textToPrint, FontRegular, m_SolidBrushBlack, centerX, LinePos, formatting);

			float leftEnd = centerX - (textSize.Width / 2.0f);
			this.PrintPageEvent.Graphics.DrawLine(m_PenBlack, LeftMargin, LinePos, leftEnd, LinePos);

			float rightStart = centerX + (textSize.Width / 2.0f);
			this.PrintPageEvent.Graphics.DrawLine(m_PenBlack, rightStart, LinePos, RightMargin, LinePos);
		}

		public void NewLine(bool bold = false)
		{
			// Advances by the height of the font just used, so bold lines can be spaced
			// differently from regular ones.
			LinePos += GetFont(bold).GetHeight(PrintPageEvent.Graphics) * SYVOTO_LINE_SPACE;
		}

		public bool LineSpaceAvailable(bool bold = false)
		{
			Font font = FontRegular;
			if (bold)
			{
				font = FontBold;
			}

			// Strict comparison: a line that would end exactly at BottomMargin counts as not
			// fitting.
			return BottomMargin > LinePos + font.GetHeight(PrintPageEvent.Graphics) * SYVOTO_LINE_SPACE;
		}

		public bool HasRoomForLines(int numberOfLinesWanted, bool bold = false)
		{
			// Checks room for several lines at once, for example to keep a block together on one
			// page; with 0 lines it only checks that the cursor is above BottomMargin.
			return BottomMargin > LinePos + numberOfLinesWanted * GetFont(bold).GetHeight(PrintPageEvent.Graphics) * SYVOTO_LINE_SPACE;
		}

		public void DrawLine()
		{
			PrintPageEvent.Graphics.DrawLine(m_PenBlack, LeftMargin, LinePos, RightMargin, LinePos);
			// Leaves a 2 unit gap so the next text does not touch the rule.
			LinePos += 2;
		}

		public void DrawLine(float position, float width)
		{
			PrintPageEvent.Graphics.DrawLine(m_PenBlack, position, LinePos, position + width, LinePos);

			LinePos += 2;
		}

		public void DrawCheckBox(int column, bool isChecked, float xOffset = 0)
		{
			this.DrawCheckBocCommon(isChecked, m_ColumnSetup.GetColumnPosition(column) + xOffset, GetGraphicsSize());
		}

		public void DrawCheckBoxAndText(int column, Tuple<bool, string> value, bool truncateLongText = true,
										float xOffset = 0, bool bold = false, Brush brush = null)
		{
			float width = m_ColumnSetup.GetColumnWidth(column) - xOffset;
			float checkSize = GetGraphicsSize();

			// If the column is too narrow for even the box, nothing is drawn at all.
			if (width > checkSize)
			{
				float position = m_ColumnSetup.GetColumnPosition(column) + xOffset;

				this.DrawCheckBocCommon(value.Item1, position, checkSize);

				// With LineHeight 12 the box is 8.4 wide, so the text starts 8.4 + 5 = 13.4 to the
				// right of the box's position.
				position += checkSize + GRAPHICS_MARGIN;
				width -= checkSize + GRAPHICS_MARGIN;

				this.DrawStringCommon(value.Item2, truncateLongText, bold, brush, position, width);
			}
		}

		public void DrawCheckBoxAndTexts(int column, IEnumerable<Tuple<bool, string>> values, bool truncateLongText = true,
		                                 float xOffset = 0, bool bold = false, Brush brush = null)
		{
			float offset = xOffset;

			// Only checked entries are printed, placed side by side on the same line; unchecked
			// ones take no space.
			foreach (var value in values)
			{
				if (value.Item1)
				{
					this.DrawCheckBoxAndText(column, value, truncateLongText, offset, bold, brush);

					// Moves past the box, the 5 unit gap, the text and a further 10 unit spacing
					// before the next entry.
					offset += GetCheckBoxAndTextWidth(value.Item2, bold) + 10;
				}
			}
		}

		public void DrawRadioButton(int column, bool isChecked, float xOffset = 0)
		{
			int graphicsWidth = (int)GetGraphicsSize();
			// Integer arithmetic: with LineHeight 12 the circle is (int)8.4 = 8 wide and the
			// margin (12 - 8) / 2 = 2; the same margin is applied horizontally and vertically.
			int graphicsMargin = (LineHeight - graphicsWidth) / 2;

			int xPos = (int)(m_ColumnSetup.GetColumnPosition(column) + xOffset);
			int LinePos = (int)this.LinePos;

			PrintPageEvent.Graphics.DrawEllipse(m_PenBlack, xPos + graphicsMargin, LinePos + graphicsMargin, graphicsWidth,
												graphicsWidth);

			if (isChecked)
			{
				// The filled dot is 60 percent of the circle and recentered, so 8 becomes 4 with a
				// margin of 4.
				graphicsWidth = (int)(graphicsWidth * 0.6);
				graphicsMargin = (LineHeight - graphicsWidth) / 2;

				PrintPageEvent.Graphics.FillEllipse(m_SolidBrushBlack, xPos + graphicsMargin, LinePos + graphicsMargin, graphicsWidth,
													graphicsWidth);
			}
		}

		public void ResetPageNumber()
		{
			m_PageNumber = 1;
		}

		public void PrintPageNumber()
		{
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			// Far line alignment puts the bottom of the text at BottomMargin, so the number sits
			// just above that edge.
			format.LineAlignment = StringAlignment.Far;
			SizeF stringSize = PrintPageEvent.Graphics.MeasureString("-" + m_PageNumber.ToString() + "-", FontRegular);

			float x = LeftMargin + (m_PageWidth / 2.0f) - (stringSize.Width / 2.0f);
			PrintPageEvent.Graphics.DrawString("-" + m_PageNumber.ToString() + "-", FontRegular, m_SolidBrushBlack, x,
			                                   BottomMargin, format);

			// The counter only advances when another page follows, so HasMorePages must be set
			// before this is called.
			if (PrintPageEvent.HasMorePages)
			{
				m_PageNumber++;
			}
		}

		public void ShowHeaderInformation(string element,
		                                  bool includeDate = true,
		                                  DateTime? printTime = null)
		{
			//goto upper left corner of the text
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Near;

			// The system label on the left and the timestamp on the right are drawn only with
			// includeDate; the element title is always centered.
			if (includeDate)
			{
				//UniLock system
				PrintPageEvent.Graphics.DrawString("UniLock system 10", FontRegular, m_SolidBrushBlack, LeftMargin, LinePos,
				                                   StringFormatNear);
			}

			//Element

			SizeF elementStringSize = PrintPageEvent.Graphics.MeasureString(element, FontRegular);
			float ex = LeftMargin + (m_PageWidth / 2.0f) - (elementStringSize.Width / 2.0f);
			PrintPageEvent.Graphics.DrawString(element, FontRegular, m_SolidBrushBlack, ex, LinePos, format);

			if (includeDate)
			{
				//Date
				if (printTime == null)
				{
					printTime = DateTime.Now;
				}
				// A missing printTime is replaced by the current local time and printed as
				// year-month-day hours:minutes:seconds, right-aligned against RightMargin.
				PrintPageEvent.Graphics.DrawString(((DateTime)printTime).ToString("yyyy-MM-dd HH:mm:ss"), FontRegular, m_SolidBrushBlack,
				                                   RightMargin, LinePos, StringFormatFar);

				NewLine();
				DrawLine();
			}

			// Two blank lines follow the header in both cases, so content starts below it.
			NewLine();
			NewLine();
		}

		public void DrawText(string textToPrint, float xPos, float width,
		                     bool bold = false, StringFormat stringFormat = null, bool truncateLongText = false)
		{
            if (stringFormat == null)
			{
				stringFormat = this.StringFormatNear;
			}

			Font font = GetFont(bold);

			if (truncateLongText)
			{
				textToPrint = TruncateTextToWidth(textToPrint, width, font);
			}

			// A centered vertical alignment needs a layout rectangle; it is one font height tall,
			// so the text is centered within the current line instead of on LinePos.
			if (stringFormat.LineAlignment == StringAlignment.Center)
			{
				PrintPageEvent.Graphics.DrawString(textToPrint, font, m_SolidBrushBlack,
				                                   new RectangleF(xPos, LinePos, width, font.Height), stringFormat);
			}
			else
			{
				PrintPageEvent.Graphics.DrawString(textToPrint, font, m_SolidBrushBlack, xPos, LinePos, stringFormat);
			}
		}

		public void DrawText(string textToPrint, int column, bool bold = false, bool truncateLongText = false)
		{
			if (textToPrint == null)
			{
				return;
			}

			float xPos = m_ColumnSetup.GetColumnPosition(column);
			float width = m_ColumnSetup.GetColumnWidth(column);

			// The anchor moves with StringFormatNear's alignment, which has a public setter; after
			// SetupStringFormats it is Near and no shift happens.
			switch (this.StringFormatNear.Alignment)
			{
				case StringAlignment.Center:
					xPos += width / 2;
					break;
				case StringAlignment.Far:
					xPos += width;
					break;
			}

			// The width is reduced by 30 before any truncation, leaving a gap to the next column.
			width = width - 30;
			DrawText(textToPrint, xPos, width, bold, StringFormatNear, truncateLongText);
		}

		public float InsertSpaces(int spacesWanted)
		{
			string sentence = string.Empty;

			// The width of n bold x characters serves as the unit for margins and column widths.
			for (int i = 0; i < spacesWanted; i++)
			{
				sentence += "x";
			}

			SizeF size = PrintPageEvent.Graphics.MeasureString(sentence, this.FontBold);
			return size.Width;
		}

		public void PrintAsLandscape()
		{
			SetPrintDirectionToLandscape();
			// Landscape is set both on the document's page settings and on the printer settings'
			// defaults.
			m_PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = true;
		}

		public void Close()
		{
		}

		public bool IsLandscape()
		{
			return m_PrintDocument.DefaultPageSettings.Landscape;
		}

		protected void SetupStringFormats()
		{
			StringFormatFar = new StringFormat();
			StringFormatFar.Alignment = StringAlignment.Far;
			StringFormatFar.LineAlignment = StringAlignment.Near;

			StringFormatNear = new StringFormat();
			StringFormatNear.Alignment = StringAlignment.Near;
			StringFormatNear.LineAlignment = StringAlignment.Near;

			StringFormatCenter = new StringFormat();
			StringFormatCenter.Alignment = StringAlignment.Center;
			StringFormatCenter.LineAlignment = StringAlignment.Center;
		}

		protected void SetupMargins()
		{
			if (PrintPageEvent == null)
			{
				return;
			}

			SetLeftMargin();
			SetRightMargin();
			SetTopMargin();
			SetButtomMargin();
		}

		protected void SetLinePos()
		{
			LinePos = m_TopMargin;
		}

		protected void SetPageWidth()
		{
			m_PageWidth = RightMargin - LeftMargin;
		}

		protected void SetButtomMargin()
		{
			// Every margin is pushed outward by the width of ten bold x characters, so the printed
			// area is larger than MarginBounds.
			BottomMargin = PrintPageEvent.MarginBounds.Bottom + InsertSpaces(10);
		}

		protected void SetTopMargin()
		{
			m_TopMargin = PrintPageEvent.MarginBounds.Top - InsertSpaces(10);
		}

		protected void SetRightMargin()
		{
			RightMargin = PrintPageEvent.MarginBounds.Right + InsertSpaces(10);
		}

		protected void SetLeftMargin()
		{
			LeftMargin = PrintPageEvent.MarginBounds.Left - InsertSpaces(10);
		}

		protected void SetupColumnPos(int spaces)
		{
			this.PrintColumnList = new PrintColumnList(this.LeftMargin, this.InsertSpaces(spaces));
		}

		private void Init()
		{
			SetupMargins();
			SetPageWidth();
			SetLinePos();

			// The fonts are created after SetupMargins; that call only works here because it
			// returns before measuring anything while no page event is set.
			FontRegular = new Font("Arial", 7, FontStyle.Regular);
			FontBold = new Font("Arial", 7, FontStyle.Bold);
			m_SolidBrushBlack = new SolidBrush(Color.Black);
		}

		private void SetPrintDirectionToPortrait()
		{
			m_PrintDocument.DefaultPageSettings.Landscape = false;
		}

		private void SetPrintDirectionToLandscape()
		{
			m_PrintDocument.DefaultPageSettings.Landscape = true;
		}

		private string TruncateTextToWidth(string textToPrint, float width, Font font)
		{
			if (textToPrint == null)
			{
				return textToPrint;
			}

			SizeF stringSize = PrintPageEvent.Graphics.MeasureString(textToPrint, font);
			if (stringSize.Width > width)
			{
				// Tries shorter and shorter prefixes from the end until one is strictly narrower
				// than the width; if no prefix fits, the loop ends and the full text is returned.
				for (int i = textToPrint.Length; i > 0; i--)
				{
					string str = textToPrint.Substring(0, i);
					stringSize = PrintPageEvent.Graphics.MeasureString(str, font);
					if (stringSize.Width < width)
					{
						return str;
					}
				}
			}

			return textToPrint;
		}

		private Font GetFont(bool bold)
		{
			if (bold)
			{
				return FontBold;
			}

			return FontRegular;
		}

		private void DrawCheckBocCommon(bool isChecked, float xPos, float checkBoxSize)
		{
			// Copies the cursor so that all corners of the check mark use the same vertical
			// position.
			float LinePos = this.LinePos;

			// The vertical centering margin is also added to the x position, so the box is
			// indented by the same amount.
			float vMargin = (this.LineHeight - checkBoxSize) / 2;

			using (Pen pen = new Pen(m_SolidBrushBlack) {Width = 1.5f})
			{
				// The frame uses the 1 unit pen; only the check mark uses the thicker pen, which
				// is disposed after drawing.
				PrintPageEvent.Graphics.DrawRectangle(m_PenBlack, xPos + vMargin, LinePos + vMargin, checkBoxSize, checkBoxSize);

				if (isChecked)
				{
					// The check mark runs from 20 percent across and 50 percent down to the bottom
					// middle, then up to the top right corner at 80 and 20 percent.
					PrintPageEvent.Graphics.DrawLine(pen, xPos + vMargin + checkBoxSize * 0.2f, LinePos + vMargin + checkBoxSize * 0.5f,
													 xPos + vMargin + checkBoxSize * 0.5f, LinePos + vMargin + checkBoxSize * 0.8f);
					PrintPageEvent.Graphics.DrawLine(pen, xPos + vMargin + checkBoxSize * 0.5f, LinePos + vMargin + checkBoxSize * 0.8f,
													 xPos + vMargin + checkBoxSize * 0.8f, LinePos + vMargin + checkBoxSize * 0.2f);
				}
			}
		}

		private void DrawStringCommon(string text, bool truncateLongText, bool bold, Brush brush, float xPos, float xWidth)
		{
			Font font = GetFont(bold);

			// A custom brush is honored only in this branch; the other branch always draws in
			// black.
			if (truncateLongText)
			{
				if (brush == null)
				{
					brush = m_SolidBrushBlack;
				}

				// The rectangle is the column width and one font height, so the text is laid out
				// to fit that one-line area.
				PrintPageEvent.Graphics.DrawString(text, font, brush, new RectangleF(xPos, LinePos, xWidth, font.Height));
			}
			else
			{
				PrintPageEvent.Graphics.DrawString(text, font, m_SolidBrushBlack, xPos, LinePos, StringFormatNear);
			}
		}

		private float GetGraphicsSize()
		{
			return LineHeight * GRAPHICS_SIZE_FRACTION;
		}

		private float GetCheckBoxAndTextWidth(string text, bool bold = false)
		{
			// Matches the space DrawCheckBoxAndText uses: box, 5 unit gap, then the measured text.
			return GetGraphicsSize() + GRAPHICS_MARGIN + PrintPageEvent.Graphics.MeasureString(text, GetFont(bold)).Width;
		}
	}
}
