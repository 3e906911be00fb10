/*
 * Entity Framework 6 entity that ties a person (PersonOID, Personer) to a control point
 * (ControlPointOID, KPunkter), with an optional timetable (TimeTableOID, Timetables). It has the
 * same shape as efGroupDoorAccessRights.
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

    public partial class efPersonDoorAccessRights
    {
        /// <summary>
        /// An int, the same type as efPersoner.OID.
        /// </summary>
        public int PersonOID { get; set; }
        public int ControlPointOID { get; set; }
        /// <summary>
        /// A long?, so a row can exist with no timetable set.
        /// </summary>
        public Nullable<long> TimeTableOID { get; set; }
    
        public virtual efPersoner Personer { get; set; }
        public virtual efTimetables Timetables { get; set; }
        public virtual efControlPoints KPunkter { get; set; }
    }
}
