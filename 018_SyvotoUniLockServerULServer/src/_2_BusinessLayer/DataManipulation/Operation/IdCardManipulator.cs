/*
 * Stores and reads ID cards and their elements, and links a card to a person. Every outcome comes
 * back as a UniLockDBResult instead of an exception. Each public method calls private helpers,
 * which call the data layer and throw DataManipulationException when its result is not OK. The
 * public method catches that exception and returns its Result; any other exception becomes a
 * CRITICAL database result. Both save paths run inside a scope from TransactionScopeFactory and
 * call Complete only after every step succeeded, so a throwing helper leaves the scope
 * uncompleted, while Load uses no scope.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class IdCardManipulator : DataManipulatorBase, IIdCardManipulator
    {
        public IdCardManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        /// <summary>
        /// Links the card to the person in its own scope; a failing link makes the helper throw
        /// before Complete, so the method returns that failure instead of OK.
        /// </summary>
        public UniLockDBResult SaveIdCardOidToPerson(long personOid, long idCardOid)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                using (var scope = TransactionScopeFactory.Get())
                {
                    SaveIdCardOidToPerson_Exe(personOid, idCardOid);
                    scope.Complete();
                }
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                // Exceptions not raised by the helper are reported against the ID card object type
                // rather than a particular card.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataBase, PersistenceAction.SAVE,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.IDCARD, default(GrammarNouns)),
                    FunctionFailSeverity.CRITICAL);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Save(dbIDCard idCard, List<dbIDCardElement> idCardElements, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var result = UniLockDBResult.OK;
            try
            {
                // Read before the save, so the log entry records whether the card was new on
                // entry, whatever the save call does to the object.
                var isIdCardFirstTimeCreated = idCard.IsNewObject();

                using (var scope = TransactionScopeFactory.Get())
                {
                    // Saves the card with a uniqueness check; the elements are then saved under
                    // idCard.OID as read after this call, so this step has to come first.
                    DataLayerWrapped.SaveBaseTypeDomObject(idCard, UniLockObjectType.IDCARD, checkUnique: true);
                    SaveIdCardElement(idCardElements, idCard.OID);

                    // The operator log is written inside the same scope as the card and its
                    // elements; a new card logs IdCardCreated, an existing one IdCardUpdated.
                    this.DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(isIdCardFirstTimeCreated ? PollingLogNumber.IdCardCreated : PollingLogNumber.IdCardUpdated, idCard.OID, idCard.ObjectName), sessionInfo, saveToLog, showLog);

                    scope.Complete();
                }

                // Sent only after the scope has been disposed and only when no exception occurred;
                // it reports Update for new cards too.
                this.ServerToClientMessageHandler.SendObjectChangedMessage(idCard.OID, ObjectChangedEvent.Update);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataBase, PersistenceAction.SAVE,
                    PersistFactories.ObjectInfo.Get(idCard),
                    FunctionFailSeverity.CRITICAL);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out dbIDCard idCard, out List<dbIDCardElement> idCardElements, long idCardOid)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            // Out parameters must be assigned on every path, including both catch blocks, so empty
            // objects are set before anything can throw.
            idCard = new dbIDCard();
            idCardElements = new List<dbIDCardElement>();

            try
            {
               // The card is read first and its elements second; a failure in either ends the load
               // and is returned as the result.
               DataLayerWrapped.LoadBaseTypeDomObject(out idCard, UniLockObjectType.IDCARD, idCardOid);
               this.LoadIdCardElements(out idCardElements, idCardOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataBase, PersistenceAction.LOAD,
                                                                PersistFactories.ObjectInfo.Get(idCardOid),
                                                                FunctionFailSeverity.CRITICAL);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
            return result;
        }

        private void SaveIdCardOidToPerson_Exe(long personOid, long idCardOid)
        {
            // The helpers report failure by throwing: a non-OK data layer result becomes a
            // CRITICAL DataManipulationException whose message carries both OIDs, and the caller's
            // catch turns it back into a result.
            UniLockDBResult result = DataLayer.SaveIDCardOIDToPerson(personOid, idCardOid);

            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.SAVE, PersistFactories.ObjectInfo.Get(idCardOid), PersistFactories.MessageInfo.Get("SaveIdCardOidToPerson_Exe  personOid={0}  idCardOid={1}", personOid, idCardOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.CRITICAL);
        }

        private void SaveIdCardElement(List<dbIDCardElement> idCardElements, long idCardOid)
        {
            // The whole element list goes to the data layer in one call, keyed by the card's OID.
            UniLockDBResult result = DataLayer.SaveIDCardElements(idCardOid, idCardElements);

            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.SAVE, PersistFactories.ObjectInfo.Get(idCardOid), PersistFactories.MessageInfo.Get("SaveIdCardElement  idCardOid={0}", idCardOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.CRITICAL);
        }

        private void LoadIdCardElements(out List<dbIDCardElement> idCardElements, long idCardOid)
        {
            // The data layer fills the out list; a non-OK result throws here, and Load then
            // returns that result.
            UniLockDBResult result = DataLayer.LoadIDCardElements(idCardOid, out idCardElements);

            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.LOAD, PersistFactories.ObjectInfo.Get(idCardOid), PersistFactories.MessageInfo.Get("LoadIdCardElements  idCardOid={0}", idCardOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.CRITICAL);
        }
    }
}
