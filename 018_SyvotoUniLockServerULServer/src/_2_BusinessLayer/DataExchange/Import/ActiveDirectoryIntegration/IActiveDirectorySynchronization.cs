/*
 * Synchronizes persons from Active Directory through a connection and an import setup. It tracks
 * the last import and last resource change times and whether a full synchronization applies.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    public interface IActiveDirectorySynchronization : IPersonIdentificationInfo
    {
        IActiveDirectoryWebserviceConnection Connection { get; }
        ImportSetupActiveDirectory ImportSetup { get; set; }
        DateTime? LastImport { get; set; }
        DateTime? LastRessourceChanged { get; set; }
        bool FullSynchronization { get; }

        bool LoadPersons(out List<SearchResult> adPersons);

        /// <summary>
        /// deletedPersons is passed by ref, so the method can change the caller's dictionary of
        /// dbLitePerson keyed by long.
        /// </summary>
        void FindDeletedPersons(ref Dictionary<long, dbLitePerson> deletedPersons);
    }
}
