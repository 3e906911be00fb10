using System;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
   /// <summary>
   /// The explicit status and its change time are read-only here, so only the implementation moves
   /// them while OnlineStatus is being set.
   /// </summary>
   public interface IObjectOnlineStatus
   {
      ULNodeStatus OnlineStatus { get; set; }

      ULNodeStatus LastOnlineStatusExplicit { get; }
      DateTime LastExplicitStatusChange { get; }
      /// <summary>
      /// Settable so tests can supply their own clock for the status change times.
      /// </summary>
      ITimeController TimeController { get; set; }

      ULNodeStatus OnlineStatusExplicit { get; }

      /// <summary>
      /// Usefull for test to return the object to InitialState (as it is after contruction)
      /// </summary>
      void Clear();
   }
}
