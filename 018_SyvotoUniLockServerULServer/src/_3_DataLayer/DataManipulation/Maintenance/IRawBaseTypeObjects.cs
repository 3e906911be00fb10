using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance
{
    /// <summary>
    /// Defines a raw IList of IList's
    /// Represents a full Object list one for each row in the DB
    /// Containing  a list of ObjectFields also known as columns in the DB
    /// </summary>
    public interface IRawBaseTypeObjects : IList<IRawBaseTypeObject>
    {
        /// <summary>
        /// All rows share this object type.
        /// </summary>
        uint ObjectType { get; }
        /// <summary>
        /// Shared column list, so the rows are expected to have the same fields.
        /// </summary>
        List<string> Fields { get; }
    }
}
