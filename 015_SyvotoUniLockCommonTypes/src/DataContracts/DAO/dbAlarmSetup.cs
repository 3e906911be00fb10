/*
 * Data contract describing an alarm setup as a flat set of public fields: OIDs of related objects,
 * on/off flags, ushort durations and byte-sized settings. The parameterless constructor gives
 * every field a starting value and stamps the object type. The copy constructor builds a second
 * instance from an existing one, field by field. Unlike the backup contracts beside it, these are
 * plain fields rather than properties, so assigning them writes nothing into m_ColumnNameObjects.
 */
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Namespaces.DataContracts)]
    public class dbAlarmSetup : dbBaseTypeDOM
    {
        [DataMember]
        public long ArbejdsTidstabel_OID;

        [DataMember]
        public bool FrakobleVedArbejdstidStart;

        [DataMember]
        public ushort Koebetid;

        [DataMember]
        public long BagstopperTidstabel_OID;

        [DataMember]
        public bool TilbagemeldingAktiv;

        [DataMember]
        public bool PrealarmManuelTilkobling;

        [DataMember]
        public ushort PreAlarmTid;

        [DataMember]
        public ushort PrealarmOntid;

        [DataMember]
        public ushort PrealarmOfftid;

        [DataMember]
        public bool TidsforskudtTilkoblingTilladt;

        [DataMember]
        public byte StjernetalManuelTilkobling;

        [DataMember]
        public ushort ForsinketTilkobling;

        [DataMember]
        public long OmraadeVisning_OID;

        [DataMember]
        public byte GulLysdiodeStatus;

        [DataMember]
        public long KPunkt_OID;

        [DataMember]
        public byte UdlaeserFunktion;

        [DataMember]
        public bool TilbagemeldingIndgangAktiv;

        [DataMember]
        public byte TilbagemeldingIndgang;

        [DataMember]
        public bool AlarmUdgangAktiv;

        [DataMember]
        public byte AlarmUdgang;

        [DataMember]
        public bool PreAlarmUdgangAktiv;

        [DataMember]
        public byte PreAlarmUdgang;

        [DataMember]
        public bool ForsinketOplaasningAktiv;

        [DataMember]
        public bool StjernetalTotalTilkoblingAktiv;

        [DataMember]
        public byte StjernetalTotalTilkobling;

        [DataMember]
        public long DASGruppe_OID;

        [DataMember]
        public byte ForsinketOplaasningstid;

        [DataMember]
        public DASType DASType;

        [DataMember]
        public bool DisarmByKeyAndPin;

        [DataMember]
        public bool DisarmByMasterKeysOnly;
       
        /// <summary>
        /// Nullable, unlike the other OID fields. The parameterless constructor never assigns it,
        /// so a new instance starts with null, while the copy constructor carries over whatever the
        /// source holds.
        /// </summary>
        [DataMember]
        public long? Area_OID;

        public dbAlarmSetup()
        {
            // ObjectType and TypeName are assigned only in this constructor, and OID starts at 0.
            ObjectType = UniLockObjectType.AlarmSetup;
            TypeName = "Alarmopsætning";
            OID = 0;
            ArbejdsTidstabel_OID = 0;
            FrakobleVedArbejdstidStart = false;
            Koebetid = 0;
            BagstopperTidstabel_OID = 0;
            TilbagemeldingAktiv = false;
            PrealarmManuelTilkobling = false;
            PreAlarmTid = 0;
            PrealarmOntid = 0;
            PrealarmOfftid = 0;
            TidsforskudtTilkoblingTilladt = false;
            StjernetalManuelTilkobling = 0;
            ForsinketTilkobling = 0;
            OmraadeVisning_OID = 0;
            GulLysdiodeStatus = 0;
            KPunkt_OID = 0;
            UdlaeserFunktion = 0;
            TilbagemeldingIndgangAktiv = false;
            // These three byte fields are the only ones given nonzero starting values (5, 8 and
            // 7); every other field assigned here starts at zero, false or DASType.None.
            TilbagemeldingIndgang = 5;
            AlarmUdgangAktiv = false;
            AlarmUdgang = 8;
            PreAlarmUdgangAktiv = false;
            PreAlarmUdgang = 7;
            ForsinketOplaasningAktiv = false;
            StjernetalTotalTilkoblingAktiv = false;
            StjernetalTotalTilkobling = 0;
            DASGruppe_OID = 0;
            ForsinketOplaasningstid = 0;
            DASType = DASType.None;
            DisarmByKeyAndPin = false;
            DisarmByMasterKeysOnly = false;
        }

        /// <summary>
        /// Copies ObjectType, OID and every DataMember field from source, Area_OID included, but
        /// leaves TypeName unassigned. A null source throws NullReferenceException on the first
        /// read.
        /// </summary>
        public dbAlarmSetup(dbAlarmSetup source)
        {
            // ObjectType is taken from the source rather than reset to AlarmSetup, so a copy keeps
            // whatever type the source carried.
            ObjectType = source.ObjectType;
            OID = source.OID;
            ArbejdsTidstabel_OID = source.ArbejdsTidstabel_OID;
            FrakobleVedArbejdstidStart = source.FrakobleVedArbejdstidStart;
            Koebetid = source.Koebetid;
            BagstopperTidstabel_OID = source.BagstopperTidstabel_OID;
            TilbagemeldingAktiv = source.TilbagemeldingAktiv;
            PrealarmManuelTilkobling = source.PrealarmManuelTilkobling;
            PreAlarmTid = source.PreAlarmTid;
            PrealarmOntid = source.PrealarmOntid;
            PrealarmOfftid = source.PrealarmOfftid;
            TidsforskudtTilkoblingTilladt = source.TidsforskudtTilkoblingTilladt;
            StjernetalManuelTilkobling = source.StjernetalManuelTilkobling;
            ForsinketTilkobling = source.ForsinketTilkobling;
            OmraadeVisning_OID = source.OmraadeVisning_OID;
            GulLysdiodeStatus = source.GulLysdiodeStatus;
            // Area_OID sits in the middle of the list; the order does not matter, because each
            // line is an independent field assignment.
            Area_OID = source.Area_OID;
            KPunkt_OID = source.KPunkt_OID;
            UdlaeserFunktion = source.UdlaeserFunktion;
            TilbagemeldingIndgangAktiv = source.TilbagemeldingIndgangAktiv;
            TilbagemeldingIndgang = source.TilbagemeldingIndgang;
            AlarmUdgangAktiv = source.AlarmUdgangAktiv;
            AlarmUdgang = source.AlarmUdgang;
            PreAlarmUdgangAktiv = source.PreAlarmUdgangAktiv;
            PreAlarmUdgang = source.PreAlarmUdgang;
            ForsinketOplaasningAktiv = source.ForsinketOplaasningAktiv;
            StjernetalTotalTilkoblingAktiv = source.StjernetalTotalTilkoblingAktiv;
            StjernetalTotalTilkobling = source.StjernetalTotalTilkobling;
            DASGruppe_OID = source.DASGruppe_OID;
            ForsinketOplaasningstid = source.ForsinketOplaasningstid;
            DASType = source.DASType;
            DisarmByKeyAndPin = source.DisarmByKeyAndPin;
            DisarmByMasterKeysOnly = source.DisarmByMasterKeysOnly;
        }
    }
}
