/*
 * Entity holding alarm and reader settings for one control point, with a navigation to its
 * efControlPoints row. Several settings pair an ...Aktiv flag with a byte value of the same stem,
 * and almost every column is nullable, so a missing value reads as null.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;

    public class efControlPointAlarmSetup
    {
        /// <summary>
        /// An int like efControlPoints.OID; KPunkter navigates to that row, and
        /// efControlPoints.KPunktAlarmSetup points back here.
        /// </summary>
        public int KPunkt_OID { get; set; }
        public Nullable<byte> UdlaeserFunktion { get; set; }
        public Nullable<bool> TilbagemeldingIndgangAktiv { get; set; }
        public Nullable<byte> TilbagemeldingIndgang { get; set; }
        public Nullable<bool> AlarmUdgangAktiv { get; set; }
        public Nullable<byte> AlarmUdgang { get; set; }
        public Nullable<bool> PreAlarmUdgangAktiv { get; set; }
        public Nullable<byte> PreAlarmUdgang { get; set; }
        public Nullable<bool> ForsinketOplaasningAktiv { get; set; }
        public Nullable<byte> ForsinketOplaasning { get; set; }
        public Nullable<bool> StjernetalTotalAktiv { get; set; }
        public Nullable<byte> StjernetalTotal { get; set; }
        public Nullable<byte> DASType { get; set; }
        public Nullable<int> DASGruppe_OID { get; set; }
        public Nullable<byte> GulLysdiode { get; set; }
        public Nullable<bool> DisarmByKeyAndPin { get; set; }
        public Nullable<bool> DisarmByMasterKeysOnly { get; set; }
        public virtual efControlPoints KPunkter { get; set; }
    }
}
