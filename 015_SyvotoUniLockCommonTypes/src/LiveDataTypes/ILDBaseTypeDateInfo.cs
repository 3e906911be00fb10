/*
 * Adds settable Created and Changed timestamps to the named live-data base.
 */
using System;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
   public interface ILDBaseTypeDateInfo : ILDBaseType, IUniLockObject
   {
      DateTime Created { get; set; }
      DateTime Changed { get; set; }
   }
}
