/*
 * Saves and loads the poller user account through the data layer. A save first rejects an
 * EncryptedUsername or EncryptedPassword that contains a single quote. It then writes the account
 * and an operator-action log entry in one transaction. Only after that transaction completes does
 * it raise PollerUserAccountUpdated and broadcast an objects-changed message to clients. A load
 * fills the account for the given program function and returns a missing user record as a result
 * without tracing it as an error. Both public methods turn exceptions into a UniLockDBResult
 * instead of rethrowing them.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
   using System;
   using System.Collections.Generic;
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
   using Syvoto.UniLock.Common.UnilockCommonResources;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
   using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

   public class PollerUserAccountManipulator : DataManipulatorBase, IPollerUserAccountManipulator
   {
      #region public Events Handlers

      /// <summary>
      /// Raised after a committed save; an exception from a handler is caught in Save and reported
      /// as a save failure, although the data has already been committed.
      /// </summary>
      public event Action<PollerUserAccount> PollerUserAccountUpdated;

      #endregion

      #region constructor

      public PollerUserAccountManipulator(
         IBusinessLayerFactory bizLayerFactory )
         : base( bizLayerFactory )
      {
      }

      #endregion

      #region IPollerUserAccountManipulator members

      public UniLockDBResult Save( dbPollerUserAccount account, dbSessionInfo sessionInfo, bool saveToLog, bool showLog )
      {
         UniLockDBResult result = UniLockDBResult.OK;
         // The single quote is the only rejected character, and it is checked against the
         // encrypted values as stored, not against plain text.
         List<char> badCharacters = new List<char> { '\'' };

         try
         {
            // Validation, the account save and the log entry commit together, so a failed
            // validation or log write also discards the account change.
            using ( TransactionScope scope = TransactionScopeFactory.Get() )
            {
               // check bad characters -> VALIDATE_FAILED  user error
               DataLayerWrapped.ValidateInvalidChars(
                  PersistFactories.ObjectInfo.Get( UniLockObjectType.USER_ACCOUNT ),
                  UnilockResources.USERNAME, account.EncryptedUsername, badCharacters );

               // The password gets the same check, reported under the ACCESSCODE resource label.
               DataLayerWrapped.ValidateInvalidChars(
                  PersistFactories.ObjectInfo.Get( UniLockObjectType.USER_ACCOUNT ),
                  UnilockResources.ACCESSCODE, account.EncryptedPassword, badCharacters );

               this.SavePollerUserAccount( account );
               // Written inside the same scope; saveToLog and showLog are passed through
               // unchanged.
               this.DataManipulation.OperatorActionInternal.SaveLogInternal(
                  new dbOperatorAction( PollingLogNumber.POLLER_ACCOUNT_CHANGED,
                  UniLockObjectType.USER_ACCOUNT ), sessionInfo, saveToLog, showLog );

               scope.Complete();
            }

            // when changed the poller user account, a new event is fired to notify it caller.
            if ( this.PollerUserAccountUpdated != null )
            {
               // Fired outside the transaction, so subscribers see only committed changes; they
               // get an object built from the input account, not one reloaded from the database.
               this.PollerUserAccountUpdated( PollerUserAccountFactory.Get( account ) );
            }

            // Sent after every successful save, whether or not the event has subscribers.
            ServerToClientMessageHandler.SendAllObjectsChangedMessage( UniLockObjectType.USER_ACCOUNT, ObjectChangedEvent.SAVE_OBJECT );
         }
         catch ( DataManipulationException dme )
         {
            result = dme.Result;
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "DataManipulationException  {0}", false, 2, dme.ToString() ) );
         }
         catch ( System.Exception ex )
         {
            result = PersistFactories.UniLockDbResult.Get( ex, UniLockDBResultEnums.SQL_SERVER_ERROR, PersistenceAction.SAVE,
               PersistFactories.ObjectInfo.Get( UniLockObjectType.USER_ACCOUNT ), FunctionFailSeverity.CRITICAL );

            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }

         return result;
      }

      public UniLockDBResult Load( PollerProgramFunction programFunction, out dbPollerUserAccount account )
      {
         UniLockDBResult result = UniLockDBResult.OK;
         // Set before the try so that the out parameter has a value even if the call below throws
         // before assigning it.
         account = new dbPollerUserAccount();

         try
         {
            this.DataLayerWrapped.LoadPollerUserAccount( programFunction, out account );
         }
         catch ( DataManipulationException dme )
         {
            result = dme.Result;
            // A missing user record is an expected outcome: NO_USER_RECORD is still returned but
            // is not traced as an error.
            if ( result != UniLockDBResultEnums.NO_USER_RECORD )
            {
               SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "DataManipulationException  {0}", false, 2, dme.ToString() ) );
            }
         }
         catch ( System.Exception ex )
         {
            result = PersistFactories.UniLockDbResult.Get( ex, UniLockDBResultEnums.SQL_SERVER_ERROR, PersistenceAction.LOAD,
               PersistFactories.ObjectInfo.Get( UniLockObjectType.USER_ACCOUNT ), FunctionFailSeverity.CRITICAL );

            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }

         return result;
      }

      #endregion

      #region private methods

      private void SavePollerUserAccount( dbPollerUserAccount pollerUserAccount )
      {
         // The unwrapped data layer returns a result; a non-OK result becomes a critical
         // DataManipulationException, which makes Save skip Complete so the scope rolls back.
         UniLockDBResult saveResult = this.DataLayer.SavePollerUserAccount( pollerUserAccount );
         DataManipulationException.ThrowConditional( !saveResult.IsOk,
            PersistFactories.PersistInfo.Get( saveResult, PersistenceAction.SAVE,
            PersistFactories.ObjectInfo.Get( UniLockObjectType.USER_ACCOUNT ),
            PersistFactories.MessageInfo.Get("SavePollerUserAccount") ), FunctionFailSeverity.CRITICAL );
      }

      #endregion
   }
}
