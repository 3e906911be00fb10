#region Using directives

using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.System;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DatabaseAccess;
#endregion Using directives

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
  public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase
  {
    #region Lokalitets nummer

    public UniLockDBResult LoadLokalitetsNumre(out List<dbLokalitetsNummer> lokalitetsNummerList, long lokalitetsOID)
    {
      var dbResult = UniLockDBResult.Error;
      var objecType = UniLockObjectType.Lokalitetsnummer;
      var functionName = $"(LoadLokalitetsNumre) - Lokalitets_OID: {lokalitetsOID}";
      lokalitetsNummerList = new List<dbLokalitetsNummer>();

      // An OID of 0 is rejected and returns Error with an empty list, without going to the
      // database.
      if (lokalitetsOID == 0)
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadLokalitetsNumre  {0}  Lokalitet_OID: {1}", ULServerStringResources.DataLayerManagerType_Trace9, lokalitetsOID);
        return dbResult;
      }

      var tableName = UTDatabase.TableNameFromType(objecType, false);

      var sqlString = string.Format("SELECT * FROM {0} WHERE LokalitetID={1}", tableName, lokalitetsOID);
      List<dbBaseType> dbBaseTypeList;
      dbResult = ExecuteReaderAndCreateObjects(out dbBaseTypeList, DatabaseType.Data, objecType, sqlString, functionName);

      if (dbResult == UniLockDBResult.OK)
      {
        var levelObjectIdSet = new Dictionary<long, HashSet<long>>();
        bool hasDuplicates = false;
        foreach (dbLokalitetsNummer lokNummer in dbBaseTypeList)
        {
          HashSet<long> objectIdSet;
          // Records are grouped by Slags. ObjektOid and ObjektNummer share one set per Slags, so a
          // value counts as a duplicate whether it was seen before as an OID or as a number.
          if (!levelObjectIdSet.TryGetValue((uint)lokNummer.Slags, out objectIdSet))
          {
            objectIdSet = new HashSet<long>();
          }

          // The first record wins. A later record whose OID or number is already in the set is
          // left out of the returned list.
          if (!objectIdSet.Contains(lokNummer.ObjektOid) && !objectIdSet.Contains(lokNummer.ObjektNummer))
          {
            lokalitetsNummerList.Add(lokNummer);
            objectIdSet.Add(lokNummer.ObjektOid);
            objectIdSet.Add(lokNummer.ObjektNummer);
          }
          else
          {
            SyvotoTrace.Tracer.TraceError($"DataLayerManager::LoadLokalitetsNumre - Dublet af ObjektID:{lokNummer.ObjektOid} eller ObjektNummer:{lokNummer.ObjektNummer}");
            hasDuplicates = true; // A duplicate has been detected, all found must be written back
          }
          // A new set is only stored in the dictionary here. This line must run after TryGetValue,
          // or the first record of each Slags would not be remembered.
          levelObjectIdSet[(uint)lokNummer.Slags] = objectIdSet;
        }

        // Only the records kept in the list are written back. The skipped duplicates are not
        // passed to SaveLokalitetsNumre.
        if (hasDuplicates)// A duplicate dbLokalitetsNummer has been detected: All dbLokalitetsNummer on this 
        {
          foreach (var lokNummer in lokalitetsNummerList) // Moving back all elements that has been read without an error
          {
            SaveLokalitetsNumre(lokNummer);
          }

        }
      }

      return dbResult;
    }

    #endregion Lokalitets nummer

    #region License

    public UniLockDBResult SaveLicense(dbLicense licenseToSave) // Meaning to save OR update the license
    {
      const UniLockObjectType objectType = UniLockObjectType.License;
      var tabelName = UTDatabase.TableNameFromType(objectType);

      var dbLicenseList = new List<dbLicense>();
      var sqlString =
        $"SELECT * FROM {tabelName}";

      var currentDateTime = DateTime.Now;
      DbDataReader dataReader = null;
      UniLockDBResult dbResult;
      try
      {
        dbResult = ExecuteReader(out dataReader, DatabaseType.Data, sqlString, "SaveLicenseNumber");
        if (dataReader != null)
        {
          while (dataReader.Read())
          {
            dbBaseType dbObject;
            CreateObjectFromRow(out dbObject, dataReader, UniLockObjectType.License);
            if ((dbObject as dbLicense) is dbLicense dbLic)
            {
              // Activating the incoming licence makes every stored licence inactive before the
              // table is rewritten. This leaves the incoming one as the only active record.
              if (licenseToSave.Active)
              {
                dbLic.Active = false;
              }

              dbLicenseList.Add(dbLic);
            }
          }
        }
      }
      finally
      {
        CloseReader(dataReader);
      }

      var hasBlaceNumberIsDaysLeft = false;

      var savedLicense = dbLicenseList.FirstOrDefault(n => n.LicenseNumber == licenseToSave.LicenseNumber);

      if (savedLicense != null)
      {
        // Every record except the one being saved is kept, so the saved licence is rebuilt from
        // licenseToSave and appended once. A matching licence number therefore never ends up
        // duplicated in the rewritten table.
        dbLicenseList = dbLicenseList.Where(l => l.LicenseNumber != savedLicense.LicenseNumber).ToList();

        // Fewer days left than already stored is read as the days counter being reset. Only then
        // are the remaining days of the other licences counted down below.
        if (licenseToSave.NumberOfDaysLeft < savedLicense.NumberOfDaysLeft)
        {
          // There are some case that the database has been reinstalled between two license save
          hasBlaceNumberIsDaysLeft = true;
        }

        savedLicense = new dbLicense(licenseToSave);
        savedLicense.Active = licenseToSave.Active;
        dbLicenseList.Add(savedLicense);

      }
      else // Save new record
      {
        // A licence number not seen before is always stored as active, and its install and demo
        // start times are stamped with the time of this call. Any value passed in for these is
        // overwritten.
        licenseToSave.Active = true;
        licenseToSave.InstallDateTime = currentDateTime;
        licenseToSave.DemoStartDate = currentDateTime;

        dbLicenseList.Add(licenseToSave);
      }

      foreach (var lic in dbLicenseList)
      {
        if (hasBlaceNumberIsDaysLeft && lic.NumberOfDaysLeft > 0)
        {
          // The count goes down at most once per calendar day, because DemoLastDateUsed is moved
          // to now. Example: last used yesterday with 10 days left gives 9; a second save the same
          // day leaves 9.
          if (lic.DemoLastDateUsed.Date < currentDateTime.Date) // Only one time a day
          {
            lic.NumberOfDaysLeft--;
            lic.DemoLastDateUsed = DateTime.Now;
          }
        }
      }
      // Delete all licenses

      if (dbLicenseList.Count <= 0)
      {
        return dbResult;
      }

      try
      {
        // The whole licence table is emptied and then refilled from dbLicenseList by a bulk copy.
        // If the bulk copy throws after the delete, the table stays empty and the error is
        // returned.
        dbResult = DeleteBaseTypeObjects(objectType, "", 0);

        var dataTable = dbLicense.GetDataTable();
        foreach (dbLicense aLicense in dbLicenseList)
        {
          var aRow = dataTable.NewRow();
          foreach (var keyValuePair in aLicense.m_ColumnNameObjects)
          {
            var columnObject = keyValuePair.Value;
            // Unsigned values are cast to int before they go into the DataTable. A uint above
            // int.MaxValue wraps to a negative number, for example 4294967295 becomes -1.
            if (columnObject is uint)
            {
              var tmpInt = (int)((uint)columnObject);
              columnObject = tmpInt;
            }
            else if (columnObject is int)
            {
              var tmpInt = (int)columnObject;
              columnObject = tmpInt;
            }
            
            aRow[keyValuePair.Key] = columnObject;
          }

          dataTable.Rows.Add(aRow);
        }

        using (var bulkCopy = new SqlBulkCopy(DatabaseConnectionProvider.DataDbConnectionString))
        {
          bulkCopy.DestinationTableName = UTDatabase.TableNameFromType(objectType);

          // The bulk copy opens its own connection from the connection string. It does not share a
          // transaction with the delete above.
          bulkCopy.WriteToServer(dataTable);
          bulkCopy.Close();
        }
      }
      catch (Exception ex)
      {
        dbResult = UniLockDBResult.Error;
        dbResult.Exception = ex;
        SyvotoTrace.Tracer.TraceError("DataManipulatorMssql::SaveLicense  {0}", ex.Message);
      }

      return dbResult;
    }

    /// <summary>
    /// Loads a license from the database. </summary>
    /// <param name="license">The license read from the database</param>
    /// <param name="licenseNumber">The license number of the license to load (-1 to load the active demo license)</param>
    /// <param name="licenseKey">The license key of the license to load if the license number is positive</param>
    /// <returns><see cref="UniLockDBResult.OK"/> if the record has been read; otherwise something else.</returns>
    /// <seealso cref="UniLockDBResult" cat="Category" />
    public UniLockDBResult LoadLicense(out dbLicense license, int licenseNumber, int licenseKey)
    {
      license = new dbLicense();

      const UniLockObjectType objectType = UniLockObjectType.License;

      List<dbBaseType> objList; // read from database
      string sqlString;
      UniLockDBResult dbResult;
      
      // A non-negative number selects the row that matches both the number and the key. A negative
      // number selects the demo licence.
      if (licenseNumber >= 0)
      {
        sqlString = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} WHERE LicenseNumber={licenseNumber} AND LicenseKey={licenseKey}";
        dbResult = ExecuteReaderAndCreateObjects(out objList, DatabaseType.Data, objectType, sqlString, "LoadLicense");
      }
      else // load the only demo license (if there is one)
      {
        sqlString = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} WHERE Active='true'";

        dbResult = ExecuteReaderAndCreateObjects(out objList, DatabaseType.Data, objectType, sqlString, "LoadLicense");
        // The fallback scan only runs when the query for the active licence succeeded with no
        // rows. A null list skips it.
        if (objList != null && objList?.Count == 0) 
        {
          // The normal demo license was not found, looking for an expired license
          sqlString = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)}";
          dbResult = ExecuteReaderAndCreateObjects(out objList, DatabaseType.Data, objectType, sqlString, "LoadLicense");
          if (objList != null && objList.Any())
          {
            var cast = objList.Cast<dbLicense>();
            // The list is cleared after the licences are projected into licenseArray with ToArray.
            // From here on it only collects the chosen fallback licence.
            objList.Clear();
            var licenseArray = cast as dbLicense[] ?? cast.ToArray();
            var demoEnableList = licenseArray.Where(x => x.Active).ToList();
            if (demoEnableList.Any())
            {
              // We want only one demo license
              foreach (var l in demoEnableList)
              {
                // When looking for the demo licence, a record with LicenseNumber 0 is never
                // picked.
                if (l.LicenseNumber == 0)
                {
                  continue; // Special case: there may be a license record with LicenseNumber=0 (that is NOT the demo license)
                }

                objList.Add(l);
                break;
              }
            }
            
            // An active licence is preferred. An inactive one is taken only when no active licence
            // other than number 0 exists.
            if (!objList.Any())
            {
              // There was no 'active' demo license, looking for an non-active license instead
              var demoDisableList = licenseArray.Where(x => !x.Active).ToList();
              if (demoDisableList.Any())
              {
                foreach (var l in demoDisableList)
                {
                  if (l.LicenseNumber == 0)
                  {
                    continue; // Special case: there may be a license record with LicenseNumber=0 (that is NOT the demo license)
                  }

                  objList.Add(l);
                  break;
                }
              }
            }
          }
        }
      }


      // OK with no rows becomes EmptyResultSet. In that case license stays a new empty dbLicense
      // and is never null.
      if (dbResult == UniLockDBResult.OK) // Found normal licence
      {
        if (objList != null)
        {
          if (objList.Count > 0)
          {
            license = objList[0] as dbLicense;
          }
          else
          {
            dbResult = UniLockDBResult.EmptyResultSet; // Set the licence file on UI as not activated                        
          }
        }
        else
        {
          dbResult = UniLockDBResult.EmptyResultSet; // Set the licence file on UI as not activated                        
        }
      } // success
      return dbResult;
    }

    #endregion License

    #region WindowSetup

    public UniLockDBResult DeleteWindowsSetupForOperator(long operatorOID)
    {
      var dbResult = UniLockDBResult.Error;

      try
      {
        // Get the ProgramSetup records of the operator
        const UniLockObjectType tableConst = UniLockObjectType.Program_opsaetning;

        var sqlString = $"SELECT * FROM {UTDatabase.TableNameFromType(tableConst)} WHERE Operatoer_OID={operatorOID}";

        List<dbBaseType> dbBaseTypeList;

        dbResult = ExecuteReaderAndCreateObjects(out dbBaseTypeList, DatabaseType.Data, tableConst, sqlString, "");
        if (dbResult == UniLockDBResult.OK)
        {
          // Delete all elements in the VinduesListe table associated to this ProgramSetup
          var oidList = new List<long>();
          foreach (var dbBaseType in dbBaseTypeList)
          {
            if (dbBaseType is dbProgramSetup setup)
            {
              oidList.Add(setup.OID);
            }
          }

          // The window list rows are deleted before the ProgramSetup rows they point to. This
          // ordering means the OIDs are still known when those deletes run.
          foreach (var oid in oidList)
          {
            // The OID is cast to uint for the SQL text. A value above uint.MaxValue would wrap to
            // a different number.
            uint u = (uint)oid;
            sqlString =
              $"DELETE FROM {UTDatabase.TableNameFromType(UniLockObjectType.VinduesListe)} WHERE ProgramOpsaetnings_OID={u}";
            ExecuteNonQuery(out var rowsAffected, DatabaseType.Data, sqlString, "DeleteWindowsSetupForOperator - VinduesListe");
          }

          // Delete all ProgramSetup for operatoren
          sqlString =
            $"DELETE FROM {UTDatabase.TableNameFromType(tableConst)} WHERE Operatoer_OID={operatorOID}";
          // If the first query fails, nothing is deleted and its result is returned.
          ExecuteNonQuery(out var rowsAffected1, DatabaseType.Data, sqlString, "DeleteWindowsSetupForOperator - ProgramSetup");
        }
      }
      catch (Exception ex)
      {
        dbResult.Exception = ex;
        SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteWindowsSetupForOperator  Exception  {0} ", ex.Message);
      }

      return dbResult;
    }

    public UniLockDBResult SaveProgramSetup(out long programSetupOid, dbProgramSetup programSetup)
    {
      const UniLockObjectType objectType = UniLockObjectType.Program_opsaetning;
      programSetupOid = 0;
      var functionName = $"SaveProgramSetup - ProgramNumber: {programSetup.ProgramNumber}, PCName: {programSetup.PCNavn}, OperatorOID: {programSetup.OperatorOid}";
      // The trailing blanks are trimmed before the existence check, so a name with trailing blanks
      // and the same name without them match the same record.
      programSetup.PCNavn = programSetup.PCNavn.TrimEnd(' ');    // The PC name might end with blanks - delete them

      var dbResult = SpecializedObjectExist(programSetup, objectType, out bool programSetupExist);
      if (dbResult.IsOk)
      {
        if (programSetupExist)
        {
          List<dbBaseType> dbBaseTypeList;
          //  Find an existing record
          var sqlString = programSetup.GetSelectSqlString(UTDatabase.TableNameFromType(objectType));
          dbResult = ExecuteReaderAndCreateObjects(out dbBaseTypeList, DatabaseType.Data, objectType, sqlString, string.Empty);
          // When the setup exists but the select returns no rows, programSetupOid stays 0 while
          // the result can still be OK.
          if (dbResult.IsOk && dbBaseTypeList.Count > 0)
          {
            programSetupOid = ((dbProgramSetup)dbBaseTypeList[0]).OID;
          }
        }
        else if (GetNextOid(out programSetupOid, UniLockObjectType.Program_opsaetning).IsOk) // Save a new record
        {
          programSetup.OID = programSetupOid;

          var sqlString = $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {ValuelistFromType(objectType, programSetup, UpdateOrInsert.Insert)}";

          dbResult = ExecuteNonQuery(out var _, DatabaseType.Data, sqlString, functionName);
        }
      }

      return dbResult;
    }

    UniLockDBResult IDataManipulator.SaveActiveWindows(dbProgramSetup programSetup, List<dbAktivVindue> activeWindows)
    {
      const UniLockObjectType objectType = UniLockObjectType.Program_opsaetning;
      var functionName = $"(SaveVinduesPosition - ProgramNumber: {programSetup.ProgramNumber}, PCName: {programSetup.PCNavn}, OperatorOID: {programSetup.OperatorOid}";
      programSetup.PCNavn = programSetup.PCNavn.TrimEnd(' ');    // The PC name might end with blanks - delete them

      var dbResult = SpecializedObjectExist(programSetup, objectType, out bool programSetupExist);
      if (dbResult != UniLockDBResult.OK)
      {
        return dbResult;
      }

      long programSetupOID = 0; // Save this for the VinduesListe objects

      if (programSetupExist)
      {
        List<dbBaseType> dbBaseTypeList;
        //  Find an existing record
        var sqlString = programSetup.GetSelectSqlString(UTDatabase.TableNameFromType(objectType));
        dbResult = ExecuteReaderAndCreateObjects(out dbBaseTypeList, DatabaseType.Data, UniLockObjectType.Program_opsaetning, sqlString, "");
        if (dbResult == UniLockDBResult.OK)
        {
          if (dbBaseTypeList.Count > 0)
          {
            programSetupOID = ((dbProgramSetup)dbBaseTypeList[0]).OID;
          }
        }
      }
      else if (GetNextOid(out programSetupOID, UniLockObjectType.Program_opsaetning).IsOk) // Save a new record
      {
        programSetup.OID = programSetupOID;

        var sqlString = $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {ValuelistFromType(objectType, programSetup, UpdateOrInsert.Insert)}";

        dbResult = ExecuteNonQuery(out var _, DatabaseType.Data, sqlString, functionName);
      }

      // Windows are only saved once an OID has been found or created. With an OID of 0 they are
      // skipped and the result of the setup step is returned.
      if (programSetupOID != 0)// Save the windows
      {
        dbResult = SaveActiveWindows(programSetupOID, activeWindows);
      }
      return dbResult;
    }

    public UniLockDBResult LoadActiveWindows(dbProgramSetup programSetup, out List<dbAktivVindue> activeWindows)
    {
      activeWindows = new List<dbAktivVindue>();
      var dbResult = UniLockDBResult.Error;

      // LoadProgramSetupOid sets programSetup.OID. When it finds no record, the result is Error
      // and activeWindows is an empty list.
      if (LoadProgramSetupOid(programSetup)) // Modify OID in objects, Return true if a record has been found
      {
        dbResult = LoadActiveWindows(programSetup.OID, out activeWindows);
      }
      return dbResult;
    }

    #endregion WindowSetup

    #region Screensaver alarm

    public UniLockDBResult SaveScreenAlarms(long controlPointOid, ScreenAlarmContainer alarmContainer)
    {
      // An empty container still returns OK after the existing rows are deleted.
      var dbResult = UniLockDBResult.OK;

      // First delete existing records
      DeleteBaseTypeObjects(DatabaseType.Data, UniLockObjectType.ControlPointScreenAlarm,
        $"ControlPointOid={controlPointOid}");

      foreach (dbControlPointScreenAlarm screenAlarm in alarmContainer.ScreenAlarms)
      {
        dbResult = SaveBaseTypeObject(screenAlarm, false);
        // Saving stops at the first alarm that fails. Alarms saved before it stay in the database.
        if (!dbResult.IsOk)
        {
          break;
        }
      }
      return dbResult;
    }

    public UniLockDBResult LoadScreenAlarms(long controlPointOid, out ScreenAlarmContainer alarmContainer)
    {
      alarmContainer = new ScreenAlarmContainer(16);
      UniLockDBResult dbResult;

      var functionName = $"DataLayerManagerType:LoadScreenAlarms Oid={controlPointOid}";
      try
      {
        var sqlString = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.ControlPointScreenAlarm)} WHERE ControlPointOid={controlPointOid}";
        dbResult = ExecuteReaderAndCreateObjects(out var dbBaseTypeList, DatabaseType.Data, UniLockObjectType.ControlPointScreenAlarm, sqlString, functionName);
        if (dbResult.IsOk)
        {
          // The foreach casts each element to dbControlPointScreenAlarm. An element of another
          // type throws InvalidCastException, which the catch turns into Error.
          foreach (dbControlPointScreenAlarm dbScreenAlarm in dbBaseTypeList)// Copy the alarms into the container
          {
            if (dbScreenAlarm != null)
            {
              alarmContainer.AddScreenAlarm(dbScreenAlarm);
            }
          }
        }
      }
      catch (Exception ex)
      {
        dbResult = UniLockDBResult.Error;
        dbResult.Exception = ex;
        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadScreenAlarms  Exception  {0}", ex.Message);
      }

      return dbResult;
    }

    #endregion Screensaver alarm

    /// <summary>
    /// Saves the <paramref name="baseTypeObj"/> to the database if <paramref name="checkExist"/> is <c>true</c> and no base type object with the same type and primary key value exists.
    /// </summary>
    /// <param name="baseTypeObj">Objekt there must be stored in the database</param>
    /// <param name="checkExist">When <c>true</c> it is checked that exactly the <paramref name="baseTypeObj"/> does not already exist in the database.</param>
    /// <remarks>The object to save must have a correct primary key.</remarks>
    /// <returns>If the object could not be saved, then the return value contains an error code</returns>
    public UniLockDBResult SaveBaseTypeObject(dbBaseType baseTypeObj, bool checkExist)
    {
      var dbResult = UniLockDBResult.Error;

      if (baseTypeObj == null)
      {
        SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveBaseTypeObject  {0}  BaseTypeObj", ULServerStringResources.DataLayerManagerType_Trace5);
        return dbResult;
      }

      var objectType = baseTypeObj.ObjectType;
      var functionName = $"(SaveBaseTypeObject - ObjectType: {baseTypeObj.ObjectType}";

      bool recordExist;
      if (checkExist)
      {
        dbResult = SpecializedObjectExist(baseTypeObj, baseTypeObj.ObjectType, out recordExist);
      }
      else
      {
        recordExist = false;
        dbResult = UniLockDBResult.OK;
      }

      // When checkExist is true, an existing record gives NotUnique and nothing is written.
      if (dbResult.IsOk)
      {
        if (recordExist == false)
        {
          string sqlString;

          // The lock is held on the object while its values are turned into SQL text, so these
          // values are read under the lock.
          lock (baseTypeObj)
          {
            sqlString = $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {ValuelistFromType(objectType, baseTypeObj, UpdateOrInsert.Insert)}";
          }

          dbResult = ExecuteNonQuery(out var _, DatabaseType.Data, sqlString, functionName);
        }
        else
        {
          dbResult = UniLockDBResult.NotUnique;
          SyvotoTrace.Tracer.TraceWarning("DataLayerManager::SaveBaseTypeObject - BaseTypeObj {0} already exists. Not saved ", baseTypeObj);
        }
      }

      return dbResult;
    }
    /// <summary>
    /// Load a record (object) from the database with a certain OID
    /// </summary>
    /// <param name="oidField">Name of the OID column to search in</param>
    /// <param name="objectOid">The OID to the business object</param>
    /// <param name="objectBaseType">BaseTypeObject the record is to be read into.</param>
    /// <returns>If the object could not be found, then the return value contains an error code</returns>
    public UniLockDBResult LoadBaseTypeObject(string oidField, long objectOid, ref dbBaseType objectBaseType)
    {
      var dbResult = UniLockDBResult.Error;

      var functionName = $"(LoadBaseTypeObject - oidField: {oidField} objectOid: {objectOid}";
      // The column name is inserted into the SQL as given, and the type of objectBaseType picks
      // the table, so objectBaseType must not be null.
      var sqlString = $"SELECT * FROM {UTDatabase.TableNameFromType(objectBaseType.ObjectType)} WHERE {oidField} = {objectOid}";

      DbDataReader sqlReader = null;
      try
      {
        dbResult = ExecuteReader(out sqlReader, DatabaseType.Data, sqlString, functionName);
        if (dbResult == UniLockDBResult.OK)
        {
          // When no row matches, the result stays OK and objectBaseType is left unchanged. Callers
          // cannot tell from the result alone that nothing was found.
          if (sqlReader.Read())
          {
            dbBaseType readObject;
            CreateObjectFromRow(out readObject, sqlReader, objectBaseType.ObjectType);
            objectBaseType = readObject;
          }
        }
      }
      finally
      {
        CloseReader(sqlReader);
      }

      return dbResult;
    }
  }   // class
} // namespace
