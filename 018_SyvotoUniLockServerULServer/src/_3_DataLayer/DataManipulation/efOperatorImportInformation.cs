/*
 * Entity row with import details for one operator: optional creator program, creator operator,
 * type and external ID, plus navigation back.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    
    public class efOperatorImportInformation 
    {
        public long Operator_OID { get; set; }
        public Nullable<int> ProgramCreator { get; set; }
        public Nullable<long> OperatorCreator { get; set; }
        public Nullable<int> OperatorType { get; set; }
        public string ExternalId { get; set; }
    
        public virtual efOperators Operators { get; set; }
    }
}
