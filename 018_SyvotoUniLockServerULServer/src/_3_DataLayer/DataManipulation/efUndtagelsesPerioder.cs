/*
 * Entity with an int OID, unlike the long OIDs of the timetable entities, plus Navn, Oprettet,
 * Aendret, Note and Guid; efTimetableExceptions and efSecurityTimetableExceptions rows refer to
 * it.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    using System.Collections.Generic;
    
    public class efUndtagelsesPerioder
    {
        /// <summary>
        /// Both collections start empty, so a new row can collect exceptions before it is saved.
        /// </summary>
        public efUndtagelsesPerioder()
        {
            TimetableExceptions = new HashSet<efTimetableExceptions>();
            SecurityTimetableExceptions = new HashSet<efSecurityTimetableExceptions>();
        }
    
        public int OID { get; set; }
        public string Navn { get; set; }
        public DateTime Oprettet { get; set; }
        public DateTime Aendret { get; set; }
        public string Note { get; set; }
        public Guid Guid { get; set; }
    
        public virtual ICollection<efTimetableExceptions> TimetableExceptions { get; set; }
        public virtual ICollection<efSecurityTimetableExceptions> SecurityTimetableExceptions { get; set; }
    }
}
