/*
 * Writes control points as a table. DrawResult sets up the page, writes one header row, then
 * writes one row per control point that loads. Column 1 always holds the name. When basic
 * parameters are requested, columns 2 to 12 add ID, key count, unlock time, security timetable and
 * level, monitoring, and PIN settings, so the header and row code must keep the same column order.
 * The print-all flag chooses between every entry of the control point dictionary and the single
 * selected OID.
 */
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.Utils;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    public class PrintOutputCreatorControlPointCsv : PrintOutputCreatorControlPointBase
    {
        /// <summary>
        /// When false, the header and every row carry only the name column.
        /// </summary>
        private readonly bool m_BasicParameters;

        public PrintOutputCreatorControlPointCsv(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbOIDDictionary controlPoints, bool printAll, long selectedControlPointOid, bool basicParameters) : base(printWriter, printCalculator, controlPoints, printAll, selectedControlPointOid)
        {
            m_BasicParameters = basicParameters;
        }

        public override void DrawResult()
        {
            m_PrintWriter.SetupPrintPage(0);
            PrintColumnHeaders();
            PrintControlPoints();
        }

        private void PrintColumnHeaders()
        {
            m_PrintWriter.AddField("Navn", PileType.Column1);

            if (m_BasicParameters)
            {
                m_PrintWriter.AddField("ID-nummer", PileType.Column2);
                m_PrintWriter.AddField("Max antal nøgler i k-punkt", PileType.Column3);
                m_PrintWriter.AddField("Tid dør er oplåst", PileType.Column4);
                m_PrintWriter.AddField("Sikkerhedsniveau tidstabel", PileType.Column5);
                m_PrintWriter.AddField("Default sikkerhedsniveau", PileType.Column6);
                m_PrintWriter.AddField("Karmkontakt monteret", PileType.Column7);
                m_PrintWriter.AddField("Tidstabel for overvågning", PileType.Column8);
                m_PrintWriter.AddField("Tid før opmærksomhedssignal", PileType.Column9);
                m_PrintWriter.AddField("Tid før alarmsignal", PileType.Column10);
                m_PrintWriter.AddField("PIN-koder kan anvendes", PileType.Column11);
                m_PrintWriter.AddField("Fælles PIN-kode", PileType.Column12);
            }

            m_PrintWriter.NewLine();
        }

        private void PrintControlPoints()
        {
            if (m_PrintAll)
            {
                // Uses the index that Init sets to 0, so Init must come before DrawResult.
                // ElementAt walks the dictionary from its start on each pass. A point that fails
                // to load is skipped without a row, but the index still advances, so the loop goes
                // on with the rest.
                while (m_ControlPointIndex < m_ControlPoints.Elements.Count)
                {
                    if (LoadControlPoint(m_ControlPoints.Elements.ElementAt(m_ControlPointIndex).Key))
                        PrintControlPoint();

                    m_ControlPointIndex++;
                }
            }
            else
            {
                // Prints only the selected OID; if it fails to load, the output has just the
                // header row.
                if (LoadControlPoint(m_SelectedControlPointOid))
                    PrintControlPoint();
            }
        }

        private void PrintControlPoint()
        {
            m_PrintWriter.AddField(m_ControlPoint.ObjectName, PileType.Column1);

            if (m_BasicParameters)
            {
                // Uppercase hex with no padding, e.g. 255 becomes "FF".
                m_PrintWriter.AddField(m_ControlPoint.IDNummer.ToString("X"), PileType.Column2);
                m_PrintWriter.AddField(m_ControlPoint.AntalNoeglerReserveret.ToString(), PileType.Column3);
                m_PrintWriter.AddField(m_ControlPoint.DoerOplaasningsTid.ToString(), PileType.Column4);
                // A null security timetable OID becomes 0, which GetSecurityTimetableName maps to
                // its fixed default label.
                m_PrintWriter.AddField(GetSecurityTimetableName(m_ControlPoint.SikkerhedsNiveauTidstabel_OID ?? default), PileType.Column5);
                // The level as two hex digits with a dot after the first, e.g. 0x12 becomes "1.2"
                // and 0x01 becomes "0.1".
                m_PrintWriter.AddField(m_ControlPoint.DefaultSikkerhedsNiveau.ToString("X2").Insert(1, "."), PileType.Column6);
                m_PrintWriter.AddField(m_ControlPoint.OvervaagningAktiv.ToString(), PileType.Column7);
                // OIDs 0, 1 and 4 print the always text here, and unknown OIDs print the not-found
                // text.
                m_PrintWriter.AddField(GetTimetableName(m_ControlPoint.OvervaagningsTidstabel_OID), PileType.Column8);
                m_PrintWriter.AddField(m_ControlPoint.OvervaagningsOpmaerksomhedssignalForsinkelse.ToString(), PileType.Column9);
                m_PrintWriter.AddField(m_ControlPoint.OvervaagningsAlarmsignalForsinkelse.ToString(), PileType.Column10);
                m_PrintWriter.AddField(m_ControlPoint.PINUnderstoettet.ToString(), PileType.Column11);
                m_PrintWriter.AddField(m_ControlPoint.FaellesPIN.ToString(), PileType.Column12);
            }

            // Ends the row so the next point starts on a new line.
            m_PrintWriter.NewLine();
        }
    }
}
