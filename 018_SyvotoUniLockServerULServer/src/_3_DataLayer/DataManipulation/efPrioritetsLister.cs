/*
 * Plain entity row placing an optional element ID at a priority within a list.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    
    public class efPrioritetsLister 
    {
        public int ListeID { get; set; }
        public int Prioritet { get; set; }
        public Nullable<int> Element_OID { get; set; }
    }
}
