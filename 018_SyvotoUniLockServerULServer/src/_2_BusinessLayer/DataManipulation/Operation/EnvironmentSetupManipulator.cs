/*
 * Saves and loads the single environment setup record and keeps the engine in step with changes to
 * it. Save prepares and normalises the setup and replaces all stored setup objects with it. It
 * writes an operator log entry inside one transaction scope. After the scope is done it pushes the
 * setup to the engine, if available, and broadcasts a changed message. When the key-code digit
 * setting changes, preparation recalculates every key code. It then rewrites each affected
 * person's access rights in the engine around the key-code update.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class EnvironmentSetupManipulator : DataManipulatorBase, IEnvironmentSetupManipulator
    {
        public EnvironmentSetupManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        #region Public methods

        public UniLockDBResult Save(dbIndstillingsOmgivelse environmentSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var result = UniLockDBResult.OK;
            try
            {
                // Is it a new object
                var isNewObject = environmentSetup.IsNewObject();

                // Preparation, including any key-code recalculation, runs inside the scope, so a
                // later failure before Complete leaves the scope disposed without completion.
                using (var transactionScope = TransactionScopeFactory.Get())
                {
                    // Must run before the delete below, because it reads the currently stored
                    // setup to detect a change of the key-code setting.
                    PrepareEnvironment(environmentSetup);

                    // First delete all current use
                    DataLayerWrapped.DeleteAllBaseTypeObjects(UniLockObjectType.IndstillingsOmgivelse);

                    // Save the setup
                    DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(environmentSetup, UniLockObjectType.IndstillingsOmgivelse, environmentSetup.OID, false);

                    // Log
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(isNewObject ? PollingLogNumber.LogIndstillingsOmgivelseOprettet : PollingLogNumber.LogIndstillingsOmgivelseOpdateret, environmentSetup.OID, environmentSetup.ObjectName), sessionInfo, saveToLog, showLog);

                    // Engine update and change notification come after the scope is disposed, so
                    // they run only if every step inside it finished without throwing.
                    transactionScope.Complete();
                }

                if (IsEngineAvailable)
                {
                    Engine.SaveSetup(environmentSetup);
                }

                // isNewObject was read before saving, so the event reports New or Changed
                // according to the object's state on entry.
                ServerToClientMessageHandler.SendObjectChangedMessage(
                    environmentSetup.OID,
                    isNewObject ? ObjectChangedEvent.New : ObjectChangedEvent.Changed);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (System.Exception ex)
            {
                // Non-DataManipulation exceptions, including a null PersonPicturePath failing in
                // PrepareEnvironment, end up here as a Major save error for this setup object.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error, PersistenceInfo.PersistenceAction.Save, PersistFactories.ObjectInfo.Get(environmentSetup), FunctionFailSeverity.Major);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out dbIndstillingsOmgivelse environmentSetup)
        {
            // If the data layer throws before assigning, the caller still receives a fresh empty
            // setup alongside the error result.
            environmentSetup = new dbIndstillingsOmgivelse();
            UniLockDBResult result;

            try
            {
                result = DataLayerWrapped.LoadEnvironmentSetup(out environmentSetup);
            }
            catch (System.Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.IndstillingsOmgivelse, GrammarNouns.Singular, GrammarArticle.Definite), FunctionFailSeverity.Major);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        public bool CanMakePINCodesUnique(out Dictionary<long, string> persons)
        {
            try
            {
                return DataLayer.CanMakePINCodesUnique(out persons);
            }
            catch (System.Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            // Reached only after an exception, giving callers an empty dictionary and false
            // instead of an unassigned out value.
            persons = new Dictionary<long, string>();
            return false;
        }

        private void PrepareEnvironment(dbIndstillingsOmgivelse environment)
        {
            // The name is blanked on every save.
            environment.ObjectName = string.Empty;

            // Any value outside the AutoGenerateSearchname enum is replaced by 2; for example, a
            // stored 7 with no matching member becomes 2.
            if (!Enum.IsDefined(typeof(AutoGenerateSearchname), environment.AutoUdfyldPersonnavn))
            {
                environment.AutoUdfyldPersonnavn = 2;
            }

            // Only trailing spaces are removed; a null path throws here and aborts the whole save.
            environment.PersonPicturePath = environment.PersonPicturePath.TrimEnd(' ');

            // The stored setup is compared against the incoming one, and a failed load aborts the
            // save with a Major error.
            var loadResult = DataLayerWrapped.LoadEnvironmentSetup(out var oldEnviroment);
            if (!loadResult.IsOk)
            {
                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(loadResult, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.IndstillingsOmgivelse, GrammarNouns.Singular, GrammarArticle.Definite), PersistFactories.MessageInfo.Get("LoadEnvironmentSetup")), FunctionFailSeverity.Major);
            }

            if (oldEnviroment.BrugAlleCifreTilBeregningAfNoeglekode != environment.BrugAlleCifreTilBeregningAfNoeglekode)
            {
                // All key codes are recalculated with the new setting, and the persons whose keys
                // changed are returned for the engine and the later update.
                DataLayer.RecalculateAllKeycodes(environment.BrugAlleCifreTilBeregningAfNoeglekode, out var personsWithNewKeyCode);
                // The engine is updated before the new key codes are written to the data layer.
                ChangeAccessRightsInEngine(personsWithNewKeyCode);
                DataLayer.UpdateKeyCode(personsWithNewKeyCode);
            }
        }

        private void ChangeAccessRightsInEngine(Dictionary<long, List<dbNoegle>> personsWithNewKeyCode)
        {
            // No engine calls are made when no person's key code changed.
            if (personsWithNewKeyCode.Count == 0)
            {
                return;
            }

            foreach (var personOidWithKeys in personsWithNewKeyCode)
            {
                // A person whose rights fail to load is skipped, so the engine keeps that person's
                // old key code.
                if (DataLayer.LoadCalculatedEffectiveAccessRightsForPerson(personOidWithKeys.Key, out var rights) != UniLockDBResult.OK)
                {
                    continue;
                }

                foreach (var right in rights)
                {
                    // Each right is passed with its first flag false before the key code changes,
                    // and then again with it true after the change.
                    Engine.ChangeAccessRight(right, false, false);
                }

                // For a person with three rights this gives three calls with false, one key-code
                // update, then three calls with true.
                Engine.UpdatePersonsKeycode(personOidWithKeys.Key, personOidWithKeys.Value);

                foreach (var right in rights)
                {
                    Engine.ChangeAccessRight(right, true, false);
                }
            }
        }
        #endregion
    }
}
