/*
 * Wraps the poller object store and finder from the injected factory so that callers get a bool
 * result instead of an exception. The load methods forward to GetPollerObjects(); on any exception
 * they trace it and return false, with an empty list or a null object. The reset methods look up
 * live data or a locality by OID and clear call statistics or ping times. Each reset runs only
 * when the object found exists, implements the needed interface and has a non-null sub-object. The
 * reset methods return nothing, so their failures show only in the trace.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
   using System.Collections.Generic;

   using Syvoto.SharedLibrary.Diagnostics;
   using Syvoto.SharedLibrary.Tracing;
   using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
   using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
   using Syvoto.UniLock.Common.Types.PollerClientCommunication;
   using Syvoto.UniLock.Common.Types.TreeNodeInfo;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

   public class PollerObjectsManipulator : IPollerObjectsManipulator
   {
      #region private member variables

      /// <summary>
      /// Source of both the poller object store and the finder; each call asks the factory again
      /// instead of keeping the returned objects in fields.
      /// </summary>
      private readonly IPollerFactory m_PollerFactory;

      #endregion

      #region constructor

      public PollerObjectsManipulator(
         IPollerFactory pollerFactory )
      {
         this.m_PollerFactory = pollerFactory;
      }

      #endregion

      #region IPollerObjectsManipulator members

      public bool LoadTreeNodeInfoList( out List<PLTreeNodeInfo> treeNodeInfoList )
      {
         try
         {
            // On a normal return the callee has assigned the out list; if it throws, the list is
            // set after the catch below.
            return this.m_PollerFactory.GetPollerObjects().LoadTreeNodeInfoList( out treeNodeInfoList );
         }
         catch ( System.Exception ex )
         {
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }

         // Reached only after an exception; the caller gets an empty list, not null, so it can
         // iterate without a null check.
         treeNodeInfoList = new List<PLTreeNodeInfo>();
         return false;
      }

      /// <summary>
      /// Loads and instantiates an PLPollerObject, corresponding to an OID.
      /// The security role is set but not saved to db!
      /// </summary>
      /// <param name="objectOid">The OID of the object.</param>
      /// <param name="pollerObject">If the return value is ‘true’, the pollerObject is returned here.</param>
      /// <returns>True, if the corresponding object existed and could be loaded.</returns>
      public bool LoadPollerObject( long objectOid, out PLPollerObject pollerObject )
      {
         try
         {
            return this.m_PollerFactory.GetPollerObjects().LoadPollerObject( objectOid, out pollerObject );
         }
         catch ( System.Exception ex )
         {
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }

         // Exception path: the out parameter must still be assigned, so it becomes null and the
         // method reports false.
         pollerObject = null;
         return false;
      }

      public void ResetCallStatistics( long objectOid )
      {
         try
         {
            // Both resets share one try block, so if the live data reset throws, the locality
            // statistics are left untouched.
            this.ResetLiveDataCallStatistics( objectOid );
            this.ResetLocalityCallStatistics( objectOid );
         }
         catch ( DataManipulationException dme )
         {
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "DataManipulationException  {0}", false, 2, dme.ToString() ) );
         }
         catch ( System.Exception ex )
         {
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }
      }

      public void ResetPingTimes( long objectOid )
      {
         try
         {
            this.ResetLocalityPingTimes( objectOid );
         }
         catch ( DataManipulationException dme )
         {
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "DataManipulationException  {0}", false, 2, dme.ToString() ) );
         }
         catch ( System.Exception ex )
         {
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }
      }

      #endregion

      #region private methods

      private void ResetLiveDataCallStatistics( long objectOid )
      {
         ILocalityLiveData localityLD;
         // The finder's bool result gates the call; when no live data exists for the OID nothing
         // is cleared and no error is raised.
         if ( this.m_PollerFactory.GetPollerObjectsFinder().GetLocalityLiveData( objectOid, out localityLD ) )
         {
            localityLD.ClearCallStatistics();
         }
      }

      private void ResetLocalityCallStatistics( long objectOid )
      {
         // The 'as' cast yields null when no locality is found or the locality does not implement
         // IPLCallInfo, and the reset is then skipped without an error.
         IPLCallInfo localityConnectionInfo = this.FindPLLocalityFromOid( objectOid ) as IPLCallInfo;
         if ( localityConnectionInfo != null && localityConnectionInfo.CallConnectionInfo != null )
         {
            localityConnectionInfo.CallConnectionInfo.ClearCallStatistics();
         }
      }

      private void ResetLocalityPingTimes( long objectOid )
      {
         // The same guard as for call statistics: a missing locality, one without IPLPingTimes, or
         // null PingTimes leaves nothing to reset.
         IPLPingTimes localityConnectionInfo = this.FindPLLocalityFromOid( objectOid ) as IPLPingTimes;
         if ( localityConnectionInfo != null && localityConnectionInfo.PingTimes != null )
         {
            localityConnectionInfo.PingTimes.Reset();
         }
      }

      private PLLocality FindPLLocalityFromOid( long objectOid )
      {
         PLLocality pollerObject;
         // The bool returned by FindPLLocality is ignored and only the out value is passed on;
         // both callers check it for null.
         this.m_PollerFactory.GetPollerObjects().FindPLLocality( objectOid, out pollerObject );
         return pollerObject;
      }

      #endregion
   }
}
