/*
 * Entity row linking a person to a person group with a priority and an optional period, plus
 * navigation to the person.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    
    public class efGroupAccessRightsValidityPeriod 
    {
        public int Person_OID { get; set; }
        public int PersonGroup_OID { get; set; }
        public int Priority { get; set; }
        public Nullable<int> Period_OID { get; set; }
    
        public virtual efPersoner Personer { get; set; }
    }
}
