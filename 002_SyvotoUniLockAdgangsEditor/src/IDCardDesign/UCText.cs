/*
 * Edits one text element of an ID-card design: its text, font, size, colour, bold and italic,
 * alignment and transparency, alongside the position and active controls that UCBase supplies.
 * Update loads a dbIDCardText into the controls and FillDbObject writes the same fields back, so
 * the two stay mirrored. Edits reach UcCardObjectChanged through handlers wired once in the
 * constructor, while loading runs with m_Updating set. Caret handling treats a field name between
 * ObjectStamdata's start and end characters as one unit: keys and clicks move the caret out of it,
 * and Delete or Backspace next to it selects the whole field. Each editable control's Tag holds a
 * baseline copy of its value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
  public partial class UCText : UCBase
    {
        /// <summary>
        /// Font name used at start-up and whenever the font dialog fails; in both places it comes
        /// with size 12 and a regular style.
        /// </summary>
        private const String DEFAULT_FONT = "Arial";

        #region Initialize

        public UCText()
        {
            // The designer layout must exist first, because InitializeUcText moves gbText and
            // overwrites designer defaults, such as the text size 10 that becomes 12.
            InitializeComponent();
            InitializeUcText();
        }

        private void InitializeUcText()
        {
            try
            {
                // Held true while the defaults are set, and reset in finally even if a step
                // throws.
                m_Updating = true;
                // Places the text group 10 pixels below gbLocation, replacing its designer
                // position.
                gbText.Location = new Point(gbLocation.Location.X, gbLocation.Location.Y + gbLocation.Height + 10);

                // Each line sets a control's value and stores the same value in its Tag; Update
                // refreshes these baselines when IncludeTag is true.
                nudXPos.Tag = nudXPos.Value = 30;
                nudYPos.Tag = nudYPos.Value = 30;
                nudWidth.Tag = nudWidth.Value = 500;
                nudHeight.Tag = nudHeight.Value = 60;
                tbText.Tag = tbText.Text = String.Empty;
                tbFont.Tag = tbFont.Text = UCText.DEFAULT_FONT;
                nudTextSize.Tag = nudTextSize.Value = 12;
                btColor.Tag = btColor.BackColor = Color.Black;
                cbBold.Tag = cbBold.Checked = false;
                cbItalics.Tag = cbItalics.Checked = false;
                rbLeftAlignVertical.Tag = rbLeftAlignVertical.Checked = true;
                rbCenterVertical.Tag = rbCenterVertical.Checked = false;
                rbRightAlignVertical.Tag = rbRightAlignVertical.Checked = false;
                rbTopAlignHorizontal.Tag = rbTopAlignHorizontal.Checked = true;
                rbBottomAlignHorizontal.Tag = rbBottomAlignHorizontal.Checked = false;
                rbCenterAlignHorizontal.Tag = rbCenterAlignHorizontal.Checked = false;
                tbTransparency.Tag = tbTransparency.Value = 0;

                PopulateStamdata();

                // The handlers below are attached only after every default is set, so the
                // assignments above raise none of them.
                btColor.Click += BtColorClick;
                btFont.Click += BtFontClick;
                cbBold.CheckedChanged += UcCardObjectChanged;
                cbItalics.CheckedChanged += UcCardObjectChanged;
                btPlaceStamdata.Click += PlaceStamData;
                nudTextSize.TextChanged += UcCardObjectChanged;
                rbCenterVertical.CheckedChanged += StringFormatChanged;
                rbLeftAlignVertical.CheckedChanged += StringFormatChanged;
                rbRightAlignVertical.CheckedChanged += StringFormatChanged;
                rbTopAlignHorizontal.CheckedChanged += StringFormatChanged;
                rbCenterAlignHorizontal.CheckedChanged += StringFormatChanged;
                rbBottomAlignHorizontal.CheckedChanged += StringFormatChanged;
                tbText.TextChanged += UcCardObjectChanged;
                tbText.MouseDown += TbTextMouseDown;
                tbText.KeyDown += TbTextKeyDown;
                tbText.KeyUp += TbTextKeyUp;
                tbTransparency.ValueChanged += TransparencyChangedEvent;
            }
            finally {
                m_Updating = false;
            }

        }

        /// <summary>
        /// Refreshes ObjectStamdata, then rebuilds the list with one item per entry, pairing the
        /// position i with the Value of the i-th entry. The items are cleared first, so calling it
        /// again does not duplicate them. The first item is then selected, and 0 is stored in Tag.
        /// </summary>
        public void PopulateStamdata()
        {
            cbStamdata.Items.Clear();
            ObjectStamdata.PopulateStamdata();
            for (int i = 0; i < ObjectStamdata.StamDataItems.Count; i++)
                cbStamdata.Items.Add(new Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemOid(
                    i, 
                    ObjectStamdata.StamDataItems.ElementAt(i).Value
                ));
            cbStamdata.Tag = cbStamdata.SelectedIndex = 0;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs after every key, arrows included, so the caret never rests inside a field name.
        /// </summary>
        private void TbTextKeyUp(object Sender, KeyEventArgs E)
        {
            SearchForStamData(Sender, E);
        }

        /// <summary>
        /// Key down comes before the text box removes a character, so a whole field can be selected
        /// first and the same key press then removes it.
        /// </summary>
        private void TbTextKeyDown(object Sender, KeyEventArgs E)
        {
            if (E.KeyCode == Keys.Delete || E.KeyCode == Keys.Back)
                SearchForStartAndEndTag(Sender, E);
        }

        private void TbTextMouseDown(object Sender, MouseEventArgs E)
        {
            // Passing null arguments tells SearchForStamData to move the caret past the end of the
            // field.
            SearchForStamData(Sender, null);
        }

        private void TransparencyChangedEvent(object Sender, EventArgs E)
        {
            // The label text comes from the base class TransparencyChanged; the card change is
            // reported afterwards.
            lbTransperentProcent.Text = TransparencyChanged(Sender, E);
            UcCardObjectChanged(Sender, E);
        }

        private void StringFormatChanged(object Sender, EventArgs E)
        {
            // Shared by all six alignment buttons. Switching raises CheckedChanged on both the
            // button being cleared and the one being checked, so the notification at the end runs
            // twice per switch.
            RadioButton rbActive = Sender as RadioButton;
            StringFormat format = new StringFormat();
            if (rbActive == rbLeftAlignVertical)
                format.Alignment = StringAlignment.Near;
            else if (rbActive == rbCenterVertical)
                format.Alignment = StringAlignment.Center;
            else if (rbActive == rbRightAlignVertical)
                format.Alignment = StringAlignment.Far;
            
            if (rbActive == rbTopAlignHorizontal)
                format.LineAlignment = StringAlignment.Near;
            else if (rbActive == rbCenterAlignHorizontal)
                format.LineAlignment = StringAlignment.Center;
            else if (rbActive == rbBottomAlignHorizontal)
                format.LineAlignment = StringAlignment.Far;

            UcCardObjectChanged(Sender, E);
        }

        private void BtFontClick(object Sender, EventArgs E)
        {
            // Turning off script changes and simulated styles limits the dialog to font, size and
            // style.
            fontDialog.AllowScriptChange = false;
            fontDialog.AllowSimulations = false;
            try
            {
                // Seeds the dialog with the current name, size and bold/italic state.
                fontDialog.Font = new Font(tbFont.Text, (float)nudTextSize.Value, GetTextStyle());
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    tbFont.Text = fontDialog.Font.Name;
                    nudTextSize.Value = (decimal)fontDialog.Font.Size;
                    cbBold.Checked = fontDialog.Font.Bold;
                    cbItalics.Checked = fontDialog.Font.Italic;
                }
            }
            catch (Exception)
            {
                // Any exception from building the font, showing the dialog or copying its result
                // back lands here. The message says only TrueType fonts are accepted, and all four
                // font settings return to Arial, 12, regular.
                UMessageBox.Show("UniLock understøtter fonte af typen TrueType. Du har valgt en font, som ikke er en TrueType font", "Fejl", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, this, null, null);
                tbFont.Text = UCText.DEFAULT_FONT;
                nudTextSize.Value = 12;
                cbBold.Checked = cbItalics.Checked = false;
            }
            // Runs whether the dialog was accepted, cancelled or failed.
            UcCardObjectChanged(Sender, E);
        }

        private void BtColorClick(object Sender, EventArgs E)
        {
            // The button's back colour is itself the stored text colour that FillDbObject reads.
            // The change is reported even when the dialog is cancelled.
            if (DialogResult.OK == colorDialog.ShowDialog())
            {
                btColor.BackColor = colorDialog.Color;
            }
            UcCardObjectChanged(Sender, E);
        }

        private void PlaceStamData(object Sender, EventArgs E)
        {
            // The position is saved because replacing Text resets the caret. The entry is inserted
            // at the caret without removing any selected text. With the caret at 6 and a
            // 9-character entry, the caret ends at 15. Setting Text raises TextChanged, which
            // reports the change whenever the text actually differs.
            int nPosition = tbText.SelectionStart;
            tbText.Text = tbText.Text.Insert(tbText.SelectionStart, cbStamdata.Text);
            tbText.Select(nPosition + cbStamdata.Text.Length, 0);

            tbText.ScrollToCaret();
            tbText.Focus();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Regular clears both boxes. Otherwise each box is checked exactly when its bit is
        /// present.
        /// </summary>
        private void SetTextStyle(FontStyle FontStyle, Boolean IncludeTag)
        {
            if (FontStyle == FontStyle.Regular)
            {
                cbItalics.Checked = cbBold.Checked = false;
            }
            cbItalics.Checked = (FontStyle & FontStyle.Italic) == FontStyle.Italic;
            cbBold.Checked = (FontStyle & FontStyle.Bold) == FontStyle.Bold;
            // Only with IncludeTag do the Tags take the resulting check states as their new
            // baseline.
            if (IncludeTag)
            {
                cbItalics.Tag = cbItalics.Checked;
                cbBold.Tag = cbBold.Checked;
            }
        }

        /// <summary>
        /// Combines the two boxes as flags: both checked give Italic | Bold, which is 3; neither
        /// checked gives Regular, which is 0.
        /// </summary>
        private FontStyle GetTextStyle()
        {
            FontStyle fontStyle = FontStyle.Regular;

            if (cbItalics.Checked)
                fontStyle = fontStyle | FontStyle.Italic;
            if (cbBold.Checked)
                fontStyle = fontStyle | FontStyle.Bold;

            return fontStyle;
        }

        /// <summary>
        /// Alignment drives the rb…Vertical buttons and LineAlignment drives the rb…Horizontal
        /// buttons. Checking one button clears the others in its group box, so one assignment per
        /// axis is enough.
        /// </summary>
        private void SetTextAlign(StringFormat Format, Boolean IncludeTag)
        {
            if (Format.Alignment == StringAlignment.Near)
            {
                rbLeftAlignVertical.Checked = true;
            }
            else if (Format.Alignment == StringAlignment.Center)
            {
                rbCenterVertical.Checked = true;
            }
            else if (Format.Alignment == StringAlignment.Far)
            {
                rbRightAlignVertical.Checked = true;
            }

            if (Format.LineAlignment == StringAlignment.Near)
            {
                rbTopAlignHorizontal.Tag = rbTopAlignHorizontal.Checked = true;
            }
            else if (Format.LineAlignment == StringAlignment.Center)
            {
                rbCenterAlignHorizontal.Tag = rbCenterAlignHorizontal.Checked = true;
            }
            else if (Format.LineAlignment == StringAlignment.Far)
            {
                rbBottomAlignHorizontal.Tag = rbBottomAlignHorizontal.Checked = true;
            }

            if (IncludeTag)
            {
                // All six Tags are refreshed from the final check states.
                rbLeftAlignVertical.Tag = rbLeftAlignVertical.Checked;
                rbCenterVertical.Tag = rbCenterVertical.Checked;
                rbRightAlignVertical.Tag = rbRightAlignVertical.Checked;
                rbTopAlignHorizontal.Tag = rbTopAlignHorizontal.Checked;
                rbCenterAlignHorizontal.Tag = rbCenterAlignHorizontal.Checked;
                rbBottomAlignHorizontal.Tag = rbBottomAlignHorizontal.Checked;
            }
        }

        private StringFormat GetTextAlign()
        {
            // Each call returns a new StringFormat. NoWrap with character trimming stops automatic
            // wrapping and cuts text that is too wide at a character boundary. An axis with no
            // checked button keeps the StringFormat default, Near.
            StringFormat format = new StringFormat()
            {
                Trimming = StringTrimming.Character,
                FormatFlags = StringFormatFlags.NoWrap
            };

            if (rbLeftAlignVertical.Checked)
                format.Alignment = StringAlignment.Near;
            else if (rbCenterVertical.Checked)
                format.Alignment = StringAlignment.Center;
            else if (rbRightAlignVertical.Checked)
                format.Alignment = StringAlignment.Far;

            if (rbTopAlignHorizontal.Checked)
                format.LineAlignment = StringAlignment.Near;
            else if (rbCenterAlignHorizontal.Checked)
                format.LineAlignment = StringAlignment.Center;
            else if (rbBottomAlignHorizontal.Checked)
                format.LineAlignment = StringAlignment.Far;

            return format;
        }

        private void SearchForStamData(Object Sender, KeyEventArgs E)
        {
            Int32 nIndexP;
            Int32 nEnd;

            //We have to inverse seach here or we get findings that might be wrong
            int nCursorPosition = tbText.SelectionStart;
            // Finds the first end character at or after the caret; -1 means no field can enclose
            // the caret.
            Int32 nEndPoint = nEnd = tbText.Text.IndexOf(ObjectStamdata.StamdataEndChar, nCursorPosition);
            if (tbText.Text != String.Empty && nEndPoint != -1 && nCursorPosition > 0) // We have found a beginning and an end to a fieldname
            {
                // Now do a reverse search to find the stamdata field we are looking for, if we can
                do
                {
                    // Each pass checks only the single character at nEnd and then moves back one.
                    // The first hit is therefore the nearest start character at or before the end
                    // character; if none exists, the loop stops with -1.
                    nIndexP = tbText.Text.IndexOf(ObjectStamdata.StamdataStartChar, nEnd--, 1);
                } while (nIndexP < 0 && nEnd >= 0);

                // The caret counts as inside only when it lies after the start character and at or
                // before the end character. Example: start character at index 1, end character at
                // index 3, caret at 2. The search gives nEndPoint 3 and nIndexP 1; the caret is
                // inside, so Right puts it at 4 and Left puts it at 1.
                if (nIndexP < nEndPoint && nIndexP >= 0 && nCursorPosition > nIndexP) //We did find a reverse match
                {
                    if (E != null)
                    {
                        if (E.KeyData == Keys.Right)
                        {
                            tbText.SelectionStart = nEndPoint + 1;
                            
                        }
                        else if (E.KeyData == Keys.Left)
                        {
                            tbText.SelectionStart = nIndexP;
                        }
                        else
                        {
                            // Any other key moves the caret back to the field's start and marks
                            // the key press as suppressed.
                            tbText.SelectionStart = nIndexP;
                            E.SuppressKeyPress = true;
                        }
                        tbText.SelectionLength = 0;
                    }
                    else
                    {
                        // A mouse click inside a field moves the caret just past its end
                        // character.
                        tbText.SelectionStart = nEndPoint + 1;
                        tbText.SelectionLength = 0;
                    }
                }
            }
        }

        private void SearchForStartAndEndTag(Object Sender, KeyEventArgs E)
        {
            try
            {
                Int32 nBegin;
                Int32 nEnd;
                Int32 nCursorPosition;
                Int32 nCursorLength;

                // The first value indexes the character just before the caret; the second checks
                // that a character exists at the caret.
                nCursorPosition = tbText.SelectionStart - 1;
                nCursorLength = tbText.SelectionStart + 1;

                if (tbText.Text != String.Empty)
                {
                    if (nCursorPosition >= 0)
                    {
                        // True only when the character just before the caret is the end character.
                        if ((nEnd = tbText.Text.IndexOf(ObjectStamdata.StamdataEndChar, nCursorPosition, 1)) > -1)
                        {
                            Int32 nValue = nEnd;
                            do
                            {
                                // Scans backwards one character at a time. If no start character
                                // precedes the end character, the index drops below zero, IndexOf
                                // throws and the catch below handles it.
                                nBegin = tbText.Text.IndexOf(ObjectStamdata.StamdataStartChar, nValue--, 1);
                            } while (nBegin == -1 || nBegin > nEnd);

                            if (E.KeyCode == Keys.Back)
                            {
                                // Selects the field including both delimiters, so Backspace
                                // removes it whole. Example: start 1, end 3, caret 4 gives nCount
                                // 2 and Select(1, 3).
                                Int32 nCount = nEnd - nBegin;
                                if (tbText.TextLength >= nBegin + nCount)
                                {
                                    tbText.Select(nBegin, nCount + 1);
                                    tbText.SelectionStart = nBegin;
                                }
                                // Returning here keeps Backspace from reaching the forward check
                                // below; Delete after an end character does continue there.
                                return;
                            }
                        }
                    }

                    if (nCursorLength <= tbText.TextLength)
                    {
                        // True only when the character at the caret is the start character.
                        if ((nBegin = tbText.Text.IndexOf(ObjectStamdata.StamdataStartChar, tbText.SelectionStart, 1)) > -1)
                        {
                            Int32 nValue = nBegin;
                            do
                            {
                                // Scans forward for the closing character; if there is none, the
                                // index passes the end of the text and IndexOf throws.
                                nEnd = tbText.Text.IndexOf(ObjectStamdata.StamdataEndChar, nValue++, 1);
                            } while (nEnd == -1);

                            if (E.KeyCode == Keys.Delete)
                            {
                                Int32 nCount = nEnd - nBegin;
                                if (tbText.TextLength >= nBegin + nCount && nCount > 0)
                                {
                                    // Delete at a field's start character selects the whole field
                                    // so that one key press removes it.
                                    tbText.Select(nBegin, nCount + 1);
                                    tbText.SelectionStart = nBegin;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception marks this key press as suppressed.
                E.SuppressKeyPress = true;
            }
        }
        
        #endregion

        #region DataBinding

        public void FillDbObject(dbIDCardElement CardElement)
        {
            // Only a dbIDCardText is written; any other element is left untouched. Decimal values
            // are cast to Int32, and TextFormat receives a new StringFormat from GetTextAlign.
            if (CardElement is dbIDCardText)
            {
                (CardElement as dbIDCardText).Active = cbActive.Checked;
                (CardElement as dbIDCardText).ObjXPos = (Int32)nudXPos.Value;
                (CardElement as dbIDCardText).ObjYPos = (Int32)nudYPos.Value;
                (CardElement as dbIDCardText).ObjWidth = (Int32)nudWidth.Value;
                (CardElement as dbIDCardText).ObjHeight = (Int32)nudHeight.Value;
                (CardElement as dbIDCardText).TextFormat = GetTextAlign();
                (CardElement as dbIDCardText).TextColor = btColor.BackColor;
                (CardElement as dbIDCardText).TextField = tbText.Text;
                (CardElement as dbIDCardText).TextFontSize = (Int32)nudTextSize.Value;
                (CardElement as dbIDCardText).TextFont = tbFont.Text;
                (CardElement as dbIDCardText).TextStyle = GetTextStyle();
                (CardElement as dbIDCardText).Transparency = tbTransparency.Value;
            }
        }

        public override void Update(dbIDCardElement UpdateObject, Boolean IncludeTag)
        {
            // Held true for the whole load and cleared in finally even if a setter throws.
            m_Updating = true;
            try
            {
                dbIDCardText cardObject = UpdateObject as dbIDCardText;
                if (cardObject != null)
                {
                    // The base class fills its own controls first; an element that is not a
                    // dbIDCardText changes nothing.
                    base.Update(cardObject, IncludeTag);
                    
                    tbText.Text = cardObject.TextField;
                    // The size must lie within nudTextSize's range (minimum 1, default maximum
                    // 100) and Transparency within 0 to 255. Otherwise the setter throws and the
                    // remaining fields are not loaded.
                    nudTextSize.Value = cardObject.TextFontSize;
                    btColor.BackColor = cardObject.TextColor;
                    SetTextAlign(cardObject.TextFormat, IncludeTag);
                    tbFont.Text = cardObject.TextFont;
                    SetTextStyle(cardObject.TextStyle, IncludeTag);
                    tbTransparency.Value = cardObject.Transparency;

                    if (IncludeTag)
                    {
                        // With IncludeTag, the values just loaded become the Tag baselines for
                        // these controls.
                        tbText.Tag = tbText.Text;
                        nudTextSize.Tag = nudTextSize.Value;
                        btColor.Tag = btColor.BackColor;
                        tbFont.Tag = tbFont.Text;
                        tbTransparency.Tag = tbTransparency.Value;
                    }
                }
            }
            finally 
            {
                m_Updating = false;
            }
        }

        #endregion
    }
}
