/*
 * Plain entity row pairing an operator ID with an operator name and an optional enabling date.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    
    public class efOperatorModuleEnablerName 
    {
        public long Operator_OID { get; set; }
        public Nullable<System.DateTime> EnablingDate { get; set; }
        public string OperatorName { get; set; }
    }
}
