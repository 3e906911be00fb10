/*
 * Base for live-data objects: an IUniLockObject with a settable Name.
 */
namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
   public interface ILDBaseType : IUniLockObject
   {
      string Name { get; set; }
   }
}
