using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
   /// <summary>
   /// ActiveDirectory Driver Setup
   /// </summary>
   public interface IImportDriverSetupActiveDirectory : IExchangeTimingSetup, IImportDriverSetup, IExchangeDriverSetupConvertMapping, IExchangeDriverSetupConvertSelection
   {

       /// <summary>
       /// Connection
       /// </summary>
       ExchangeLoginInfo Connection { get; }

       /// <summary>
       /// Synchronization method
       /// </summary>
       ActiveDirectorySynchronizationMode SynchronizationMode { get; set; }

       /// <summary>   
       /// Synchronization from domain root specific path
       /// </summary>
       bool SynchronizationFromDomainRootSpecificPath { get; set; }

       /// <summary>
       /// Synchronization from domain root search path
       /// </summary>
       string SynchronizationFromDomainRootSearchPath { get; set; }

       /// <summary>
       /// Synchronization by data field target
       /// </summary>
       MasterDataFieldNumber SynchronizationByDataFieldTarget { get; set; }

       /// <summary>
       /// Synchronization by data field source
       /// </summary>
       string SynchronizationByDataFieldSource { get; set; }

       /// <summary>
       /// Synchronization member of ad groups
       /// </summary>
       List<ImportActiveDirectoryGroup> SynchronizationMemberOfAdGroups { get; set; }

       /// <summary>
       /// Synchronization manuel filtering search path
       /// </summary>
       string SynchronizationManuelFilteringSearchPath { get; set; }

       /// <summary>
       /// Synchronization manuel filtering filter
       /// </summary>
       string SynchronizationManuelFilteringPersonFilter { get; set; }

       /// <summary>
       /// Person deletion mode
       /// </summary>
       ActiveDirectoryPersonDeletionMode PersonDeletionMode { get; set; }

       /// <summary>
       /// Ad source fields
       /// </summary>
       Dictionary<ActiveDirectorySourceFieldId, string> ActiveDirectorySourceFields { get; set; }

       /// <summary>
       /// Associate active directory groups with operator groups, used to determine person group access rights when they are imported
       /// </summary>
       bool ImportGroupAccessRights { get; set; }
       
       /// <summary>
       /// Active directory group access rights
       /// </summary>
       SortedList<uint, ImportActiveDirectoryGroupAccessRights> AccessRightsAdGroups { get; set; }

       /// <summary>
       /// Associate active directory groups with operator groups, used to determine operator group access right when they are imported
       /// </summary>
       bool ImportOperatorGroups { get; set; }
       
       /// <summary>
       /// Active directory group operator groups
       /// </summary>
       SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> OperatorGroupsAdGroups { get; set; }

      /// <summary>
      /// Gets the connection info.
      /// </summary>
      /// <returns></returns>
      IExchangeLoginInfo GetConnectionInfo();

      /// <summary>
      /// Gets the name of the domain.
      /// </summary>
      /// <param name="domainName">Name of the domain.</param>
      /// <returns></returns>
      string GetDomainName( string domainName );

   }
}
