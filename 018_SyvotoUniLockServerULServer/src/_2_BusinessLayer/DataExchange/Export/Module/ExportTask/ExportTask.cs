/*
 * Defines the serializable base for export tasks, which carries only a mode and gives value
 * equality on it. Two tasks are equal when they have the same runtime type and mode. The
 * operators, the interface Equals and the hash all follow that rule, so a derived type that adds
 * fields must override Equals(object) and GetHashCode together.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask
{
    /// <summary>
    /// The KnownType entries let the data contract serializer accept the listed types where
    /// ExportTask is the declared type.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(ExportTaskPerson))]
    [KnownType(typeof(ExportTaskLog))]
    public abstract class ExportTask : SerializableObject, IExportTask, IEquatable<IExportTask>
	{
        protected ExportTask(ExportTaskModeEnum mode)
        {
            Mode = mode;
        }

        [DataMember]
	    public ExportTaskModeEnum Mode { get; private set; }

        #region Equals, ==, !=

        public static bool operator == (ExportTask task1, ExportTask task2)
        {
            // Casting to Object compares references, so this check does not call this operator
            // again; when either side is null, object.Equals is true only if both are null.
            if (((Object)task1 != null) && ((Object) task2 != null))
            {
                return task1.Equals(task2);
            }
            return object.Equals(task1, task2);
        }

        public static bool operator != (ExportTask task1, ExportTask task2)
        {
            return !(task1 == task2);
        }

	    public bool Equals(IExportTask other)
        {
            // Because other is typed as the interface, this == is a reference comparison and does
            // not use the ExportTask operator.
            if (other == null)
	        {
	            return false;
	        }
 
            // Optimization for a common success case.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Each task type's Equals(object) compares the fields its GetHashCode reads.
            return Equals((object)other);
        }

        public override bool Equals(object other)
        {
            // Anything that is not an ExportTask of the same type compares unequal; the base
            // hashes Mode only.
            return other is ExportTask task && GetType() == task.GetType() && Mode == task.Mode;
        }

        public override int GetHashCode()
        {
            return Mode.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("{0}", Mode);
        }

        #endregion //Equals, ==, !=

        #region SerializableObject

        protected override void Init()
        {
            Clear();
        }

        #endregion SerializableObject

        private void Clear()
        {
        }
	}
}
