/*
 * Entity for a control point row, identified by both an int OID and a Guid. It links to one
 * gateway, an optional security timetable and an optional alarm setup, and holds collections of
 * effective, group and personal access rights. The virtual navigation properties follow the Entity
 * Framework convention that allows lazy-loading proxies. Most settings are nullable, so unset
 * columns read as null.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Collections.Generic;

    public class efControlPoints
    {
        /// <summary>
        /// The collections start as empty HashSets, so code can add rights to a new entity before
        /// anything is loaded.
        /// </summary>
        public efControlPoints()
        {
            this.EffektiveAdgangsRettigheder = new HashSet<efEffektiveAdgangsRettigheder>();
            this.GroupDoorAccessRights = new HashSet<efGroupDoorAccessRights>();
            this.PersonDoorAccessRights = new HashSet<efPersonDoorAccessRights>();
        }
    
        public int OID { get; set; }
        public string Navn { get; set; }
        /// <summary>
        /// Oprettet and Aendret are non-nullable, so an entity that never had them set carries
        /// default(DateTime).
        /// </summary>
        public System.DateTime Oprettet { get; set; }
        public System.DateTime Aendret { get; set; }
        public Nullable<int> IDNummer { get; set; }
        public Nullable<int> AntalNoeglerReserveret { get; set; }
        public Nullable<bool> PollingAktiv { get; set; }
        public Nullable<int> FaellesPIN { get; set; }
        public Nullable<bool> FaellesPINAktiv { get; set; }
        public Nullable<bool> PINUnderstoettet { get; set; }
        public Nullable<int> LogOpsaetning_OID { get; set; }
        public Nullable<bool> TidsstyretSikkerhedsNiveauAktiv { get; set; }
        public Nullable<int> DefaultSikkerhedsNiveau { get; set; }
        /// <summary>
        /// Unlike the other int OIDs here, this one is a long.
        /// </summary>
        public Nullable<long> SikkerhedsniveauTidstabel_OID { get; set; }
        public Nullable<int> SpecialdagsKalender_OID { get; set; }
        public Nullable<int> DoerOplaasningsTid { get; set; }
        public Nullable<bool> DoerSpaerretHvisAlarmTilkoblet { get; set; }
        public Nullable<bool> OverfaldskodeAktiv { get; set; }
        public Nullable<bool> OverfaldsUdgangAktiv { get; set; }
        public Nullable<byte> OverfaldsUdgang { get; set; }
        public Nullable<bool> OvervaagningAktiv { get; set; }
        public Nullable<int> OvervaagningsTidstabel_OID { get; set; }
        public Nullable<int> OvervaagningsOpmaerksomhedssignalForsinkelse { get; set; }
        public Nullable<int> OvervaagningsAlarmsignalForsinkelse { get; set; }
        public Nullable<System.DateTime> LS10_Revision { get; set; }
        public Nullable<int> LS10_SoftwareNr { get; set; }
        public Nullable<int> LS10_Version { get; set; }
        public Nullable<int> LS10_PALVersion { get; set; }
        public string Note { get; set; }
        public Nullable<bool> ForcedSecurityLevelEnabled { get; set; }
        /// <summary>
        /// Guid and Gateway_OID are non-nullable, so every control point carries an identifier and
        /// a gateway reference.
        /// </summary>
        public System.Guid Guid { get; set; }
        public int Gateway_OID { get; set; }
        public virtual ICollection<efEffektiveAdgangsRettigheder> EffektiveAdgangsRettigheder { get; set; }
        public virtual efGateways Gateways { get; set; }
        public virtual ICollection<efGroupDoorAccessRights> GroupDoorAccessRights { get; set; }
        public virtual efSecurityTimetables SecurityTimetables { get; set; }
        public virtual ICollection<efPersonDoorAccessRights> PersonDoorAccessRights { get; set; }
        public virtual efControlPointAlarmSetup KPunktAlarmSetup { get; set; }
    }
}
