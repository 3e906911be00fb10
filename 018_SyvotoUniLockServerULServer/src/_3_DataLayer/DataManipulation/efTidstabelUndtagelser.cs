/*
 * Entity row for a named time table exception with priority, optional active flag, period ID and
 * function value, tied to a time table ID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    
    public class efTidstabelUndtagelser 
    {
        public int Tidstabel_OID { get; set; }
        public int Prioritet { get; set; }
        public string Navn { get; set; }
        public Nullable<bool> Aktiv { get; set; }
        public Nullable<int> Periode_OID { get; set; }
        public Nullable<int> Funktion { get; set; }
    }
}
