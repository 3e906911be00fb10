/*
 * Migrates locality connections, deprecated object type values and exception periods in the data
 * database. One group of steps moves locality connection data into an OID-keyed
 * LokalitetsForbindelser table that Lokaliteter references through a new foreign key. Another
 * replaces the deprecated value ID_KORT_DESIGN with UniLockObjectType.ID in operator rights and
 * window setup tables, and a third copies time-table and shared exceptions into ExceptionList. All
 * rows are read and written through RawDataLayerWrapped as loosely typed raw objects indexed by
 * column name, while schema changes go through SchemaManipulator. The locality steps rely on
 * in-memory copies loaded before PostDataLoadTableModifications drops ForbindelsesNummer and
 * ForbindelsesType, because SaveDOMLocalityConnections still reads those values afterwards.
 */
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Syvoto.SharedLibrary;
    using Syvoto.SharedLibrary.Sql;
    using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

    internal partial class DatabaseMaintenanceFactory : DatabaseMaintenanceBase, IDatabaseMaintenanceFactory
    {
        /// <summary>
        /// Gate for the locality connection update: it reports work to do only while Lokaliteter
        /// lacks LokalitetsForbindelse_OID, so once PreDataLoadTableModifications has added that
        /// column this returns false and the update is not repeated.
        /// </summary>
        private bool MaintainDataDB_20140924_ExecuteUpdate(DatabaseType dbType)
        {
            return !SchemaManipulator.ExistingColumn(dbType, "Lokaliteter", "LokalitetsForbindelse_OID");
        }

        private void MaintainDataDB_20140924_PreDataLoadTableModifications(DatabaseType dbType)
        {
            // Adds the link column before any data is loaded, so the loaded locality objects carry
            // a LokalitetsForbindelse_OID slot that SaveDOMLocalityConnections can fill in.
            SchemaManipulator.AddColumns(
                dbType,
                "Lokaliteter",
                new ColumnSetup("LokalitetsForbindelse_OID", ULDataType.Int, true, false, null, null));
        }

        private void MaintainDataDB_20140924_LoadRawLocalityConnectionsAndLocalitiesObjectData(
            out IRawBaseTypeObjects rawLocalityConnections,
            out IRawBaseTypeObjects rawLocalities,
            DatabaseType dbType)
        {
            // Both tables are loaded while they still have their old columns; later steps match
            // localities to connections on ForbindelsesType/ForbindelsesMetode and
            // ForbindelsesNummer, which are dropped from the tables afterwards.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalityConnections, 22, dbType, "LokalitetsForbindelser");
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalities, 21, dbType, "Lokaliteter");
        }

        private void MaintainDataDB_20140924_ModifyContinuousIPLocalities(
            IRawBaseTypeObjects rawLocalities,
            ref bool requiresLocalityConnectionForIpLocalities)
        {
            // Only the in-memory locality objects are changed here; nothing is written to the
            // database in this loop.
            foreach (IRawBaseTypeObject rawLocality in rawLocalities)
            {
                LocalityConnectionMethod localityConnectionMethod;
                // The return value of the parse is ignored, so a value that does not parse leaves
                // whatever the out parameter was set to and the locality is then judged on that
                // value.
                rawLocality["ForbindelsesType"].TryGetParsedEnumValue(out localityConnectionMethod);

                PollingMethod pollingMethod;
                rawLocality["PollingType"].TryGetParsedEnumValue(out pollingMethod);

                // A locality on the local network with no polling is moved to connection number 1,
                // and the flag tells the next two steps that such a connection may be needed; the
                // flag is only ever set to true here, never reset.
                if (localityConnectionMethod == LocalityConnectionMethod.LocalNetwork &&
                    pollingMethod == PollingMethod.None)
                {
                    rawLocality["ForbindelsesNummer"] = 1;
                    requiresLocalityConnectionForIpLocalities = true;
                }
            }
        }

        private void MaintainDataDB_20140924_ValidateLocalityConnectionForIPLocalitiesRequirement(
            IRawBaseTypeObjects rawLocalityConnections,
            ref bool addNewLocalityConnectionForIpLocalities)
        {
            // Runs only when ModifyContinuousIPLocalities found at least one matching locality;
            // otherwise the flag stays false and no connection is added.
            if (addNewLocalityConnectionForIpLocalities)
            {
                foreach (IRawBaseTypeObject rawLocalityConnection in rawLocalityConnections)
                {
                    LocalityConnectionMethod methodOfLocalityConnection;
                    rawLocalityConnection["ForbindelsesMetode"].TryGetParsedEnumValue(out methodOfLocalityConnection);

                    // Any existing connection whose method is LocalNetwork is enough to cancel
                    // adding a new one; the loop stops at the first such connection.
                    if (methodOfLocalityConnection == LocalityConnectionMethod.LocalNetwork)
                    {
                        addNewLocalityConnectionForIpLocalities = false;
                        break;
                    }
                }
            }
        }

        private void MaintainDataDB_20140924_AddNewLocalityConnectionForIPLocalities(
            IRawBaseTypeObjects rawLocalityConnections,
            bool addNewLocalityConnectionForIpLocalities)
        {
            if (addNewLocalityConnectionForIpLocalities)
            {
                // The new object is built with the same field list as the loaded connections, so
                // it fits the collection it is added to and is saved together with the loaded ones
                // in SaveDOMLocalityConnections.
                IRawBaseTypeObject newRawLocalityConnection = new RawBaseTypeObject(
                    22,
                    rawLocalityConnections.Fields);

                // Method LocalNetwork with number 1 is the pair that SaveDOMLocalityConnections
                // matches against, so the localities set to number 1 in
                // ModifyContinuousIPLocalities get linked to this connection when it is saved.
                newRawLocalityConnection["ForbindelsesMetode"] = LocalityConnectionMethod.LocalNetwork;
                newRawLocalityConnection["ForbindelsesNummer"] = 1;
                newRawLocalityConnection["COMPort"] = 1;
                newRawLocalityConnection["ModemOpsaetning_OID"] = 0;
                
                rawLocalityConnections.Add(newRawLocalityConnection);
            }
        }

        private void MaintainDataDB_20140924_DeleteDOMLocalityConnections(DatabaseType dbType)
        {
            // Removes the stored connection rows through the data layer; the copies loaded earlier
            // stay in memory and are written back by SaveDOMLocalityConnections once the table has
            // its OID key.
            RawDataLayerWrapped.DeleteBaseTypeObjects(dbType, "LokalitetsForbindelser", string.Empty, 0);
        }

        private void MaintainDataDB_20140924_PostDataLoadTableModifications(DatabaseType dbType)
        {
            // ForbindelsesNummer and PollingAktiv are dropped from the connection table; the
            // mapping in SaveDOMLocalityConnections copies neither of them.
            SchemaManipulator.DropColumns(
                dbType,
                "LokalitetsForbindelser",
                new List<string> { "ForbindelsesNummer", "PollingAktiv" });

            // The OID column must exist before it can become the primary key, and the primary key
            // must exist before Lokaliteter can reference it, so these three calls depend on this
            // order.
            SchemaManipulator.AddColumns(
                dbType,
                "LokalitetsForbindelser",
                new ColumnSetup("OID", ULDataType.Int, false, false, null, null));

            SchemaManipulator.AddPrimaryKey(
                dbType,
                "LokalitetsForbindelser",
                new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("LokalitetsForbindelser"), "OID"));

            // The old link columns on Lokaliteter are dropped only after the data was loaded,
            // since SaveDOMLocalityConnections still needs their in-memory values to decide which
            // connection each locality belongs to.
            SchemaManipulator.DropColumns(
                dbType,
                "Lokaliteter",
                new List<string> { "ForbindelsesNummer", "ForbindelsesType" });

            // Links Lokaliteter.LokalitetsForbindelse_OID to LokalitetsForbindelser.OID with the
            // Restrict and SetNull actions given, under the default name built from the two table
            // names.
            ForeignKeySetup foreignKeySetup = new ForeignKeySetup(
                ULForeignKeyAction.Restrict,
                ULForeignKeyAction.SetNull,
                ForeignKeySetup.GetDefaultName("Lokaliteter", "LokalitetsForbindelser"),
                "LokalitetsForbindelse_OID",
                "LokalitetsForbindelser",
                "OID");

            SchemaManipulator.AddForeignKeys(dbType, "Lokaliteter", foreignKeySetup);
        }

        private void MaintainDataDB_20140924_SaveDOMLocalityConnections(
            IRawBaseTypeObjects rawLocalityConnections,
            IRawBaseTypeObjects rawLocalities,
            DatabaseType dbType)
        {
            List<string> tableAttributeNames;
            // Reads the column list after the schema change, so each mapped object has the new
            // layout, including OID, and not the columns that were dropped.
            RawDataLayerWrapped.GetSchema(out tableAttributeNames, dbType, "LokalitetsForbindelser");

            foreach (IRawBaseTypeObject rawLocalityConnection in rawLocalityConnections)
            {
                // Map objekttype->tabelkolonnenavn og datatype
                IRawBaseTypeObject rawLocalityConnectionMapped = new RawBaseTypeObject(22, tableAttributeNames);

                // Only method, COM port and modem setup are copied; other values on the loaded
                // connection are not carried into the new row.
                rawLocalityConnectionMapped["ForbindelsesMetode"] = rawLocalityConnection["ForbindelsesMetode"];
                rawLocalityConnectionMapped["COMPort"] = rawLocalityConnection["COMPort"];
                rawLocalityConnectionMapped["ModemOpsaetning_OID"] = rawLocalityConnection["ModemOpsaetning_OID"];

                // Opret den forbindelse for lokaliteten, som vi lige har mappet
                uint locConOid = RawDataLayerWrapped.SaveLocalityConnection(
                    rawLocalityConnectionMapped,
                    22,
                    dbType,
                    "LokalitetsForbindelser");

                // Parsed from the source object because the mapped object lacks ForbindelsesNummer
                // and is only used for the insert.
                LocalityConnectionMethod lcMethod;
                rawLocalityConnection["ForbindelsesMetode"].TryGetParsedEnumValue(out lcMethod);

                // int.Parse on the ToString result throws when the stored value is null or not
                // numeric, which stops the migration.
                int lcNumber = int.Parse(rawLocalityConnection["ForbindelsesNummer"].ToString());

                // Every locality is checked against every connection. For example, a connection
                // with LocalNetwork and number 1 saved with OID 7 sets LokalitetsForbindelse_OID
                // to 7 on every locality whose ForbindelsesType is LocalNetwork and whose number
                // is 1; a locality matching no connection keeps its earlier value.
                foreach (IRawBaseTypeObject rawLocality in rawLocalities)
                {
                    // Find de lokaliteter, som hører til den lokalitetsforbindelse vi netop har
                    // oprettet.
                    LocalityConnectionMethod lcMethodLoc;
                    rawLocality["ForbindelsesType"].TryGetParsedEnumValue(out lcMethodLoc);

                    int lcNumberLoc = int.Parse(rawLocality["ForbindelsesNummer"].ToString());

                    // Sæt den lokalitetsforbindelse på alle relevante lokaliteter, som lige er oprettet
                    if (lcMethod == lcMethodLoc && lcNumber == lcNumberLoc)
                    {
                        // Only the in-memory locality is changed here; SaveDOMLocalities later
                        // copies this value onto the freshly loaded rows and writes them.
                        rawLocality["LokalitetsForbindelse_OID"] = locConOid;
                    }
                }
            }
        }

        private void MaintainDataDB_20140924_LoadDOMLocalities(out IRawBaseTypeObjects rawLocalities, DatabaseType dbType)
        {
            // Called again after the schema change, so these objects have the new Lokaliteter
            // layout, while the older copies still hold the OIDs assigned in
            // SaveDOMLocalityConnections.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalities, 21, dbType, "Lokaliteter");
        }

        private void MaintainDataDB_20140924_SaveDOMLocalities(
            IRawBaseTypeObjects rawLocalities,
            IRawBaseTypeObjects rawLocalitiesNew,
            DatabaseType dbType)
        {
            // A null collection of new localities means nothing is saved.
            if (rawLocalitiesNew != null)
            {
                foreach (IRawBaseTypeObject rawLocalityNew in rawLocalitiesNew)
                {
                    // The old copy is found by OID; SingleOrDefault throws if two old copies share
                    // an OID, and uint.Parse throws on a missing or non-numeric OID.
                    IRawBaseTypeObject rawLocalityOld =
                        rawLocalities.SingleOrDefault(
                            rl => uint.Parse(rl["OID"].ToString()) == uint.Parse(rawLocalityNew["OID"].ToString()));

                    // A new locality with no old counterpart is still saved, just without a
                    // connection OID copied onto it.
                    if (rawLocalityOld != null)
                    {
                        rawLocalityNew["LokalitetsForbindelse_OID"] = rawLocalityOld["LokalitetsForbindelse_OID"];
                    }

                    // The row is written under the condition OID equals the locality's own OID.
                    ISqlCondition condition = SqlCompareCondition.Equals("OID", rawLocalityNew["OID"]);

                    RawDataLayerWrapped.SaveBaseTypeObject(rawLocalityNew, dbType, "Lokaliteter", condition.ToString());
                }
            }
        }

        private void MaintainDataDB_20150506_StandardizeIdCardObjectTypeForOperatorRights(DatabaseType dbType)
        {
            IRawBaseTypeObjects rawOperatorRights;
            // All operator rights rows are loaded at once, then grouped by operator below.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawOperatorRights, 30, dbType, "OperatoerRettigheder");

            Dictionary<uint, IRawBaseTypeObjects> rawOperatorRightsByOperatorOids =
                new Dictionary<uint, IRawBaseTypeObjects>();

            foreach (IRawBaseTypeObject realObjectRight in rawOperatorRights)
            {
                // Both object type columns go through the same replacement, so a right that names
                // the deprecated value as either the main or the sub object type is rewritten to
                // UniLockObjectType.ID.
                realObjectRight["ObjectType"] = ReplaceDeprecatedUniLockObjectType(
                    realObjectRight["ObjectType"],
                    ID_KORT_DESIGN,
                    UniLockObjectType.ID);

                realObjectRight["UnderObjektType"] = ReplaceDeprecatedUniLockObjectType(
                    realObjectRight["UnderObjektType"],
                    ID_KORT_DESIGN,
                    UniLockObjectType.ID);

                // Saml data op efter operatør (efterfølgende skal de objektrettigheder, som tilhører de samme operatører, slettes og hele rigtighedsdata genskrives
                // til databasen, da der ikke er nogen ID i OperatoerRettigheder tabelen, man kan have som reference til brug ved en opdatering. Faktisk er relevante et sæt af
                // primærnøgle værdier (operatørnumeren, de to objekttyper og de to objektnumre).
                uint operatorOid = uint.Parse(realObjectRight["Operatoer_OID"].ToString());
                
                // Groups rights by operator: the first right for an operator starts a new
                // collection, and later ones are added to it.
                if (rawOperatorRightsByOperatorOids.ContainsKey(operatorOid))
                {
                    rawOperatorRightsByOperatorOids[operatorOid].Add(realObjectRight);
                }
                else
                {
                    rawOperatorRightsByOperatorOids.Add(operatorOid, new RawBaseTypeObjects(realObjectRight));
                }
            }

            // Genskriv data til databasen
            foreach (KeyValuePair<uint, IRawBaseTypeObjects> rawOperatorRightsByOperatorOid in
                rawOperatorRightsByOperatorOids)
            {
                // Each operator is handled in turn: its rows are deleted and then every loaded
                // right for that operator is saved again with the replaced object types.
                if (rawOperatorRightsByOperatorOid.Value != null)
                {
                    // Slet al rigtighedsdata i OperatoerRettigheder vedrørende en given operatør. Den slettede data skrives så
                    // igen nedenunder med opdaterede værdier for operatørobjektrettighederne.
                    RawDataLayerWrapped.DeleteBaseTypeObjects(
                        dbType,
                        "OperatoerRettigheder",
                        "Operatoer_OID",
                        rawOperatorRightsByOperatorOid.Key);

                    // Genskriv nu rigtighedsdata for brugeren returneret fra RawDataLayerWrapped.LoadBaseTypeObjects.
                    foreach (IRawBaseTypeObject rawObjectRight in rawOperatorRightsByOperatorOid.Value)
                    {
                        // Writes the operator OID back as the parsed uint key, so the saved value
                        // has the same type for every right.
                        rawObjectRight["Operatoer_OID"] = rawOperatorRightsByOperatorOid.Key;

                        // No condition is passed here, because the operator's rows were deleted
                        // just above and there is no single ID column to match a row on.
                        RawDataLayerWrapped.SaveBaseTypeObject(rawObjectRight, dbType, "OperatoerRettigheder", null);
                    }
                }
            }
        }

        private void MaintainDataDB_20150506_StandardizeIdCardObjectTypeForProgramSetups(DatabaseType dbType)
        {
            // Both window tables store the deprecated value in VinduesNummer and are updated in
            // the same way.
            this.MaintainDataDB_20150506_UpdateActiveWindows(dbType);
            this.MaintainDataDB_20150506_UpdateWindowsPositions(dbType);
        }

        private void MaintainDataDB_20150506_UpdateActiveWindows(DatabaseType dbType)
        {
            IRawBaseTypeObjects rawActiveWindows;
            // Only rows whose VinduesNummer equals the deprecated value are loaded, so other
            // window rows are not touched.
            ISqlCondition conditionActiveWindows = SqlCompareCondition.Equals("VinduesNummer", ID_KORT_DESIGN);
            RawDataLayerWrapped.LoadBaseTypeObjects(
                out rawActiveWindows,
                51,
                dbType,
                "VinduesListe",
                conditionActiveWindows.ToString());

            foreach (IRawBaseTypeObject rawActiveWindow in rawActiveWindows)
            {
                // The row key is built from ProgramOpsaetnings_OID, Prioritet and VinduesNummer
                // before VinduesNummer is replaced, so the condition still matches the stored row
                // under its old window number.
                ISqlLogicCondition conditionPK = new SqlLogicCondition(
                    SqlCompareCondition.Equals("ProgramOpsaetnings_OID", rawActiveWindow["ProgramOpsaetnings_OID"]),
                    false);

                conditionPK.Append(
                    SqlLogicOperator.And,
                    SqlCompareCondition.Equals("Prioritet", rawActiveWindow["Prioritet"]),
                    false);

                conditionPK.Append(
                    SqlLogicOperator.And,
                    SqlCompareCondition.Equals("VinduesNummer", rawActiveWindow["VinduesNummer"]),
                    false);

                // The enum result goes through int to ushort before being stored back; when the
                // stored value equals ID_KORT_DESIGN this is UniLockObjectType.ID narrowed to
                // ushort.
                rawActiveWindow["VinduesNummer"] = (ushort)(int)ReplaceDeprecatedUniLockObjectType(
                    rawActiveWindow["VinduesNummer"],
                    ID_KORT_DESIGN,
                    UniLockObjectType.ID);

                // Saves the changed row under the key condition built from its old values.
                RawDataLayerWrapped.SaveBaseTypeObject(rawActiveWindow, dbType, "VinduesListe", conditionPK.ToString());
            }
        }

        private void MaintainDataDB_20150506_UpdateWindowsPositions(DatabaseType dbType)
        {
            IRawBaseTypeObjects rawActiveWindowsPositions;
            // Only rows whose VinduesNummer equals the deprecated value are loaded.
            ISqlCondition conditionActiveWindows = SqlCompareCondition.Equals("VinduesNummer", ID_KORT_DESIGN);

            RawDataLayerWrapped.LoadBaseTypeObjects(
                out rawActiveWindowsPositions,
                52,
                dbType,
                "VinduesPositioner",
                conditionActiveWindows.ToString());

            foreach (IRawBaseTypeObject rawActiveWindowPosition in rawActiveWindowsPositions)
            {
                // Key of ProgramOpsaetnings_OID, VinduesNummer and SubVinduesNummer, built before
                // VinduesNummer changes so that it still identifies the stored row.
                ISqlLogicCondition conditionPK = new SqlLogicCondition(
                    SqlCompareCondition.Equals(
                        "ProgramOpsaetnings_OID",
                        rawActiveWindowPosition["ProgramOpsaetnings_OID"]),
                        false);

                conditionPK.Append(
                    SqlLogicOperator.And,
                    SqlCompareCondition.Equals("VinduesNummer", rawActiveWindowPosition["VinduesNummer"]),
                    false);

                conditionPK.Append(
                    SqlLogicOperator.And,
                    SqlCompareCondition.Equals("SubVinduesNummer", rawActiveWindowPosition["SubVinduesNummer"]),
                    false);

                // Same conversion as in UpdateActiveWindows: enum to int, then narrowed to ushort.
                rawActiveWindowPosition["VinduesNummer"] = (ushort)(int)ReplaceDeprecatedUniLockObjectType(
                    rawActiveWindowPosition["VinduesNummer"],
                    ID_KORT_DESIGN,
                    UniLockObjectType.ID);

                RawDataLayerWrapped.SaveBaseTypeObject(
                    rawActiveWindowPosition,
                    dbType,
                    "VinduesPositioner",
                    conditionPK.ToString());
            }
        }

        private UniLockObjectType ReplaceDeprecatedUniLockObjectType(
            object objectTypeRaw,
            uint deprecatedObjectType,
            UniLockObjectType replacementObjectType)
        {
            // Parses the raw stored value as text; a null value or a non-numeric string throws
            // here.
            int objectTypeInt = int.Parse(objectTypeRaw.ToString());

            UniLockObjectType objectType = default(UniLockObjectType);

            // The int is compared with the uint constant after both are widened, so a negative
            // stored value never equals the deprecated value and goes to default. For example, a
            // stored value equal to ID_KORT_DESIGN returns replacementObjectType.
            if (objectTypeInt == deprecatedObjectType)
            {
                objectType = replacementObjectType;
            }
            else if (objectTypeInt >= 0)
            {
                // Hvis der er noget andet end en int, som konverteres til en enum verdi, ryger vi
                // direkte til default.
                ((object)objectTypeInt).TryGetParsedEnumValue(out objectType);
            }

            // A negative stored value returns default(UniLockObjectType); any other value gets
            // whatever TryGetParsedEnumValue yields.
            return objectType;
        }

        private void MaintainDataDB_20150909_ConvertExistingExceptionPeriods(DatabaseType dbType)
        {
            // Load kolonne navne for ExceptionPeriodeList fra databasen
            List<string> tableExceptionFields;
            // The ExceptionList column list is read once and shared by both conversions, so every
            // new exception object has the same layout.
            RawDataLayerWrapped.GetSchema(out tableExceptionFields, dbType, "ExceptionList");

            // Time-table exceptions are converted before shared exception periods; both write to
            // ExceptionList.
            this.MaintainDataDB_20150909_ConvertExceptions(dbType, tableExceptionFields);
            this.MaintainDataDB_20150909_ConvertSharedExceptions(dbType, tableExceptionFields);
        }

        private void MaintainDataDB_20150909_ConvertExceptions(DatabaseType dbType, List<string> tableExceptionFields)
        {
            IRawBaseTypeObjects rawExceptions;

            // Loads every time-table exception; they are grouped by owning time table below.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawExceptions, 12, dbType, "TidstabelUndtagelser");

            // Grupper undtagelserne efter hvilken tidstabel undtagelsen hører til (OID=>DataListe). Skal bruges til at overskrive data
            Dictionary<uint, List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>>> rawData =
                new Dictionary<uint, List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>>>();

            // Opret de data objekter, som skal skrives til databasen
            foreach (IRawBaseTypeObject rawException in rawExceptions)
            {
                // Convert.ToUInt32 turns a null reference into 0, so such exceptions are grouped
                // under time table 0.
                uint timeTableOid = Convert.ToUInt32(rawException["Tidstabel_OID"]);

                List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>> data;
                // Reuses the list for a time table already seen; otherwise it starts a new one,
                // which is stored under its key after the add below.
                if (!rawData.TryGetValue(timeTableOid, out data))
                {
                    data = new List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>>();
                }

                // Opret den nye data struktur til UndtagelsesPeriode tabellen
                IRawBaseTypeObject rawPeriodeExceptionNew = new RawBaseTypeObject(322, tableExceptionFields);
                // The new ExceptionList row is keyed by the owning time table and the exception's
                // Prioritet, which SaveTableException uses as its match condition.
                rawPeriodeExceptionNew["OwnerOid"] = timeTableOid;
                rawPeriodeExceptionNew["OwnerPriority"] = rawException["Prioritet"];

                rawPeriodeExceptionNew["Priority"] = 1;

                object outObject;
                // The fallback applies when the loaded object has no PeriodeStart entry at all; a
                // present entry is copied as it is, even if it is empty.
                if (!rawException.TryGetValue("PeriodeStart", out outObject))
                {
                    outObject = DatetimeExtensions.MinValueDB;
                }

                rawPeriodeExceptionNew["PeriodBegin"] = outObject;

                // Same fallback for the end of the period.
                if (!rawException.TryGetValue("PeriodeSlut", out outObject))
                {
                    outObject = DatetimeExtensions.MinValueDB;
                }

                rawPeriodeExceptionNew["PeriodEnd"] = outObject;

                // Her konverteres data ikke, da TidstabelUndtagelser har de samme kolonnenavne som ExceptionList den konverteres til, og
                // fordi der ikke tabellen har forskellige datatypes i to kolonnepar.
                data.Add(new Tuple<IRawBaseTypeObject, IRawBaseTypeObject>(rawException, rawPeriodeExceptionNew));

                // Needed so that a list created above for a new time table is kept in the
                // dictionary.
                rawData[timeTableOid] = data;
            }

            // Gemt data til databasen
            foreach (KeyValuePair<uint, List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>>> kvp in rawData)
            {
                // Slet eksisterende undtagelsesperioder tilknyttet tidstabelundtagelserne
                RawDataLayerWrapped.DeleteBaseTypeObjects(dbType, "TidstabelUndtagelser", "Tidstabel_OID", kvp.Key);

                // Flyt alle data, som er loaded openover som rå objekter til de to nye tabeller
                foreach (Tuple<IRawBaseTypeObject, IRawBaseTypeObject> rawPeriodeExceptionNew in kvp.Value)
                {
                    // The original exception is written back with its name cut to 50 characters.
                    MaintainDataDB_20150909_SaveTimeTableException(
                        rawPeriodeExceptionNew.Item1,
                        dbType,
                        "TidstabelUndtagelser");

                    // The converted exception is saved under the OwnerOid and OwnerPriority
                    // condition.
                    MaintainDataDB_20150909_SaveTableException(
                        rawPeriodeExceptionNew.Item2,
                        dbType,
                        "ExceptionList");
                }
            }
        }

        private void MaintainDataDB_20150909_ConvertSharedExceptions(DatabaseType dbType, List<string> tableExceptionFields)
        {
            IRawBaseTypeObjects rawExceptions;

            // Loads every shared exception period; each one becomes a single ExceptionList row,
            // and the source rows are not deleted or rewritten.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawExceptions, 13, dbType, "UndtagelsesPerioder");

            // Opret de data objekter, som skal skrives til databasen
            foreach (IRawBaseTypeObject rawException in rawExceptions)
            {
                // Opret den nye data struktur til UndtagelsesPeriode tabellen
                IRawBaseTypeObject rawPeriodeExceptionNew = new RawBaseTypeObject(322, tableExceptionFields);
                // The shared period's own OID becomes the owner, with owner priority 0, and that
                // pair is the condition used when saving.
                rawPeriodeExceptionNew["OwnerOid"] = rawException["OID"];
                rawPeriodeExceptionNew["OwnerPriority"] = 0;

                rawPeriodeExceptionNew["Priority"] = 1;

                object outObject;
                // Start and end fall back to the database minimum date when the loaded object
                // lacks the entry.
                if (!rawException.TryGetValue("PeriodeStart", out outObject))
                {
                    outObject = DatetimeExtensions.MinValueDB;
                }

                rawPeriodeExceptionNew["PeriodBegin"] = outObject;

                // The key looked up here is spelled PeriodeSLut, unlike the PeriodeSlut used for
                // time-table exceptions.
                if (!rawException.TryGetValue("PeriodeSLut", out outObject))
                {
                    outObject = DatetimeExtensions.MinValueDB;
                }

                rawPeriodeExceptionNew["PeriodEnd"] = outObject;

                // Gem funktionsdage til ny ExceptionList tabel
                this.MaintainDataDB_20150909_SaveTableException(rawPeriodeExceptionNew, dbType, "ExceptionList");
            }
        }

        private void MaintainDataDB_20150909_SaveTimeTableException(
            IRawBaseTypeObject timeTableException,
            DatabaseType databaseType,
            string tableName)
        {
            // Denne skulle ellers ikke kunne indeholde for lange strengværdier under normal brug.
            // Vi skal alligevel trunkere navnet, da der ellers risikeres en overskridelse af SQL Servers navnemax 13/4/16.
            timeTableException["Navn"] = timeTableException["Navn"].ToString().Truncate(50);

            // No condition is passed, because ConvertExceptions deleted the time table's
            // exceptions just before this call.
            RawDataLayerWrapped.SaveBaseTypeObject(timeTableException, databaseType, tableName, null);
        }

        private void MaintainDataDB_20150909_SaveTableException(
            IRawBaseTypeObject tableException,
            DatabaseType databaseType,
            string tableName)
        {
            ISqlLogicCondition conditionPK;

            // OwnerOid and OwnerPriority together form the condition the row is saved under, so
            // two exceptions with the same owner and owner priority share one condition.
            conditionPK = new SqlLogicCondition(
                SqlCompareCondition.Equals("OwnerOid", tableException["OwnerOid"]),
                false);

            conditionPK.Append(
                SqlLogicOperator.And,
                SqlCompareCondition.Equals("OwnerPriority", tableException["OwnerPriority"]),
                false);

            RawDataLayerWrapped.SaveBaseTypeObject(tableException, databaseType, tableName, conditionPK.ToString());
        }

        /// <summary>
        /// Replace the old foreign key with the new one if the old foreign key exists.
        /// </summary>
        private void ReplaceForeignKey(
            DatabaseType dbType,
            string tableName,
            string oldForeignKeyName,
            ForeignKeySetup newForeignKey)
        {
            // When the old key is not found, nothing changes and the new key is not added either.
            // The old key is dropped before the new one is added.
            if (SchemaManipulator.ExistingForeignKey(dbType, tableName, oldForeignKeyName))
            {
                // First drop the old foreign key
                SchemaManipulator.DropForeignKeys(dbType, tableName, new[] { oldForeignKeyName });

                // Then add the new foreign key
                SchemaManipulator.AddForeignKeys(dbType, tableName, newForeignKey);
            }
        }
    }
}
