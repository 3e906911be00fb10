/*
 * Entity row for one period in a time table: start and end times with day numbers, plus navigation
 * to its table.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    
    public class efTidsPerioder 
    {
        public int Tabel_OID { get; set; }
        public System.DateTime StartTid { get; set; }
        public int StartDag { get; set; }
        public System.DateTime SlutTid { get; set; }
        public int SlutDag { get; set; }
    
        public virtual efTidstabeller Tidstabeller { get; set; }
    }
}
