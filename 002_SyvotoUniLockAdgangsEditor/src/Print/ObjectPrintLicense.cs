using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.Print {

    /// <summary>
    /// This class is to prepear and print the license to hardcopy(print)
    /// </summary>
    public class ObjectPrintLicense : IDisposable {
        private int m_NumberOfLicenseUnits;
        /// <summary>
        /// m_LinePos is the position of the current line to be drawn
        /// it is modified by calling the procedure NewLine
        /// </summary>
        private float m_LinePos;
        /// <summary>
        /// Left margin quantified
        /// </summary>
        private readonly float m_LeftMargin;
        /// <summary>
        /// Right margin quantified
        /// </summary>
        private readonly float m_RightMargin;
        /// <summary>
        /// Top margin quantified
        /// </summary>
        private readonly float m_TopMargin;
        /// <summary>
        /// Botton margin quantified
        /// </summary>
        private readonly float m_BottonMargin;
        /// <summary>
        /// The page width = rightMargin minus leftmargin
        /// </summary>
        private readonly float m_PageWith;
        /// <summary>
        /// This x- position is used to draw all informations in the first colum
        /// </summary>
        private readonly float m_XPosFirstColum;
        /// <summary>
        /// This x-position is used to draw all informations in the second colum
        /// </summary>
        private float m_XPosSecondColum;
        /// <summary>
        /// This dinamic position is asigned and used to draw the number of license in the document
        /// </summary>
        private float m_TotalNumberOfLicenseXPos;
        /// <summary>
        /// Dinamic x-position for printing license pr. year for update agreement
        /// </summary>
        private float m_LicensePrYearUpdateXPos;
        /// <summary>
        /// A reference to the total license information
        /// </summary>
        private readonly dbLicense m_LicenseInfo;
        /// <summary>
        /// A reference to the license inforamtion, that need to be printed
        /// </summary>
        private readonly CfgInformation m_CfgInfoToPrint;
        /// <summary>
        /// A reference to the print page event containning the pagebounderies ect.
        /// </summary>
        private readonly PrintPageEventArgs m_PrintPageEvent;
        /// <summary>
        /// The one and only brush to be used
        /// </summary>
        private readonly SolidBrush m_Brush;
        /// <summary>
        /// The one and only pen to be used (one is sufficient)
        /// </summary>
        private readonly Pen m_Pen;
        /// <summary>
        /// A list containning all of the existing programrights for this license
        /// </summary>
        private readonly List<ProgramRight> m_PossibleRights;
        /// <summary>
        /// A list containning all purchased program rights for this license
        /// </summary>
        private readonly List<ProgramRight> m_Rights;
        /// <summary>
        /// Create a text formater to be used by print functions
        /// </summary>
        private readonly StringFormat m_StringHeader1FormatCenter;

        /// <summary>
        /// Create a text formater to be used by print functions
        /// </summary>
        private readonly StringFormat m_StringHeader2FormatCenter;
        /// <summary>
        /// Font information 
        /// </summary>
        private readonly Font m_FontHeader = new Font("Arial", 35, FontStyle.Bold | FontStyle.Underline);
        /// <summary>
        /// Font information used to show bold texts
        /// </summary>
        private readonly Font m_FontBold = new Font("Arial", 11, FontStyle.Bold);
        /// <summary>
        /// Font information used for normal texts
        /// </summary>
        private readonly Font m_FontNormal = new Font("Arial", 11, FontStyle.Regular);
        /// <summary>
        /// Font information used for normal texts
        /// </summary>
        private readonly Font m_FontSmall = new Font("Arial", 8, FontStyle.Regular);

        /// <summary>
        /// Create text fromatter and other variabels, that should be initiate only one time.
        /// The code will be more readable, if these are initiated in the constructor 
        /// </summary>
        private readonly StringFormat m_StringFormatFar;
        /// <summary>
        /// Create a new ObjectPrintLicense
        /// </summary>
        /// <param name="licenseInfo">The license informatoin containning who have ordered for license</param>
        /// <param name="cfgInfo">A reference to the license information in the database</param>
        /// <param name="rights">The list containning alla purchased program rights</param>
        /// <param name="possibleRights">A list containning all existing programrights</param>
        /// <param name="printPageEvent">A PrintPageEvent containning all setting for print (Size ormat etc)</param>
        public ObjectPrintLicense(dbLicense licenseInfo, CfgInformation cfgInfo, List<ProgramRight> rights, List<ProgramRight> possibleRights, PrintPageEventArgs printPageEvent) {
            m_LicenseInfo = licenseInfo;
            m_CfgInfoToPrint = cfgInfo;
            m_Rights = rights;
            m_PossibleRights = possibleRights;
            m_PrintPageEvent = printPageEvent;
            // InsertSpaces measures with m_PrintPageEvent.Graphics and m_FontBold, so
            // m_PrintPageEvent must be assigned before this line. The font is ready because field
            // initializers run before the constructor body.
            m_LeftMargin = InsertSpaces(5);
            // The right margin extends five bold "x" widths past the printer margin bounds.
            // m_PageWith and all centering derive from it.
            m_RightMargin = m_PrintPageEvent.MarginBounds.Right + InsertSpaces(5); // The RightMargin is displaced very much
            m_TopMargin = m_PrintPageEvent.MarginBounds.Top - InsertSpaces(5);
            m_BottonMargin = m_PrintPageEvent.MarginBounds.Bottom;
            m_PageWith = m_RightMargin - m_LeftMargin;
            m_XPosFirstColum = m_LeftMargin;
            m_Brush = new SolidBrush(Color.Black);
            m_Pen = new Pen(m_Brush);
            m_StringHeader1FormatCenter = new StringFormat {Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center};

            m_StringHeader2FormatCenter = new StringFormat {Alignment = StringAlignment.Center};
            m_StringFormatFar = new StringFormat { Alignment = StringAlignment.Far }; // Right aligned

            // Printing starts at the top margin bound. m_TopMargin itself is used only for the
            // header text.
            m_LinePos = m_PrintPageEvent.MarginBounds.Top;
        }

        /// <summary>
        /// Print the license to hardcopy
        /// </summary> 
        public void PrintLicense() {
            // The order matters. Each section advances the shared m_LinePos, and
            // ShowLicenseInformation records line positions that ShowRightsInformation later
            // writes values onto.
            ShowHeaderInformation();
            ShowLicenseNameAndNumber();
            ShowCustomerInformation();
            ShowVendorInformation();
            ShowSoftwareInformation();
            ShowLicenseInformation();
            ShowRightsInformation();
            DrawPrintedText();
        }
        #region IDisposable


        /// <summary>
        /// The fonts, brush and pen are created per instance, so the caller must dispose each
        /// ObjectPrintLicense after printing.
        /// </summary>
        public void Dispose() {
            m_FontHeader?.Dispose();
            m_FontBold?.Dispose();
            m_FontNormal?.Dispose();
            m_FontSmall?.Dispose();
            m_Brush?.Dispose();
            m_Pen?.Dispose();
        }

        #endregion
        /// <summary>
        /// Print header informations
        /// </summary>
        private void ShowHeaderInformation() {
            SizeF headerWidth = m_PrintPageEvent.Graphics.MeasureString("Licensbevis", m_FontHeader);
            float headerStart = m_LeftMargin + m_PageWith / 2 - 0 * headerWidth.Width;
            m_PrintPageEvent.Graphics.DrawString("Licensbevis", m_FontHeader, m_Brush, headerStart, m_TopMargin, m_StringHeader2FormatCenter);
            NewLine(m_FontHeader);
        }
        /// <summary>
        /// Print information containing license name and number
        /// </summary>
        private void ShowLicenseNameAndNumber() {
            const string spacesWithString = "Postnummer og by:";
            SizeF colWidth = m_PrintPageEvent.Graphics.MeasureString(spacesWithString, m_FontBold);
            // The second column starts after the width of the longest customer label, so the
            // values line up beside every label in these sections.
            m_XPosSecondColum = m_LeftMargin + colWidth.Width;
            // Sample licenses print blank or zero placeholders instead of the real name, number
            // and key.
            if ((m_CfgInfoToPrint.Status & LicenseFlags.Demo) == 0) {
                m_PrintPageEvent.Graphics.DrawString("Licensnavn: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.CustomerStrings.GetString(CustomerStringType.Name), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
                m_PrintPageEvent.Graphics.DrawString("Licensnummer: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                // The license number is printed as hex bytes joined by dots.
                m_PrintPageEvent.Graphics.DrawString(ConvertUtil.ConvertToHexString(m_LicenseInfo.LicenseNumber, 2, ".", false), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
                m_PrintPageEvent.Graphics.DrawString("Licensnøgle: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                // The key is printed as dotted hex with the checksum appended in lowercase hex
                // after a final dot.
                m_PrintPageEvent.Graphics.DrawString(string.Format("{0}.{1:x}", ConvertUtil.ConvertToHexString(m_LicenseInfo.LicenseKey, 2, ".", false), m_LicenseInfo.LicenseChecksum), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
            }
            else {
                m_PrintPageEvent.Graphics.DrawString("Licensnavn: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Licensnummer: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString("00.00.00.00", m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Licensnøgle: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString("00.00.00.00.00", m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
            }
        }
        /// <summary>
        /// Print information containing customer information
        /// </summary>
        private void ShowCustomerInformation() {
            NewLine(m_FontBold);
            DrawLineWithCenterText("Kunde");
            NewLine(m_FontBold);

            if ((m_CfgInfoToPrint.Status & LicenseFlags.Demo) == 0) {
                m_PrintPageEvent.Graphics.DrawString("Installationssted: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.CustomerStrings.GetString(CustomerStringType.OrderPlace), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Adresse: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.CustomerStrings.GetString(CustomerStringType.Address), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Postnummer og by: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.CustomerStrings.GetString(CustomerStringType.City), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Telefonnummer: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.CustomerStrings.GetString(CustomerStringType.Phone), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
            }
            else {
                m_PrintPageEvent.Graphics.DrawString("Installationssted: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Adresse: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Postnummer og by: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Telefonnummer: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
            }
        }
        /// <summary>
        /// Print information containing vendor information
        /// </summary>
        private void ShowVendorInformation() {
            NewLine(m_FontBold);
            DrawLineWithCenterText("Leverandør");
            NewLine(m_FontBold);

            if ((m_CfgInfoToPrint.Status & LicenseFlags.Demo) == 0) {
                m_PrintPageEvent.Graphics.DrawString("Navn: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.VendorStrings.GetString(VendorStringType.Name), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Adresse: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.VendorStrings.GetString(VendorStringType.Address), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Postnummer og by: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.VendorStrings.GetString(VendorStringType.City), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Telefonnummer: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(m_CfgInfoToPrint.VendorStrings.GetString(VendorStringType.Phone), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
            }
            else {
                m_PrintPageEvent.Graphics.DrawString("Navn: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Adresse: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Postnummer og by: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Telefonnummer: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(string.Empty, m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);
            }
        }
        /// <summary>
        /// Print information containing software information
        /// </summary>
        private void ShowSoftwareInformation() {
            NewLine(m_FontBold);
            DrawLineWithCenterText("Software");
            NewLine(m_FontBold);
            m_PrintPageEvent.Graphics.DrawString("Software navn: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
            m_PrintPageEvent.Graphics.DrawString("UniLock", m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
            NewLine(m_FontBold);

            m_PrintPageEvent.Graphics.DrawString("Software nummer: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
            m_PrintPageEvent.Graphics.DrawString("125", m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
            NewLine(m_FontBold);

            m_PrintPageEvent.Graphics.DrawString("Version: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
            m_PrintPageEvent.Graphics.DrawString("2.0", m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
            NewLine(m_FontBold);
        }
        /// <summary>
        /// Print information containing license information
        /// </summary>
        private void ShowLicenseInformation() {
            const string space = "Enheder pr. år for opdateringsaftale:";
            SizeF colWidth = m_PrintPageEvent.Graphics.MeasureString(space, m_FontBold);
            // This widens the second column to fit the longest label in this section. The new
            // value stays in force for the rest of the page, including the totals drawn in
            // ShowRightsInformation.
            m_XPosSecondColum = m_LeftMargin + colWidth.Width;
            NewLine(m_FontBold);
            DrawLineWithCenterText("Licens");
            NewLine(m_FontBold);

            if ((m_CfgInfoToPrint.Status & LicenseFlags.Demo) == 0) {
                m_PrintPageEvent.Graphics.DrawString("Licens oprettet: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(FormatUtils.FormatTime_YMD(m_CfgInfoToPrint.LicenseCreationDate), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Opdateringsaftale udløber: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(FormatUtils.FormatTime_YMD(m_CfgInfoToPrint.LastUpgradeDate), m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Licensenheder i denne installation: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                // This stores the current vertical line position, not an x-position.
                // ShowRightsInformation later writes the unit total on this line once the rights
                // have been summed.
                m_TotalNumberOfLicenseXPos = m_LinePos;
                NewLine(m_FontBold);

                // This records the line for the yearly units, which ShowRightsInformation fills in
                // after the total is known.
                m_LicensePrYearUpdateXPos = m_LinePos;
                m_PrintPageEvent.Graphics.DrawString("Enheder pr. år for opdateringsaftale: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                NewLine(m_FontBold);

            }
            else {
                m_PrintPageEvent.Graphics.DrawString("Licens oprettet: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString("--", m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Opdateringsaftale udløber: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString("--", m_FontBold, m_Brush, m_XPosSecondColum, m_LinePos);
                NewLine(m_FontBold);

                m_PrintPageEvent.Graphics.DrawString("Licensenheder i denne installation: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                m_TotalNumberOfLicenseXPos = m_LinePos;
                NewLine(m_FontBold);

                m_LicensePrYearUpdateXPos = m_LinePos;
                m_PrintPageEvent.Graphics.DrawString("Enheder pr. år for opdateringsaftale: ", m_FontBold, m_Brush, m_XPosFirstColum, m_LinePos);
                NewLine(m_FontBold);
            }
        }
        /// <summary>
        /// Draw the information about all the activated programrights and the possible rights 
        /// </summary>
        private void ShowRightsInformation() {
            const string valueString = "Værdi";
            const string itemString = "Varenummer";
            const string description = "Beskrivelse";
            const string unitString = "Licensenheder";
            const string totalStirng = "Total";
            NewLine(m_FontBold);
            DrawLineWithCenterText("Rettigheder");
            NewLine(m_FontBold);

            SizeF valueWidth = m_PrintPageEvent.Graphics.MeasureString(valueString, m_FontBold);
            float valueXpos = m_LeftMargin;
            // Values and checkboxes are centered on the middle of the "Værdi" header.
            float valueXposCentered = valueXpos + 0.5f * valueWidth.Width;
            m_PrintPageEvent.Graphics.DrawString(valueString, m_FontBold, m_Brush, valueXpos, m_LinePos);

            SizeF itemStringWidth = m_PrintPageEvent.Graphics.MeasureString(itemString, m_FontBold);
            float itemStringXpos = valueXpos + valueWidth.Width + InsertSpaces(4);
            m_PrintPageEvent.Graphics.DrawString(itemString, m_FontBold, m_Brush, itemStringXpos, m_LinePos);

            SizeF descriptionStringWidth = m_PrintPageEvent.Graphics.MeasureString(description, m_FontBold);
            float descriptionStringXpos = itemStringXpos + itemStringWidth.Width + InsertSpaces(4);
            m_PrintPageEvent.Graphics.DrawString(description, m_FontBold, m_Brush, descriptionStringXpos, m_LinePos);

            SizeF unitsStringWidth = m_PrintPageEvent.Graphics.MeasureString(unitString, m_FontBold);
            // The description column gets twenty bold "x" widths, since right names are longer
            // than their header.
            var unitStringXpos = descriptionStringXpos + descriptionStringWidth.Width + (InsertSpaces(20));
            var unitStringXposCentered = unitStringXpos + 0.5f * unitsStringWidth.Width;
            m_PrintPageEvent.Graphics.DrawString(unitString, m_FontBold, m_Brush, unitStringXpos, m_LinePos);

            SizeF totalstringWidth = m_PrintPageEvent.Graphics.MeasureString(totalStirng, m_FontBold);
            float totalStringXpos = unitStringXpos + unitsStringWidth.Width + InsertSpaces(4);
            // Totals are right-aligned at three bold "x" widths past the start of the "Total"
            // header, so numbers of different length end at the same x.
            float totalStringXposEnd = totalStringXpos + InsertSpaces(3);
            m_PrintPageEvent.Graphics.DrawString(totalStirng, m_FontBold, m_Brush, totalStringXpos, m_LinePos);
            int totalNumberOfunits = 0;

            // Remote access is counted with at most 30 units of value
            foreach (ProgramRight possibleRight in m_PossibleRights) {
                NewLine(m_FontBold);

                // A right without a number shows an empty checkbox by default. If it was
                // purchased, a checked box is drawn over it below.
                if (!possibleRight.CanHaveNumber)
                    DrawCheckBox(false, valueXposCentered, m_LinePos);

                m_PrintPageEvent.Graphics.DrawString(possibleRight.RightName, m_FontNormal, m_Brush, descriptionStringXpos, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(possibleRight.ModuleUnits.ToString(), m_FontNormal, m_Brush, unitStringXposCentered, m_LinePos);
                m_PrintPageEvent.Graphics.DrawString(possibleRight.OrderNumber.ToString(), m_FontNormal, m_Brush, itemStringXpos, m_LinePos);

                // If m_Rights holds the same RightID more than once, each match draws on the same
                // row and adds to the total again.
                foreach (ProgramRight right in m_Rights) {
                    int unit;
                    if (possibleRight.RightID == right.RightID) {
                        if (possibleRight.CanHaveNumber) {
                            m_PrintPageEvent.Graphics.DrawString(right.RightValue.ToString(), m_FontNormal, m_Brush, valueXposCentered, m_LinePos, m_StringHeader2FormatCenter);

                            // Remote access is capped at 30 counted values. With RightValue 45 and
                            // ModuleUnits 2 the row counts 30 * 2 = 60 units; with RightValue 10
                            // it counts 10 * 2 = 20.
                            if (right.RightID == LicenseRight.RemoteAccess && right.RightValue > 30) { // If greater than 30
                                unit = 30 * right.ModuleUnits;
                                totalNumberOfunits = totalNumberOfunits + unit;
                            }
                            else {
                                unit = right.RightValue * right.ModuleUnits;
                                totalNumberOfunits = totalNumberOfunits + unit;
                            }

                            // For sample licenses, the row shows "0", but the unit is still added
                            // to totalNumberOfunits.
                            m_PrintPageEvent.Graphics.DrawString((m_CfgInfoToPrint.Status & LicenseFlags.Demo) == 0 ? unit.ToString() : "0", m_FontNormal, m_Brush, totalStringXposEnd, m_LinePos, m_StringFormatFar);
                        }
                        else {
                            // A right without a number counts its ModuleUnits once, regardless of
                            // RightValue.
                            DrawCheckBox(true, valueXposCentered, m_LinePos);
                            m_PrintPageEvent.Graphics.DrawString(right.ModuleUnits.ToString(), m_FontNormal, m_Brush, totalStringXposEnd, m_LinePos, m_StringFormatFar);
                            totalNumberOfunits = totalNumberOfunits + right.ModuleUnits;
                        }
                    }
                }
            }
            // The sum is kept in a field so the total lines and the license section can reuse it.
            m_NumberOfLicenseUnits = totalNumberOfunits;
            // Three blank lines leave room between the last right row and the sum line, which is
            // drawn just above the total at 99% of the line position.
            NewLine(m_FontBold);
            NewLine(m_FontBold);
            NewLine(m_FontBold);

            m_PrintPageEvent.Graphics.DrawLine(m_Pen, totalStringXpos * 0.95f, m_LinePos * 0.99f, totalStringXpos + totalstringWidth.Width, m_LinePos * 0.99f);
            m_PrintPageEvent.Graphics.DrawString("I alt", m_FontNormal, m_Brush, unitStringXpos + unitsStringWidth.Width * 1.1f, m_LinePos);
            m_PrintPageEvent.Graphics.DrawString(m_NumberOfLicenseUnits.ToString(), m_FontNormal, m_Brush, totalStringXposEnd, m_LinePos, m_StringFormatFar);
            NewLine(m_FontBold);
            m_PrintPageEvent.Graphics.DrawLine(m_Pen, totalStringXpos * 0.95f, m_LinePos, totalStringXpos + totalstringWidth.Width, m_LinePos);

            // This fills in the value left blank by ShowLicenseInformation, at the line position
            // it recorded. It uses m_XPosSecondColum as last set there, so ShowLicenseInformation
            // must run before this method.
            m_PrintPageEvent.Graphics.DrawString(m_NumberOfLicenseUnits.ToString(), m_FontBold, m_Brush, m_XPosSecondColum, m_TotalNumberOfLicenseXPos);
            // One tenth of the total is printed as units per year, kept as a float so fractions
            // show. For example, 95 units prints 9.5.
            var licensePrYear = m_NumberOfLicenseUnits / 10f; // 10% of total i pr. year
            m_PrintPageEvent.Graphics.DrawString(licensePrYear.ToString(), m_FontBold, m_Brush, m_XPosSecondColum, m_LicensePrYearUpdateXPos);
        }
        /// <summary>
        /// Draw the date the information was printed
        /// </summary>
        private void DrawPrintedText() {
            // The print date goes 5% below the bottom margin bound, so it sits outside the area
            // used by the body.
            m_PrintPageEvent.Graphics.DrawString("Udskrevet: ", m_FontSmall, m_Brush, m_LeftMargin, m_BottonMargin * 1.05f);
            SizeF stringWidth = m_PrintPageEvent.Graphics.MeasureString("Udskrevet: ", m_FontSmall);
            string dateToPrint = FormatUtils.FormatTime_YMD(DateTime.Now);
            float dateXpos = m_LeftMargin + stringWidth.Width;
            m_PrintPageEvent.Graphics.DrawString(dateToPrint, m_FontSmall, m_Brush, dateXpos, m_BottonMargin * 1.05f);
        }
        /// <summary>
        /// Draw a small checkbox. Default is unchecked
        /// </summary>
        /// <param name="boxChecked">true will mark the checkbox with a check mark</param>
        /// <param name="xPos">The xPosition</param>
        /// <param name="yPos">The yPosition</param>
        private void DrawCheckBox(bool boxChecked, float xPos, float yPos) {
            // Both coordinates are scaled rather than offset. The box therefore moves left by 9.5%
            // of xPos and down slightly in proportion to yPos, placing it around the centered
            // value.
            float pos1 = xPos * 0.905f;
            float pos2 = yPos * 1.00263f;
            // The box side equals the width of one bold "x", so it scales with the font and
            // printer resolution.
            float sizeOfBox = InsertSpaces(1);
            float sizeOfBox1 = sizeOfBox;
            // Only the check mark uses the thicker local pen. The frame uses the shared m_Pen.
            using (Pen pen = new Pen(m_Brush) { Width = 1.5f }) {
                m_PrintPageEvent.Graphics.DrawRectangle(m_Pen, pos1, pos2, sizeOfBox, sizeOfBox1);
                if (boxChecked) {
                    m_PrintPageEvent.Graphics.DrawLine(pen, pos1 + sizeOfBox * 0.2f, pos2 + sizeOfBox1 * 0.5f, pos1 + sizeOfBox * 0.5f, pos2 + sizeOfBox1 * 0.8f);
                    m_PrintPageEvent.Graphics.DrawLine(pen, pos1 + sizeOfBox * 0.5f, pos2 + sizeOfBox1 * 0.8f, pos1 + sizeOfBox * 0.8f, pos2 + sizeOfBox1 * 0.2f);
                }
            }
        }
        /// <summary>
        /// Insert a number of spaces(x) to the wanted length
        /// </summary>
        /// <param name="spacesWanted">Number of space wanted</param>
        /// <returns>The length that the spaces will use on paper</returns>
        private float InsertSpaces(int spacesWanted) {
            // The width is measured on a string of "x" characters in the bold font, not on real
            // spaces. For example, InsertSpaces(4) returns the printed width of "xxxx". Zero
            // returns the width of an empty string.
            string temp = string.Empty;
            for (int i = 0; i < spacesWanted; i++) {
                temp += "x";
            }
            SizeF stringWidth = m_PrintPageEvent.Graphics.MeasureString(temp, m_FontBold);
            return stringWidth.Width;
        }
        /// <summary>
        /// Update the line position.
        /// </summary>
        /// <param name="font"></param>
        private void NewLine(Font font) {
            // Each line advances by 110% of the font height on this Graphics. A 17-unit high font
            // moves the line by 18.7.
            m_LinePos += font.GetHeight(m_PrintPageEvent.Graphics) * 1.1f;
        }
        /// <summary>
        /// Draw a line with a header to the line
        /// First draw line to the left of the text, then draw the text then draw the right line
        /// </summary>
        /// <param name="text"></param>
        private void DrawLineWithCenterText(string text) {
            using (Pen pen = new Pen(m_Brush) { Width = 3 }) {
                SizeF stringWidth = m_PrintPageEvent.Graphics.MeasureString(text, m_FontBold);

                // Draw text cemtered
                float textCentered = m_LeftMargin + (m_PageWith / 2);
                // The header StringFormat centers vertically as well, so the text sits across
                // m_LinePos and the lines on either side pass through its middle.
                m_PrintPageEvent.Graphics.DrawString(text, m_FontBold, m_Brush, textCentered, m_LinePos, m_StringHeader1FormatCenter);

                // Draw left line
                float endOfTextLeft = textCentered - (stringWidth.Width / 2);
                m_PrintPageEvent.Graphics.DrawLine(pen, m_LeftMargin, m_LinePos, endOfTextLeft, m_LinePos);

                // Draw right line
                float startOfTextRight = textCentered + (stringWidth.Width / 2);
                m_PrintPageEvent.Graphics.DrawLine(pen, startOfTextRight, m_LinePos, m_RightMargin, m_LinePos);
            }
        }
    }
}
