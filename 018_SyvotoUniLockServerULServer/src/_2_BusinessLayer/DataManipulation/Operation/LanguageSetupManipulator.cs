/*
 * Saves and loads the language setting through an injected repository and reports every outcome as
 * a UniLockDBResult. The private helpers do not throw. Each returns the repository result
 * unchanged when it is OK, or rebuilds a non-OK one as a CRITICAL result, which the public methods
 * pass on. The public methods only catch exceptions, turning any of them into a CRITICAL database
 * result for the language object type. Save alone runs in a transaction scope, writes an operator
 * log entry and, after the scope, notifies clients that all language objects changed.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LanguageSetup;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class LanguageSetupManipulator : ILanguageSetupManipulator
    {
        /// <summary>
        /// Queried at call time for the business layer manager and the client message handler, so
        /// both are resolved on each Save rather than in the constructor.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ILanguageSetupRepository m_LanguageSetupRepository;
        /// <summary>
        /// Created by this class itself rather than injected, like the persistence factories below;
        /// each instance gets its own.
        /// </summary>
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        private readonly IPersistenceFactories m_PersistFactories;

        public LanguageSetupManipulator(IBusinessLayerFactory bizLayerFactory, ILanguageSetupRepository languageSetupRepository)
        {
            // Both dependencies are checked here because the methods use them, and a later null
            // would only surface as an exception turned into a database error result.
            if (bizLayerFactory == null) throw new ArgumentNullException("bizLayerFactory");
            if (languageSetupRepository == null) throw new ArgumentNullException("languageSetupRepository");
           
            m_BizLayerFactory = bizLayerFactory;
            m_LanguageSetupRepository = languageSetupRepository;
            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
        }

        public UniLockDBResult Save(DomLanguage languageSetting, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                using (var scope = m_TransactionScopeFactory.Get())
                {        
                    // A failed save returns from inside the using block, so the scope is disposed
                    // without Complete, no log entry is written and no change message is sent.
                    if (!(result = this.SaveLanguageSetting(languageSetting)).IsOk)
                        return result;

                    ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.ConfigUpdated, UniLockObjectType.LANGUAGE), sessionInfo, saveToLog, showLog);
                    // Reached only when the save succeeded and the log call returned without
                    // throwing. An exception from the log line skips Complete and lands in the
                    // catch below. That includes a failed cast of the data manipulation handler to
                    // its internal interface.
                    scope.Complete();
                }

                // Clients are told about every language object, not a single one, and only after
                // the scope has been disposed.
                m_BizLayerFactory.GetServerToClientMessageHandler().SendAllObjectsChangedMessage(UniLockObjectType.LANGUAGE, ObjectChangedEvent.Update);
            }
            catch(Exception ex)
            {
                // One catch covers every exception type, so any failure, including one from the
                // log call, is reported the same way, as a save failure of the language type.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataBase, PersistenceAction.SAVE,
                                                                m_PersistFactories.ObjectInfo.Get(UniLockObjectType.LANGUAGE, default(GrammarNouns)),
                                                                FunctionFailSeverity.CRITICAL);

                SyvotoTrace.Tracer.TraceError("LanguageSetupManipulator::Save  Exception  {0}", ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// The caller supplies the object, which is handed on by reference to the repository to be
        /// filled.
        /// </summary>
        public UniLockDBResult Load(ref DomLanguage languageSetting)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                result = this.LoadLanguageSetting(ref languageSetting);
            }
            catch(Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataBase, PersistenceAction.LOAD,
                                                                m_PersistFactories.ObjectInfo.Get(UniLockObjectType.LANGUAGE, default(GrammarNouns)),
                                                                FunctionFailSeverity.CRITICAL);
                
                SyvotoTrace.Tracer.TraceError("LanguageSetupManipulator::Load  Exception  {0}", ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Loads the setting for one operator, chosen by OID.
        /// </summary>
        public UniLockDBResult Load(long operatorOid, out DomLanguage languageSetting)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            // Assigned first because an out parameter must be set on every path, including the
            // catch, so the method can still return after the repository call throws.
            languageSetting = new DomLanguage();

            try
            {
                result = this.LoadLanguageSetting(operatorOid, out languageSetting);
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataBase, PersistenceAction.LOAD,
                                                                m_PersistFactories.ObjectInfo.Get(UniLockObjectType.LANGUAGE, default(GrammarNouns)),
                                                                FunctionFailSeverity.CRITICAL);

                SyvotoTrace.Tracer.TraceError("LanguageSetupManipulator::Load  Exception  {0}", ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Loads the setting stored for a PC, chosen by its name.
        /// </summary>
        public UniLockDBResult Load(string pcName, out DomLanguage languageSetting)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            // Set before the try for the same reason as in the operator overload.
            languageSetting = new DomLanguage();

            try
            {
                result = this.LoadLanguageSetting(pcName, out languageSetting);
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataBase, PersistenceAction.LOAD,
                                                                m_PersistFactories.ObjectInfo.Get(UniLockObjectType.LANGUAGE, default(GrammarNouns)),
                                                                FunctionFailSeverity.CRITICAL);

                SyvotoTrace.Tracer.TraceError("LanguageSetupManipulator::Load  Exception  {0}", ex.ToString());
            }
            return result;
        }

        private UniLockDBResult SaveLanguageSetting(DomLanguage languageSetting)
        {
            // A non-OK result is rebuilt from its Result value with this setting as the object
            // info; an OK result goes back unchanged.
            UniLockDBResult result = m_LanguageSetupRepository.Save(languageSetting);
            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.SAVE,
                                                              m_PersistFactories.ObjectInfo.Get(languageSetting),
                                                              FunctionFailSeverity.CRITICAL);
            }

            return result;
        }

        private UniLockDBResult LoadLanguageSetting(ref DomLanguage languageSetting)
        {
            UniLockDBResult result = m_LanguageSetupRepository.Load(ref languageSetting);
            if (!result.IsOk)
            {
                // The three load helpers differ only in the repository overload they call. Each
                // reports a failure against the language object type rather than a specific
                // setting.
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.LOAD,
                                                              m_PersistFactories.ObjectInfo.Get(UniLockObjectType.LANGUAGE, default(GrammarNouns)),
                                                              FunctionFailSeverity.CRITICAL);
            }

            return result;
        }

        private UniLockDBResult LoadLanguageSetting(long operatorOId, out DomLanguage languageSetting)
        {
            // The repository assigns the out setting; this helper only translates a non-OK result.
            UniLockDBResult result = m_LanguageSetupRepository.Load(operatorOId, out languageSetting);
            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.LOAD,
                                                              m_PersistFactories.ObjectInfo.Get(UniLockObjectType.LANGUAGE, default(GrammarNouns)),
                                                              FunctionFailSeverity.CRITICAL);
            }

            return result;
        }

        private UniLockDBResult LoadLanguageSetting(string pcName, out DomLanguage languageSetting)
        {
            // Same translation as above, for the lookup by PC name.
            UniLockDBResult result = m_LanguageSetupRepository.Load(pcName, out languageSetting);
            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.LOAD,
                                                              m_PersistFactories.ObjectInfo.Get(UniLockObjectType.LANGUAGE, default(GrammarNouns)),
                                                              FunctionFailSeverity.CRITICAL);
            }

            return result;
        }
    }
}
