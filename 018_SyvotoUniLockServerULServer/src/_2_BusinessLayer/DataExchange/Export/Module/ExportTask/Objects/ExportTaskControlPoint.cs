/*
 * Holds the exported data of one control point. Both constructors first zero OID through Clear.
 * One copies OID, name and LID from an LDControlPoint; the other takes them as separate nullable
 * values. No constructor sets the remaining DataMember fields, so they keep their defaults until
 * assigned through their public setters. CompareTo uses OID alone while Equals uses OID and mode,
 * so two tasks with the same OID but different modes sort as equal yet are not Equal.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects
{
    /// <summary>
    /// Export task for one control point, ordered by OID and equal by OID and mode.
    /// </summary>
    [DataContract(Namespace = GlobalConstants.SYVOTO_DATACONTRACT_NAMESPACE_2010_02_03)]
    public class ExportTaskControlPoint : ExportTask, IComparable<ExportTaskControlPoint>
    {
        /// <summary>
        /// A null control point leaves OID at 0 and Name and LID at their defaults, because
        /// FillData also skips null.
        /// </summary>
        public ExportTaskControlPoint(ExportTaskModeEnum mode, LDControlPoint controlPoint)
            : base(mode)
        {
            Clear();
            if (controlPoint != null)
            {
                OID = controlPoint.OID;
            }

            FillData(controlPoint);
        }

        /// <summary>
        /// A missing oid or lid leaves that value at 0; name is stored as given, null included.
        /// </summary>
        public ExportTaskControlPoint(ExportTaskModeEnum mode, long? oid, string name, uint? lid)
            : base(mode)
        {
            Clear();
            if (oid.HasValue)
            {
                OID = oid.Value;
            }

            Name = name;

            if (lid.HasValue)
            {
                LID = lid.Value;
            }
        }

        [DataMember]
        public long OID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Polled { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public uint LID { get; set; }

        [DataMember]
        public bool PinCodePossible { get; set; }

        [DataMember]
        public bool RamModuleInstalled { get; set; }

        [DataMember]
        public int MaxNumberOfKeys { get; set; }

        public int CompareTo(ExportTaskControlPoint compareControlPoint)
        {
            if (OID > compareControlPoint.OID)
            {
                return 1;
            }
            else if (OID < compareControlPoint.OID)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Equal when OID and mode, the values GetHashCode reads, are equal.
        /// </summary>
        public override bool Equals(object other)
        {
            var isEqual = false;
            var otherControlPoint = other as ExportTaskControlPoint;
            if (otherControlPoint != null)
            {
                isEqual = OID == otherControlPoint.OID && Mode == otherControlPoint.Mode;
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            // Example: OID 5 with Mode cast to 2 gives 5 * 3 = 15. The +1 keeps a mode that casts
            // to 0 from making every hash 0. The long OID is narrowed to its low 32 bits, and the
            // product wraps in the default unchecked context.
            return (int)OID * (((int)Mode) + 1);
        }

        protected override void Init()
        {
            base.Init();
            Clear();
        }

        private void FillData(LDControlPoint controlPoint)
        {
            if (controlPoint != null)
            {
                Name = controlPoint.Name;
                LID = controlPoint.LID;
            }
        }

        /// <summary>
        /// Resets only OID; every other field keeps its current value.
        /// </summary>
        private void Clear()
        {
            OID = 0;
        }
    }
}
