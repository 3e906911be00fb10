/*
 * Runs a person name-renaming pass as an asynchronous task with a five-minute timeout, relaying
 * the data repository's progress, failure and completion events as task notifications. Start works
 * only when the data manipulator is the MSSQL repository; otherwise it returns without notifying.
 * Once that repository is found, clients are told afterwards to refetch all persons, even if the
 * rename throws.
 */
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer
{
    
    public class RenamePersonsHandler : AsyncTaskBase
    {
        
        readonly IDatabaseFactory m_DatabaseFactory;
        readonly IServerToClientMessageHandler m_ClientMessageHandler;


        public RenamePersonsHandler(IDatabaseFactory databaseFactory, IServerToClientMessageHandler clientMessageHandler)
        {
            SetTimeout(new TimeSpan(0, 5, 0));
            
            m_DatabaseFactory = databaseFactory;
            m_ClientMessageHandler = clientMessageHandler;            
        }

        public override void Start()
        {
            // The as cast yields null for any other repository type, which skips the rename
            // entirely.
            var dataRepo = m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator() as Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.DataRepositoryMssql;

            if (dataRepo != null)
            {
                try
                {
                    // Handlers are attached before the rename starts so no event is missed, and
                    // detached in finally so the repository does not keep calling this task
                    // afterwards.
                    dataRepo.RenameProgress += Manipulator_RenameProgress;
                    dataRepo.RenameFailed += Manipulator_RenameFailed;
                    dataRepo.RenameCompleted += Manipulator_RenameCompleted;

                    var result = m_DatabaseFactory.GetDataManipulationFactory().Person.GetSearchNameGenerator(out Common.CommonClassLib.PersonSearchName.IPersonSearchNameGenerator validator);
                    // If no search name generator is available, the rename is skipped, yet the
                    // finally block still sends the refetch message.
                    if (result.IsOk)
                    {
                        dataRepo.NameRenaming_Persons(validator);
                    }
                }//try
                finally
                {
                    dataRepo.RenameProgress -= Manipulator_RenameProgress;
                    dataRepo.RenameFailed -= Manipulator_RenameFailed;
                    dataRepo.RenameCompleted -= Manipulator_RenameCompleted;
                    m_ClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.Person, ObjectChangedEvent.FetchAll);
                }
            }
        }

        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Cancelled)
        {
            
        }

        private void Manipulator_RenameProgress(int numbersRenamed, int numbersTotal)
        {
            // The float factor makes the division fractional before truncation: 1 of 3 renamed
            // gives 33, where integer division would give 0.
            var percent = (int)(100.0f * numbersRenamed / numbersTotal);

            NotifyProgress(percent, "", 0, new RenamePersonsResult { TotalNumberOfPersonsToConvert = numbersTotal, NumberOfPersonsConverted = numbersRenamed });
        }
        private void Manipulator_RenameCompleted()
        {
            NotifyCompleted(AsyncTaskStatus.Completed, 0, new RenamePersonsResult());
        }
        private void Manipulator_RenameFailed()
        {
            NotifyCompleted(AsyncTaskStatus.Failed, 0, new RenamePersonsResult());
        }
    }
}
