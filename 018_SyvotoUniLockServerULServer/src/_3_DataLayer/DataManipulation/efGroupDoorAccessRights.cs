/*
 * Entity Framework 6 entity that ties a person group (GroupOID, PersonGrupper) to a control point
 * (ControlPointOID, KPunkter), with an optional timetable (TimeTableOID, Timetables).
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efGroupDoorAccessRights
    {
        /// <summary>
        /// An int, the same type as efPersonGroups.OID.
        /// </summary>
        public int GroupOID { get; set; }
        public int ControlPointOID { get; set; }
        /// <summary>
        /// A long?, so a row can exist with no timetable set.
        /// </summary>
        public Nullable<long> TimeTableOID { get; set; }
    
        public virtual efPersonGroups PersonGrupper { get; set; }
        public virtual efTimetables Timetables { get; set; }
        public virtual efControlPoints KPunkter { get; set; }
    }
}
