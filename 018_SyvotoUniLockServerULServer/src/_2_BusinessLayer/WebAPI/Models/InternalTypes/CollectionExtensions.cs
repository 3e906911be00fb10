using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes
{
    /// <summary>
    /// Copies of the subscription collections, so they can be enumerated while connections change
    /// the live ones.
    /// </summary>
    public static class CollectionExtensions
    {
        public static IEnumerable<T> Clone<T>(this IEnumerable<T> source)
        {
            return source.ToList();
        }
    }
}
