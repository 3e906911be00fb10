/*
 * Entity Framework 6 task condition subtype. It adds a ControlPoint_OID, an InputNumber and a
 * Condition code to the members inherited from efTaskConditions.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efTaskConditionControlPointInput : efTaskConditions
    {
        public long ControlPoint_OID { get; set; }
        /// <summary>
        /// A byte, so the input number runs from 0 to 255.
        /// </summary>
        public byte InputNumber { get; set; }
        public int Condition { get; set; }
    }
}
