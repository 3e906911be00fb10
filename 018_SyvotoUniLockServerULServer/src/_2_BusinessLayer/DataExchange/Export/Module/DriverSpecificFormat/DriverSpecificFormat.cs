/*
 * Provides the abstract base for every node of an export tree. Each node carries a name, a format
 * type, formatting options (leading zeros, alignment, length) and an optional key/value list.
 * Subclasses supply the task and item counts and the Write step that sends the node to an
 * IOutputWriter. Equality depends only on Name and FormatType. Status messages leave a node
 * through the ActionInfo event, which is raised by OnActionInfo.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat

{
    public abstract class DriverSpecificFormat : IDriverSpecificFormat, IEquatable<DriverSpecificFormat>
    {
        public abstract int CountTasks { get; }
        public abstract int CountItems { get; }

        public string Name { get; private set; }

        public DriverSpecificFormatType FormatType { get; protected set; }

        public bool EqualsTask => FormatType == DriverSpecificFormatType.Task;
        public List<KeyValuePair<string, string>> Values { get; protected set; }

        public bool LeadingZeros { get; protected set; }
        public Alignment StringAlignment { get; protected set; }
        public uint StringLength { get; protected set; }

        /// <summary>
        /// Carries a description, a write result and an optional numeric id; folders subscribe to
        /// this event on each child they add, so messages pass up the tree.
        /// </summary>
        public event Action<string, WriteReturnCodesEnum, uint> ActionInfo;

        public static bool operator ==(DriverSpecificFormat task1, DriverSpecificFormat task2)
        {
            // When both sides are non-null the instance Equals decides; otherwise static
            // object.Equals returns true only when both are null.
            return !(task1 is null || task2 is null) ? task1.Equals(task2) : Equals(task1, task2);
        }

        public static bool operator !=(DriverSpecificFormat task1, DriverSpecificFormat task2)
        {
            // Both non-null: static object.Equals calls the overridden Equals(object), so this is
            // the negation of the hash-based comparison.
            return !(task1 is null || task2 is null) ? !Equals(task1, task2) : !(task1 == task2);
        }

        public bool Equals(DriverSpecificFormat other)
        {
            var result = false;
            if(!(other is null))
            {
                // Two nodes are equal whenever the hash of Name and FormatType matches; Values,
                // counts, children and formatting options play no part. Two "Door" Task folders
                // with different children compare equal.
                result = GetHashCode() == other.GetHashCode();
            }

            return result;
        }

        public override bool Equals(object other)
        {
            var result = false;
            var driverSpecificFormat = other as DriverSpecificFormat;
            if(!(driverSpecificFormat is null))
            {
                result = Equals(driverSpecificFormat);
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Combines only Name and FormatType, which keeps it consistent with Equals.
            return new HashCode(Name, FormatType).Value;
        }

        public override string ToString()
        {
            // Reads CountTasks, so on a folder this walks the whole subtree.
            return $"{Name} (Count = {CountTasks})";
        }

        public abstract WriteReturnCodesEnum Write(IOutputWriter writer, object parentFolder, out int writtenTasks);

        /// <summary>
        /// Defaults to no leading zeros, left alignment and length 0. Values is not set here, so
        /// subclasses assign it.
        /// </summary>
        protected DriverSpecificFormat(string name, DriverSpecificFormatType formatType)
        {
            Name = name;
            FormatType = formatType;
            LeadingZeros = false;
            StringAlignment = Alignment.Left;
            StringLength = 0;
        }

        protected DriverSpecificFormat(string name, DriverSpecificFormatType formatType, bool leadingZeros,
            Alignment stringAlignment, uint stringLength)
        {
            Name = name;
            FormatType = formatType;
            LeadingZeros = leadingZeros;
            StringAlignment = stringAlignment;
            StringLength = stringLength;
        }

        protected virtual void OnActionInfo(string description, WriteReturnCodesEnum result, uint oid = 0)
        {
            // The null-conditional call means a node with no subscribers raises nothing and does
            // not throw.
            ActionInfo?.Invoke(description, result, oid);
        }
    }
}
