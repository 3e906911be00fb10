/*
 * Moves polling settings from localities and Status general elements onto locality connection
 * rows. Execute first adds the PollingAktiv and PollingMetode columns, then loads all locality
 * connection, general element and locality rows into memory. Those in-memory collections are
 * edited in a fixed order: active flags from Status elements, cloned IP connections for
 * continuously polled localities, polling methods copied from localities, then the COMPort reset.
 * Only after every edit are connections and localities saved. The Status elements and the locality
 * PollingType column are removed last, because the earlier steps read both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20151207 : DataDbUpdate
  {
    /// <summary>
    /// The order of steps matters. The columns must exist before rows carrying PollingAktiv or
    /// PollingMetode are saved. Cloning must run before the polling method move, so each clone gets
    /// its locality's PollingType through the repointed reference. The COMPort step must run after
    /// PollingMetode has been filled.
    /// </summary>
    public override void Execute()
    {
      //Create PollingActive in LokalitetsForbindelser
      AddPollingActiveToLocalityConnectionTable();


      //Load existing localityconnection polling types
      IRawBaseTypeObjects rawLocalityConnections;
      IRawBaseTypeObjects rawGeneralElements;
      IRawBaseTypeObjects rawLocalities;
      // The three collections stay in memory and are changed in place by the following steps;
      // nothing is written until the two Save calls.
      LoadRawLocalityConnectionsAndGeneralElementsObjectData(out rawLocalityConnections, out rawGeneralElements, out rawLocalities);


      //Add polling active to existing localityconnectons
      AddPollingActiveToLocalityConnections(rawLocalityConnections, rawGeneralElements);


      //Create new localityconnection for continuously polled IP localities
      CreateToLocalityConnectionsForContinuousPolledLocalities(rawLocalityConnections, rawLocalities);

      //Add polln methode to localityconnections
      MoveLocalityPollingMethodToLocalityConnection(rawLocalityConnections, rawLocalities);


      //Set COMPort to 0 on all timepolling IP connections
      SetComportOnTimePolledLocalityConnection(rawLocalityConnections);

      //Save changes to db
      SaveDomLocalityConnections(rawLocalityConnections);
      // Persists the LokalitetsForbindelse_OID values that cloning repointed to the new connection
      // rows.
      SaveDomLocalities(rawLocalities);


      //Remove unused generalements and locality polling type from db
      DeleteUnusedGeneralElements();
      // PollingType has already been copied from the loaded locality rows, and those rows were
      // saved before the column is dropped.
      DeletePollingMethodColumnFromLLocality();
      RemoveForeignKeyFromSecurityV2();
    }


    /// <summary>
    /// True when PollingMetode is 1 and ForbindelsesMetode equals the Ip connection type. A
    /// non-numeric value makes UInt32.Parse throw, and the caller does not catch it, so Execute
    /// stops before any save.
    /// </summary>
    static bool IsConnectionTimePolledIp(IRawBaseTypeObject localityConnection)
    {
      return UInt32.Parse(localityConnection["PollingMetode"].ToString()) == 1 && UInt32.Parse(localityConnection["ForbindelsesMetode"].ToString()) == (uint)LocalityConnectionType.Ip;
    }

    /// <summary>
    /// Builds a map from the old connection OID, held in the UserField of each Status general
    /// element, to its BoolValue. Elements of other types, or with fields that do not parse, are
    /// skipped. A duplicate UserField makes Add throw; the exception is caught and logged, so the
    /// first value stays in the map.
    /// </summary>
    static Dictionary<uint, bool> GetKnownLocalityConnections(IRawBaseTypeObjects rawGeneralElements)
    {
      Dictionary<uint, bool> knownLocalityConnections = new Dictionary<uint, bool>();
      foreach (IRawBaseTypeObject generalElement in rawGeneralElements)
      {
        try
        {
          int elementType;
          int elementID;

          if (Int32.TryParse(generalElement["GeneralElementType"].ToString(), out elementType) && elementType == (int)GeneralElementType.Status)
          {
            if (Int32.TryParse(generalElement["UserField"].ToString(), out elementID))
            {
              // Unchecked cast: a negative UserField wraps, e.g. -1 becomes 4294967295.
              uint id = (uint)elementID;
              bool elementStatus;
              if (Boolean.TryParse(generalElement["BoolValue"].ToString(), out elementStatus))
              {
                knownLocalityConnections.Add(id, elementStatus);
              }
            }
          }
        }
        catch (Exception e)
        {
          SyvotoTrace.Tracer.TraceWarning(e.Message);
        }
      }
      return knownLocalityConnections;
    }


    void AddPollingActiveToLocalityConnectionTable()
    {
      // Both columns are added in one call, before any row carrying them is saved.
      List<ColumnSetup> columnsToInsert = new List<ColumnSetup>
      {
        new ColumnSetup("PollingAktiv", ULDataType.Bit, true),
        new ColumnSetup("PollingMetode", ULDataType.Int, true)
      };

      SchemaManipulator.AddColumns(this.DatabaseType, "LokalitetsForbindelser", columnsToInsert);
    }
    void DeletePollingMethodColumnFromLLocality()
    {
      SchemaManipulator.DropColumns(this.DatabaseType, "Lokaliteter", new string[1] {"PollingType"});
    }

    /// <summary>
    /// Gets raw localityconnection, generalelement and locality objects
    /// </summary>
    /// <param name="rawLocalityConnections">raw localityconnection objects</param>
    /// <param name="rawGeneralElements">raw generalelement objects</param>
    /// <param name="rawLocalities">raw locality objects</param>
    void LoadRawLocalityConnectionsAndGeneralElementsObjectData(out IRawBaseTypeObjects rawLocalityConnections, out IRawBaseTypeObjects rawGeneralElements, out IRawBaseTypeObjects rawLocalities)
    {
      this.RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalityConnections, (uint)UniLockObjectType.LocalityConnection, this.DatabaseType, "LokalitetsForbindelser");
      this.RawDataLayerWrapped.LoadBaseTypeObjects(out rawGeneralElements, (uint)UniLockObjectType.GeneralElement, this.DatabaseType, "GeneralElement");
      this.RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalities, (uint)UniLockObjectType.Locality, this.DatabaseType, "Lokaliteter");
    }


    /// <summary>
    /// Polling status was earlier insert as an Object Of UniType UgeneralElement, but
    /// we only want to recognize the ones it make sense to turn on or off. The list of 
    /// electable localityconnections was create from the generalelement object data and
    /// inserted into the localityconnection table.
    /// </summary>
    /// <param name="rawLocalityConnections">raw localityconnection objects</param>
    /// <param name="rawGeneralElements">raw generalelement objects</param>
    void AddPollingActiveToLocalityConnections(IRawBaseTypeObjects rawLocalityConnections, IRawBaseTypeObjects rawGeneralElements)
    {
      // The map is built from the general elements loaded earlier; DeleteUnusedGeneralElements
      // removes those rows from the database only at the end of Execute.
      Dictionary<uint, bool> knownLocalityConnections = GetKnownLocalityConnections(rawGeneralElements);
      UpdateConnections(rawLocalityConnections, knownLocalityConnections);
    }
    /// <summary>
    /// Every connection starts as active. Only a connection whose old-style OID, from
    /// GetOldTypeOid, has a Status element takes that element's flag. Example: a dial-up connection
    /// on COMPort 3 looks up the dial-up base OID plus 3. A connection that yields 0 looks up key
    /// 0.
    /// </summary>
    void UpdateConnections(IRawBaseTypeObjects rawLocalityConnections, Dictionary<uint, bool> knownLocalityConnections)
    {
      foreach (IRawBaseTypeObject rawLocalityConnection in rawLocalityConnections)
      {
        rawLocalityConnection["PollingAktiv"] = true;
        uint localityConnectionId = GetOldTypeOid(rawLocalityConnection);

        if (knownLocalityConnections.ContainsKey(localityConnectionId))
        {
          rawLocalityConnection["PollingAktiv"] = knownLocalityConnections[localityConnectionId];
        }
      }
    }

    void SetComportOnTimePolledLocalityConnection(IRawBaseTypeObjects rawLocalityConnections)
    {

      foreach (IRawBaseTypeObject rawLocalityConnection in rawLocalityConnections)
      {

        if (IsConnectionTimePolledIp(rawLocalityConnection))
        {
          rawLocalityConnection["COMPort"] = 0;
        }
      }
    }

    /// <summary>
    /// Rebuilds the OID that the Status elements were keyed by. Dial-up and FTP add the COMPort to
    /// their type's base OID, while IP uses the base OID alone, so all IP connections share one
    /// flag. Returns 0 if either field is not an integer or the connection type is another value.
    /// </summary>
    uint GetOldTypeOid(IRawBaseTypeObject localityConnection)
    {
      uint id = 0;

      int connectionMethod;
      if (!Int32.TryParse(localityConnection["ForbindelsesMetode"].ToString(), out connectionMethod)) return 0;
      int comPort;
      if (!Int32.TryParse(localityConnection["COMPort"].ToString(), out comPort)) return 0;

      switch ((LocalityConnectionType)connectionMethod)
      {
        case LocalityConnectionType.Dialup:
          id = (uint)(UniLockOID.GetBaseOID(UniLockObjectType.LocalityConnectionDialUp) + comPort);
          break;
        case LocalityConnectionType.Ip:
          id = (uint)UniLockOID.GetBaseOID(UniLockObjectType.LocalityConnectionIP);
          break;
        case LocalityConnectionType.Ftp:
          id = (uint)(UniLockOID.GetBaseOID(UniLockObjectType.LocalityConnectionFTP) + comPort);

          break;
      }
      return id;
    }
    
    /// <summary>
    /// Polling type was earlier located in Locality, but
    /// has been move to LocalityConnection, now becoming the correct
    /// server model.
    /// </summary>
    /// <param name="localityConnections">raw localityconnection objects</param>
    /// <param name="localities">raw locality objects</param>
    void CreateToLocalityConnectionsForContinuousPolledLocalities(IRawBaseTypeObjects localityConnections, IRawBaseTypeObjects localities)
    {
      // For each continuously polled locality whose connection uses IP, this clones that
      // connection under a freshly issued OID with PollingAktiv set to true. It then points the
      // locality at the clone, leaving the old row for any other locality. Any exception for a
      // locality is logged, and that locality is skipped.
      foreach (IRawBaseTypeObject locality in localities)
      {
        try
        {
          if (int.Parse(locality["PollingType"].ToString()) == (int)PollingMethod.Continous)
          {
            uint localityConnectionOid;
            // A missing or non-numeric reference leaves localityConnectionOid at 0, which then
            // matches only a connection whose OID is 0.
            UInt32.TryParse(locality["LokalitetsForbindelse_OID"]?.ToString(), out localityConnectionOid);

            // Searches the in-memory list, which includes clones added for earlier localities. An
            // OID that does not parse throws here and drops this locality into the catch.
            IRawBaseTypeObject oldLocalityConnection =
              localityConnections.Where(lc => UInt32.Parse(lc["OID"].ToString()) == localityConnectionOid).FirstOrDefault();
            if (oldLocalityConnection != null)
            {
              if (int.Parse(oldLocalityConnection["ForbindelsesMetode"].ToString()) ==
                  (int)LocalityConnectionType.Ip)
              {
                var result = RawDataLayerWrapped.GetNextOid(out long newLocalityConnectionOid, "LokalitetsForbindelser",
                  (uint)UniLockObjectType.LocalityConnection);

                // If no new OID is issued, the locality keeps its old connection.
                if (result.IsOk)
                {
                  // Built from the old connection row, with OID replaced by the new value and
                  // PollingAktiv forced to true.
                  IRawBaseTypeObject newLocalityConnection =
                    new RawBaseTypeObject(
                      (uint)UniLockObjectType.LocalityConnection,
                      oldLocalityConnection as RawBaseTypeObject)

                    {
                      ["OID"] = newLocalityConnectionOid,
                      ["PollingAktiv"] = true,
                    };

                  locality["LokalitetsForbindelse_OID"] = newLocalityConnectionOid;
                  // The loop enumerates localities, so adding to the connection collection does
                  // not disturb it; later steps and the save treat the clone like a loaded row.
                  localityConnections.Add(newLocalityConnection);
                }
              }
            }
          }
        }
        catch (Exception e)
        {
          SyvotoTrace.Tracer.TraceWarning(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo(e.Message));
        }
      }
    }

    /// <summary>
    /// Polling methods are sett according to Localities
    /// </summary>
    /// <param name="localityConnections">raw localityconnection objects</param>
    /// <param name="localities">raw locality objects</param>
    void MoveLocalityPollingMethodToLocalityConnection(IRawBaseTypeObjects localityConnections, IRawBaseTypeObjects localities)
    {
      // The default runs first, so a connection that no locality references keeps Continous; the
      // second step overwrites every connection that is referenced.
      SetPollingMethodDefaultValue(localityConnections);
      SetLocalityConnectionPollingMethod(localityConnections, localities);
    }

    /// <summary>
    /// If several localities reference one connection, the last one enumerated sets its
    /// PollingMetode. A reference that does not parse throws inside the lambda, and that locality
    /// is logged and skipped.
    /// </summary>
    void SetLocalityConnectionPollingMethod(IRawBaseTypeObjects localityConnections, IRawBaseTypeObjects localities)
    {
      foreach (IRawBaseTypeObject locality in localities)
      {
        try
        {
          IRawBaseTypeObject rawLocalityConnection =
            localityConnections.Where(lc => UInt32.Parse(lc["OID"].ToString()) == UInt32.Parse(locality["LokalitetsForbindelse_OID"].ToString())).FirstOrDefault();
          
          if (rawLocalityConnection != null)
          {
            // The raw PollingType value is copied as it is, before the column is dropped.
            rawLocalityConnection["PollingMetode"] = locality["PollingType"];
          }
        }
        catch (Exception e)
        {
          SyvotoTrace.Tracer.TraceWarning(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo(e.Message));
        }
      }
    }
    void SetPollingMethodDefaultValue(IRawBaseTypeObjects localityConnections)
    {
      foreach (IRawBaseTypeObject rawLocalityConnection in localityConnections)
      {
        try
        {
          rawLocalityConnection["PollingMetode"] = (int)PollingMethod.Continous;
        }
        catch (Exception e)
        {
          SyvotoTrace.Tracer.TraceWarning(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo(e.Message));
        }
      }
    }

    /// <summary>
    /// Each row is saved with an OID equality condition, including the clones appended during
    /// cloning.
    /// </summary>
    void SaveDomLocalityConnections(IRawBaseTypeObjects rawLocalityConnections)
    {
      foreach (IRawBaseTypeObject rawLocalityConnection in rawLocalityConnections)
      {
        Syvoto.SharedLibrary.Sql.ISqlCondition sqlCondition = Syvoto.SharedLibrary.Sql.SqlCompareCondition.Equals("OID",
          rawLocalityConnection["OID"].ToString());

        this.RawDataLayerWrapped.SaveBaseTypeObject(rawLocalityConnection, this.DatabaseType, "LokalitetsForbindelser", sqlCondition.ToString());
      }
    }
    void SaveDomLocalities(IRawBaseTypeObjects rawLocalities)
    {
      foreach (IRawBaseTypeObject rawLocality in rawLocalities)
      {
        Syvoto.SharedLibrary.Sql.ISqlCondition sqlCondition = Syvoto.SharedLibrary.Sql.SqlCompareCondition.Equals("OID",
          rawLocality["OID"].ToString());

        this.RawDataLayerWrapped.SaveBaseTypeObject(rawLocality, this.DatabaseType, "Lokaliteter", sqlCondition.ToString());
      }
    }

    void DeleteUnusedGeneralElements()
    {
      // Deletes the general elements whose GeneralElementType is Status, the rows that
      // GetKnownLocalityConnections read into PollingAktiv.
      this.RawDataLayerWrapped.DeleteBaseTypeObjects(this.DatabaseType, "GeneralElement", "GeneralElementType", (int)GeneralElementType.Status);
    }

    void RemoveForeignKeyFromSecurityV2()
    {
      SchemaManipulator.DropForeignKeys(DatabaseType, "Security_V2", "FK_Security_V2");
    }
  }
}
