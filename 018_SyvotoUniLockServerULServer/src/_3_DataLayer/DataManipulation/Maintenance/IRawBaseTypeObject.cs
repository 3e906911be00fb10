using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance
{
    /// <summary>
    /// Class to hold raw data, accessible via Index or Key
    /// </summary>
    public interface IRawBaseTypeObject : IDictionary<string, object>, System.IEquatable<IRawBaseTypeObject>
    {
        /// <summary>
        /// The object type of the <see cref="IRawBaseTypeObject"/>
        /// </summary>
        uint ObjectType { get; set; }
        /// <summary>
        /// The column names of the row in schema order, so index-based access follows this list.
        /// </summary>
        List<string> Fields { get; }
    }
}
