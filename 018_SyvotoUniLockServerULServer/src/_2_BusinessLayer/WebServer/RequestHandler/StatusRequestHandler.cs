/*
 * Answers status web requests for the poller, alarm units (DAS), and doors. Each public request
 * first checks access, which also stores the active user in m_ActiveUserInfo. It then reads live
 * objects through PollerFactory, with license data, database rows, and area summaries where
 * needed, and wraps the result in a StatusResult with zero cache time. Any exception becomes a
 * logged InternalError result carrying the exception message. The OPTIONS requests only add an
 * Allow header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System.Net;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
  public class StatusRequestHandler : BaseServiceRequestHandler, IStatusRequestHandler
  {
    public IPollerFactory PollerFactory { get; set; }
    public IAreaMonitoringLogic AreaMonitoringLogic { get; set; }

    /// <summary>
    /// Both helper properties ask PollerFactory again on every access, so PollerFactory must be set
    /// before any request is handled.
    /// </summary>
    private IPollerObjectsFinder PollerObjectsFinder => PollerFactory.GetPollerObjectsFinder();

    private IPollerObjects PollerObjects => PollerFactory.GetPollerObjects();

    public RequestResult PollerStatus()
    {
      try
      {
        RequestResult error;
        if ( !CheckAccessGranted( out error, out m_ActiveUserInfo ) )
        {
          return error;
        }

        // These defaults are kept when the engine is unavailable or no license instance exists:
        // polling is inactive, the system is in demo mode, and a fixed fallback license name is
        // used.
        var pollerActive = false;
        var isDemo = true;
        var licenseType = "Licens ikke tilgængelig";
        if ( PollerFactory.IsEngineAvailable )
        {
          // Polling counts as active only when both the system flag and the user flag are true.
          pollerActive = PollerFactory.GetPollerEngine().PollerStatus.PollingActive && 
                         PollerFactory.GetPollerEngine().PollerStatus.UserPollingActive;
        }

        if ( ULLicense.Instance != null )
        {
          isDemo = ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.IsDemo;
          licenseType = ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.CustomerStrings.GetString(CustomerStringType.LicenseName);
        }
        var pollerInfo = new PollerInfo( pollerActive, isDemo, licenseType);

        // Every status response in this class gets a zero cache time span.
        AddCacheInfo( TimeSpan.FromMilliseconds( 0 ) );
        return new StatusResult( StatusIDEnum.OK, pollerInfo );
      }
      catch ( Exception e )
      {
        return LogError( new StatusResult( StatusIDEnum.InternalError, e.Message ) );
      }
    }

    public RequestResult DASStatus()
    {
      try
      {
        RequestResult error;
        if ( !CheckAccessGranted( out error, out m_ActiveUserInfo ) )
        {
          return error;
        }

        var dAsStatus = new DASRoot();
        var localDtyperesults = GetLocalDASList();
        var noDat = GetNoDASList();        
        // The DAS groups are added only when the database load returns OK, but dasGroups is still
        // passed to the sorter for each local DAS below, whatever the load result.
        UniLockDBResult dbReturnStatus = ServerController.ServerComponents.BizLayerFactory.GetDatabaseFactory()
          .GetDataManipulationFactory().Controlpoint.LoadForAlarmView( out var dasGroups );
        if ( dbReturnStatus == UniLockDBResult.OK )
        {
          dAsStatus.DASGroups.AddRange( GetDASGroups( dasGroups ) );
        }

        foreach (var ld in localDtyperesults )
        {
          // A new sorter is built for each local DAS. Control points that the sorter cannot match
          // are left out of the response.
          if ( new AlarmObjectsSorter( dasGroups ).GetDataForLocalDAS( ld.OID, out var kPunkt, out var alarmSetup,
            out var groupItems ) )
          {
            LDAreaSummary areaOverview = null;
            // An area summary is looked up only when the alarm setup names an area. Otherwise null
            // is passed on.
            if ( alarmSetup != null && alarmSetup.Area_OID != null )
            {
              AreaMonitoringLogic.GetAreaOverview( alarmSetup.Area_OID.Value, out areaOverview );
            }

            // Local DAS entries pass null where group entries pass their DAS group.
            dAsStatus.LocalDASs.Add( new DASBase( PollerFactory, null, kPunkt, alarmSetup, 
              groupItems, areaOverview, PollerFactory.GetPollerObjectsFinder()
                .GetLocalityConnectionPollingActive( ld.LocalityOID ) ) );
          }
        }

        foreach (var noDas in noDat )
        {
          // Control points without a DAS are listed only when their LID resolves to a control unit
          // and locality.
          if ( PollerObjectsFinder.GetPLControlUnitAndLocalityFromLID( noDas.LID, out var plControlPoint, 
            out var localityIDInfo ) )
          {
            dAsStatus.NoDASs.Add( new DoorInfo( plControlPoint, localityIDInfo,
              PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionPollingActive( localityIDInfo.OID ) ) );
          }
        }

        AddCacheInfo( TimeSpan.FromMilliseconds( 0 ) );
        return new StatusResult( StatusIDEnum.OK, dAsStatus );
      }
      catch ( Exception e )
      {
        return LogError( new StatusResult( StatusIDEnum.InternalError, e.Message ) );
      }
    }

    public RequestResult DoorsStatus()
    {
      try
      {
        RequestResult error;
        if ( !CheckAccessGranted( out error, out m_ActiveUserInfo ) )
        {
          return error;
        }

        var doors = new Doors();
        // Doors come out sorted by control-point name.
        var controlidUnits = PollerObjects.PLControlpoints.OrderBy( cp => cp.Name );
        foreach ( var plControlPoint in controlidUnits )
        {
          // The lookup result is not checked, and plLocality is used as returned.
          PollerObjectsFinder.GetPLLocality( plControlPoint.LocalityOID, out var plLocality );
          doors.Add( new Door( plControlPoint, plLocality, 
            PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionPollingActive( plLocality.OID ) ) );
        }

        AddCacheInfo( TimeSpan.FromMilliseconds( 0 ) );
        return new StatusResult( StatusIDEnum.OK, doors );
      }
      catch ( Exception e )
      {
        return LogError( new StatusResult( StatusIDEnum.InternalError, e.Message ) );
      }
    }

    public RequestResult DoorsStatusOptions()
    {
      return Options();
    }

    public RequestResult DoorStatus( string LID )
    {
      try
      {
        RequestResult error;
        if ( !CheckAccessGranted( out error, out m_ActiveUserInfo ) )
        {
          return error;
        }

        // Only NotFound gets a text message. OK and InternalError pass doorInfo through, and
        // doorInfo is null on InternalError.
        var statusIDEnum = GetDoor( LID, out var doorInfo );
        AddCacheInfo( TimeSpan.FromMilliseconds( 0 ) );
        if ( statusIDEnum == StatusIDEnum.NotFound )
        {
          return new StatusResult( statusIDEnum, $"Kunne ikke finde k-punkt {LID}" );
        }

        return new StatusResult( statusIDEnum, doorInfo );
      }
      catch ( Exception e )
      {
        return LogError( new StatusResult( StatusIDEnum.InternalError, e.Message ) );
      }
    }

    public RequestResult DoorStatusOptions( string LID )
    {
      return Options();
    }

    private StatusIDEnum GetDoor( string checkPointLid, out Door door )
    {
      door = null;
      try
      {
        // The LID string goes through ConvertUtil.HexStrToDec and then Convert.ToUInt16. A value
        // outside 0 to 65535 makes Convert.ToUInt16 throw, and the catch turns that into
        // InternalError instead of NotFound.
        if ( PollerObjectsFinder.GetPLControlUnitAndLocalityFromLID( Convert.ToUInt16( ConvertUtil.HexStrToDec( checkPointLid ) ), 
          out var plControlPoint, out var plLocality ) )
        {
          door = new Door( plControlPoint, plLocality, 
            PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionPollingActive( plLocality.OID ) );
          return StatusIDEnum.OK;
        }

        return StatusIDEnum.NotFound;
      }
      catch ( Exception )
      {
        return StatusIDEnum.InternalError;
      }
    }

    private RequestResult Options()
    {
      try
      {
        RequestResult error;
        if ( !CheckAccessGranted( out error, out m_ActiveUserInfo ) )
        {
          return error;
        }

        // The Allow header is added only when a WCF web operation context exists. Outside one, the
        // method still returns OK.
        if ( WebOperationContext.Current != null )
        {
          WebOperationContext.Current.OutgoingResponse.Headers.Add( HttpResponseHeader.Allow, "GET,OPTIONS" );
        }

        return new StatusResult( StatusIDEnum.OK );
      }
      catch ( Exception e )
      {
        return LogError( new StatusResult( StatusIDEnum.InternalError, e.Message ) );
      }
    }

    private IEnumerable<KeyValuePair<uint, ControlPointAndAlarmSetup>> GetGroupDASTypeList( IEnumerable<KeyValuePair<uint, ControlPointAndAlarmSetup>> allControlPointsWithDAS )
    {
      return allControlPointsWithDAS
        .Where( setup => setup.Value.AlarmSetup.DASType == DASType.group && setup.Value.DASGroup != null )
        .OrderBy( setup => setup.Value.DASGroup.ObjectName );
    }

    private IEnumerable<KeyValuePair<uint, ControlPointAndAlarmSetup>> GetLocalDASTypeList( IEnumerable<KeyValuePair<uint, ControlPointAndAlarmSetup>> allControlPointsWithDAS )
    {
      return allControlPointsWithDAS
        .Where( setup => setup.Value.AlarmSetup.DASType == DASType.local )
        .OrderBy( setup => setup.Value.ControlPoint.ObjectName );
    }

    /// <summary>
    /// GroupBy keeps the name order inside each group, and groups appear in the order their first
    /// member appears. GetDASGroups uses each key (DASGruppeOID) to look up one group.
    /// </summary>
    private List<IGrouping<long, LDControlPoint>> GetGroupDASList()
    {
      return PollerObjects.Controlpoints
        .Where( cp => cp.DasKind == DASType.group )
        .OrderBy( cp => cp.Name )
        .GroupBy( cp => cp.DASGruppeOID ).Select( g => g ).ToList();
    }

    /// <summary>
    /// Both queries run lazily, so the control points are read when the caller enumerates the
    /// result, not when this method is called.
    /// </summary>
    private IEnumerable<LDControlPoint> GetLocalDASList()
    {
      return PollerObjects.Controlpoints
        .Where( cp => cp.DasKind == DASType.local )
        .OrderBy( cp => cp.Name );        
    }

    private IEnumerable<LDControlPoint> GetNoDASList()
    {
      return PollerObjects.Controlpoints
        .Where( cp => cp.DasKind == DASType.none )
        .OrderBy( cp => cp.Name );
    }

    /// <summary>
    /// Returns an empty collection when no database rows were loaded or when no control point is of
    /// group kind. Otherwise it builds one DASGroup per group key that the sorter can resolve.
    /// </summary>
    private IEnumerable<DASGroup> GetDASGroups( List<ControlPointAndAlarmSetup> kPunktsWithDAS )
    {
      var dASGroups = new DASGroups();
      if ( kPunktsWithDAS == null )
      {
        return dASGroups;
      }

      // Hent ID på alle alarmer, hvor der er grupper.
      var groupDASTypes = GetGroupDASList();
      if ( groupDASTypes.Count == 0 )
      {
        return dASGroups;
      }

      var alarmSorter = new AlarmObjectsSorter( kPunktsWithDAS );
      foreach (var group in groupDASTypes )
      {
        if ( alarmSorter.GetDataForDasGroup( group.Key, out var dasGroup, out var kPunkt, 
          out var alarmSetup, out var groupItems ) )
        {
          LDAreaSummary areaOverview = null;
          if ( alarmSetup != null && alarmSetup.Area_OID != null )
          {
            // As with local DAS, an area summary is fetched only when the alarm setup has an area
            // OID.
            AreaMonitoringLogic.GetAreaOverview( alarmSetup.Area_OID.Value, out areaOverview );
          }

          dASGroups.Add( new DASGroup( PollerFactory, dasGroup, kPunkt, alarmSetup, groupItems, areaOverview, 
            PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionPollingActive( kPunkt.LocalityOID ) ) );
        }
      }
      // The finished groups are returned sorted by group name.
      return dASGroups.OrderBy( d => d.Name );
    }

    private ControlPointAndAlarmSetup GetDASGroup( List<ControlPointAndAlarmSetup> kPunktsWithDAS, uint OID )
    {
      return kPunktsWithDAS.Where( cd => cd.DASGroup != null &&  cd.DASGroup.OID == OID ).FirstOrDefault();
    }
  }
}
