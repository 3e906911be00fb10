/*
 * Loads and saves the poller status record through the base class's data layer and mirrors the
 * polling-active flag into the local ServerSettings. A save reads the stored record first,
 * overwrites its three status fields, writes it in a serializable transaction and then saves the
 * flag to the settings. Every load clamps a too-large status number to the highest defined
 * PollerStatusEnum value. Load also forces the status to not active when the local setting says
 * polling is off. Data-layer failures arrive as DataManipulationException and are turned into a
 * UniLockDBResult.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
   using System.Transactions;

   using Syvoto.SharedLibrary;
   using Syvoto.SharedLibrary.Diagnostics;
   using Syvoto.SharedLibrary.Sql;
   using Syvoto.SharedLibrary.Tracing;
   using Syvoto.UniLock.Common.CommonClassLib;
   using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
   using Syvoto.UniLock.Common.Types;
   using Syvoto.UniLock.Common.Types.DataContracts.DAO;
   using Syvoto.UniLock.Common.Types.DataContracts.Enums;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
   using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

   public class PollerStatusManipulator : DataManipulatorBase, IPollerStatusManipulator
   {
      #region constructor

      public PollerStatusManipulator(
         IBusinessLayerFactory bizLayerFactory)
         : base( bizLayerFactory )
      {
      }

      #endregion

      #region public methods

      public UniLockDBResult SavePollingState( dbPollerStatus pollerStatus )
      {
         // Only the three status fields come from the passed object; the other fields come from
         // the record reloaded from the database.
         return this.SavePollingState( pollerStatus.StatusNumber, pollerStatus.PollingActive, pollerStatus.UserPollingActive );
      }

      public UniLockDBResult SavePollingState( PollerStatusEnum statusNumber, bool pollingActive, bool userPollingActive )
      {
         UniLockDBResult result = UniLockDBResult.OK;

         try
         {
            dbPollerStatus pollerStatus;
            // Loading before saving keeps the stored values of fields not set here; a failed load
            // throws, so nothing is saved.
            this.LoadPollerStatus( out pollerStatus );

            pollerStatus.StatusNumber = statusNumber;
            pollerStatus.PollingActive = pollingActive;
            pollerStatus.UserPollingActive = userPollingActive;

            // Throws when the data layer reports failure, so the settings below are changed only
            // after a successful database write.
            this.SavePollerStatus( pollerStatus );

            // The settings are written after the database; if this Save throws, the database
            // already holds the new state while the catch below returns an SQL_SERVER_ERROR
            // result.
            ServerSettings.Default.PollingActive = pollingActive;
            ServerSettings.Default.Save();
         }
         catch ( DataManipulationException dme )
         {
            result = dme.Result;
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "DataManipulationException  {0}", false, 2, dme.ToString() ) );
         }
         catch ( System.Exception ex )
         {
            // Any other exception is wrapped into a critical save result for the poller status
            // object type.
            result = PersistFactories.UniLockDbResult.Get( ex, UniLockDBResultEnums.SQL_SERVER_ERROR, PersistenceAction.SAVE,
               PersistFactories.ObjectInfo.Get( UniLockObjectType.POLLER_STATUS ), FunctionFailSeverity.CRITICAL );

            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }

         return result;
      }

      public UniLockDBResult Load( out dbPollerStatus pollerStatus )
      {
         UniLockDBResult result = UniLockDBResult.OK;
         pollerStatus = null;

         try
         {
            this.LoadPollerStatus( out pollerStatus );

            // On web server, the poller stop only contains database status. So, if web server is starting now, has to check current polling.
            if ( !ServerSettings.Default.PollingActive )
            {
               // On web server, polling status is false
               pollerStatus.PollingActive = false;
               // Both changes are made only on the returned object; nothing is written back to the
               // database or the settings.
               pollerStatus.StatusNumber = PollerStatusEnum.NOT_ACTIVE;
            }
         }
         catch ( DataManipulationException dme )
         {
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( string.Format( "Exception: {0}", dme ) ) );
            // This returns a generic error rather than dme.Result, and exception types other than
            // DataManipulationException are not caught here and reach the caller.
            result = UniLockDBResult.Error;
         }

         return result;
      }

      #endregion

      #region private methods

      private void SavePollerStatus( dbPollerStatus pollerStatus )
      {
         using ( TransactionScope transaction = TransactionScopeFactory.Get(
            IsolationLevel.Serializable ) )
         {
            // Runs inside a Serializable scope; if ThrowConditional throws, Complete is skipped
            // and disposing the scope rolls the write back.
            UniLockDBResult saveResult = this.DataLayer.SavePollerStatus( pollerStatus );
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get( saveResult, PersistenceAction.SAVE,
               PersistFactories.ObjectInfo.Get( UniLockObjectType.POLLER_STATUS ),
               PersistFactories.MessageInfo.Get( "SaveMachineInfo" ) );
            DataManipulationException.ThrowConditional( !saveResult.IsOk, persistInfo, FunctionFailSeverity.CRITICAL );

            transaction.Complete();
         }
      }

      private void LoadPollerStatus( out dbPollerStatus pollerStatus )
      {
         UniLockDBResult loadResult = this.DataLayer.LoadPollerStatus( out pollerStatus );
         IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get( loadResult, PersistenceAction.LOAD,
            PersistFactories.ObjectInfo.Get( UniLockObjectType.POLLER_STATUS ),
            PersistFactories.MessageInfo.Get( "LoadMachineInfo" ) );
         DataManipulationException.ThrowConditional( !loadResult.IsOk, persistInfo, FunctionFailSeverity.CRITICAL );

         // check if the status is valid or not.
         System.Array pollerStatusValues = System.Enum.GetValues(typeof( PollerStatusEnum ));
         // Starting from 0 means negative enum values never become the maximum; if the defined
         // values were 0, 1 and 3, maxStatus would end as 3.
         int maxStatus = 0;

         foreach ( int status in pollerStatusValues )
         {
            if ( status > maxStatus )
            {
               maxStatus = status;
            }
         }

         // Only the upper bound is clamped: with a maximum of 3, a stored 7 becomes 3, while a
         // stored 2 or a negative value passes through unchanged even if it is not a defined
         // member.
         pollerStatus.StatusNumber = (PollerStatusEnum) System.Math.Min( maxStatus, (int) pollerStatus.StatusNumber );
      }

      #endregion
   }
}
