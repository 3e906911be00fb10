/*
 * Entity Framework 6 entity for one efPersoner row under an int OID and a Guid. It holds Navn,
 * timestamps, PIN settings, GyldighedsStyring, Kortdesign_OID, a note and creator fields. Five
 * collections hang off it: efEffektiveAdgangsRettigheder, efGyldighedsPerioder, efNoegler,
 * efPersonGroupMembership and efPersonDoorAccessRights. Each of those holds its person reference
 * as an int, the type of OID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efPersoner
    {
        /// <summary>
        /// Starts all five collections as empty HashSets, so related rows can be added to a new
        /// person before it is saved, without null checks.
        /// </summary>
        public efPersoner()
        {
            this.EffektiveAdgangsRettigheder = new HashSet<efEffektiveAdgangsRettigheder>();
            this.GyldighedsPerioder = new HashSet<efGyldighedsPerioder>();
            this.Noegler = new HashSet<efNoegler>();
            this.PersonGroupMembership = new HashSet<efPersonGroupMembership>();
            this.PersonDoorAccessRights = new HashSet<efPersonDoorAccessRights>();
        }
    
        public int OID { get; set; }
        public string Navn { get; set; }
        public Nullable<System.DateTime> Oprettet { get; set; }
        public Nullable<System.DateTime> Aendret { get; set; }
        /// <summary>
        /// PINKode and PINKodeAktiv are separate nullable columns, so a row can hold a code with
        /// the flag unset, or the reverse.
        /// </summary>
        public Nullable<int> PINKode { get; set; }
        public Nullable<bool> PINKodeAktiv { get; set; }
        public Nullable<int> GyldighedsStyring { get; set; }
        public Nullable<int> Kortdesign_OID { get; set; }
        public string Note { get; set; }
        public Nullable<int> ProgramCreator { get; set; }
        /// <summary>
        /// A long?, the same type as efOperators.OID, and mirrors the creator fields on
        /// efOperators.
        /// </summary>
        public Nullable<long> OperatorCreator { get; set; }
        public System.Guid Guid { get; set; }
    
        public virtual ICollection<efEffektiveAdgangsRettigheder> EffektiveAdgangsRettigheder { get; set; }
        public virtual ICollection<efGyldighedsPerioder> GyldighedsPerioder { get; set; }
        public virtual ICollection<efNoegler> Noegler { get; set; }
        public virtual ICollection<efPersonGroupMembership> PersonGroupMembership { get; set; }
        /// <summary>
        /// Direct rights to control points are held here, while group rights are reached through
        /// PersonGroupMembership and then efPersonGroups.GroupDoorAccessRights.
        /// </summary>
        public virtual ICollection<efPersonDoorAccessRights> PersonDoorAccessRights { get; set; }
    }
}
