/*
 * Migrates locality data so that localities reference a locality connection row by OID instead of
 * matching on a connection type and number. Execute adds the OID column, loads connections and
 * localities into memory, gives continuous IP localities number 1 and adds an IP connection 1 when
 * missing. It then deletes the connection rows, reshapes both tables, and re-saves the connections
 * while stamping their new OIDs on matching localities. Last, it copies those OIDs onto reloaded
 * locality rows. The in-memory copies keep the old columns the matching needs, so this order must
 * hold.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.SharedLibrary.Sql;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

    internal class Update_DataDb_20140924 : DataDbUpdate
    {
        #region Public Methods and Operators

        public override void Execute()
        {
            if (this.ExecuteUpdate())
            {
                this.PreDataLoadTableModifications();

                IRawBaseTypeObjects rawLocalityConnections, rawLocalities;
                this.LoadRawLocalityConnectionsAndLocalitiesObjectData(out rawLocalityConnections, out rawLocalities);

                var requiresLocalityConnectionForIpLocalities = false;
                this.ModifyContinuousIpLocalities(rawLocalities, ref requiresLocalityConnectionForIpLocalities);

                this.ValidateLocalityConnectionForIPLocalitiesRequirement(rawLocalityConnections, ref requiresLocalityConnectionForIpLocalities);

                this.AddNewLocalityConnectionForIpLocalities(rawLocalityConnections, requiresLocalityConnectionForIpLocalities);

                this.DeleteDomLocalityConnections();
                this.Update_20140924_PostDataLoadTableModifications();
                this.SaveDomLocalityConnections(rawLocalityConnections, rawLocalities);

                IRawBaseTypeObjects rawLocalitiesNew;
                this.LoadDomLocalities(out rawLocalitiesNew);
                this.SaveDomLocalities(rawLocalities, rawLocalitiesNew);
            }
        }

        #endregion

        #region Methods

        private bool ExecuteUpdate()
        {
            // The column added by PreDataLoadTableModifications also marks that the update has
            // run, so once it exists the whole update is skipped.
            return !this.SchemaManipulator.ExistingColumn(this.DatabaseType, "Lokaliteter", "LokalitetsForbindelse_OID");
        }

        private void PreDataLoadTableModifications()
        {
            this.SchemaManipulator.AddColumns(
                this.DatabaseType,
                "Lokaliteter",
                new ColumnSetup("LokalitetsForbindelse_OID", ULDataType.Int, true, false, null, null));
        }

        private void LoadRawLocalityConnectionsAndLocalitiesObjectData(
            out IRawBaseTypeObjects rawLocalityConnections,
            out IRawBaseTypeObjects rawLocalities)
        {
            // These loads must run before Update_20140924_PostDataLoadTableModifications drops
            // ForbindelsesNummer and ForbindelsesType, which the later matching reads.
            this.RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalityConnections, 22u, this.DatabaseType, "LokalitetsForbindelser");
            this.RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalities, 21u, this.DatabaseType, "Lokaliteter");
        }

        private void ModifyContinuousIpLocalities(
            IRawBaseTypeObjects rawLocalities,
            ref bool requiresLocalityConnectionForIpLocalities)
        {
            foreach (var locality in rawLocalities)
            {
                LocalityConnectionMethod connectionMethod;
                locality["ForbindelsesType"].TryGetParsedEnumValue(out connectionMethod);

                PollingMethod pollingMethod;
                locality["PollingType"].TryGetParsedEnumValue(out pollingMethod);

                // Example: a locality with ForbindelsesType IP and PollingType Continuous is set
                // to connection number 1 and raises the flag; IP localities with another polling
                // type keep their number.
                if (connectionMethod == LocalityConnectionMethod.IP && pollingMethod == PollingMethod.Continuous)
                {
                    ((IDictionary<string, object>)locality)["ForbindelsesNummer"] = 1;
                    requiresLocalityConnectionForIpLocalities = true;
                }
            }
        }

        /// <summary>
        /// Clears the flag when an IP connection with connection number 1 already exists, so at
        /// most one extra IP connection is added.
        /// </summary>
        private void ValidateLocalityConnectionForIPLocalitiesRequirement(
            IRawBaseTypeObjects rawLocalityConnections,
            ref bool addNewLocalityConnectionForIpLocalities)
        {
            if (addNewLocalityConnectionForIpLocalities)
            {
                foreach (var conn in rawLocalityConnections)
                {
                    LocalityConnectionMethod connectionMethod;
                    conn["ForbindelsesMetode"].TryGetParsedEnumValue(out connectionMethod);

                    // ForbindelsesNummer is parsed from its text form, so a missing or non-numeric
                    // value throws here.
                    if (connectionMethod == LocalityConnectionMethod.IP && int.Parse(conn["ForbindelsesNummer"].ToString()) == 1)
                    {
                        addNewLocalityConnectionForIpLocalities = false;
                        break;
                    }
                }
            }
        }

        private void AddNewLocalityConnectionForIpLocalities(
            IRawBaseTypeObjects rawLocalityConnections,
            bool addNewLocalityConnectionForIpLocalities)
        {
            if (addNewLocalityConnectionForIpLocalities)
            {
                // The new row takes the field list of the loaded connections and exists only in
                // memory; it is written later with the other connections by
                // SaveDomLocalityConnections, which gives continuous IP localities an (IP, 1)
                // connection to match.
                var newLocalityConnection = new RawBaseTypeObject(22u, rawLocalityConnections.Fields)
                                                {
                                                    ["ForbindelsesMetode"] = LocalityConnectionMethod.IP,
                                                    ["ForbindelsesNummer"] = 1,
                                                    ["COMPort"] = 1,
                                                    ["ModemOpsaetning_OID"] = 0
                                                };

                rawLocalityConnections.Add(newLocalityConnection);
            }
        }

        private void DeleteDomLocalityConnections()
        {
            // Issued before the OID column and primary key are added; the rows are written back
            // afterwards from the copies loaded at the start.
            this.RawDataLayerWrapped.DeleteBaseTypeObjects(this.DatabaseType, "LokalitetsForbindelser", string.Empty, 0);
        }

        private void Update_20140924_PostDataLoadTableModifications()
        {
            // Drops the number-based matching columns, adds OID as the connection key, and links
            // the new LokalitetsForbindelse_OID column of Lokaliteter to it through a foreign key;
            // after this the old columns exist only in the in-memory copies.
            this.SchemaManipulator.DropColumns(this.DatabaseType, "LokalitetsForbindelser", new List<string>() { "ForbindelsesNummer", "PollingAktiv" });

            this.SchemaManipulator.AddColumns(
                this.DatabaseType,
                "LokalitetsForbindelser",
                new ColumnSetup("OID", ULDataType.Int, false, false, null, null));

            this.SchemaManipulator.AddPrimaryKey(this.DatabaseType, "LokalitetsForbindelser", new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("LokalitetsForbindelser"), "OID"));

            this.SchemaManipulator.DropColumns(this.DatabaseType, "Lokaliteter", new List<string>() { "ForbindelsesNummer", "ForbindelsesType" });
            var newProdKeyName = ForeignKeySetup.GetDefaultName("Lokaliteter", "LokalitetsForbindelser");
            var newProdKey = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.NoAction, newProdKeyName, "LokalitetsForbindelse_OID", "LokalitetsForbindelser", "OID");
            this.SchemaManipulator.AddForeignKeys(this.DatabaseType, "Lokaliteter", new[] { newProdKey });
        }

        private void SaveDomLocalityConnections(
            IRawBaseTypeObjects rawLocalityConnections,
            IRawBaseTypeObjects rawLocalities)
        {
            List<string> schemaFields;
            // The schema is read after the columns changed, so new connection objects get the new
            // field list, without ForbindelsesNummer and with OID.
            this.RawDataLayerWrapped.GetSchema(out schemaFields, this.DatabaseType, "LokalitetsForbindelser");

            foreach (var conn in rawLocalityConnections)
            {
                // Only the method, COM port and modem setup are carried over; the old connection
                // number is used only to match localities below.
                var newLocalityConnection = new RawBaseTypeObject(22u, schemaFields)
                                                {
                                                    ["ForbindelsesMetode"] = conn["ForbindelsesMetode"],
                                                    ["COMPort"] = conn["COMPort"],
                                                    ["ModemOpsaetning_OID"] = conn["ModemOpsaetning_OID"]
                                                };
                
                var newOid = this.SaveLocalityConnection(newLocalityConnection, 22u, this.DatabaseType, "LokalitetsForbindelser");

                LocalityConnectionMethod connectionType;
                conn["ForbindelsesMetode"].TryGetParsedEnumValue(out connectionType);
                var connectionNumber = int.Parse(conn["ForbindelsesNummer"].ToString());

                // Each locality whose old type and number equal this connection's gets the saved
                // OID; for example, connection (DirectCOM, 2) saved as OID 7 stamps 7 on every
                // locality with ForbindelsesType DirectCOM and ForbindelsesNummer 2.
                foreach (var locality in rawLocalities)
                {
                    LocalityConnectionMethod localityConnectionType;
                    locality["ForbindelsesType"].TryGetParsedEnumValue(out localityConnectionType);
                    var localityConnectionNumber = int.Parse(locality["ForbindelsesNummer"].ToString());

                    if (connectionType == localityConnectionType && connectionNumber == localityConnectionNumber)
                    {
                        ((IDictionary<string, object>)locality)["LokalitetsForbindelse_OID"] = newOid;
                    }
                }
            }
        }

        private void LoadDomLocalities(out IRawBaseTypeObjects rawLocalities)
        {
            // Reloaded because rawLocalities still holds the dropped columns; the fresh rows match
            // the new schema and only need the OID copied in.
            this.RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalities, 21u, this.DatabaseType, "Lokaliteter");
        }

        private void SaveDomLocalities(
            IRawBaseTypeObjects rawLocalities,
            IRawBaseTypeObjects rawLocalitiesNew)
        {
            if (rawLocalitiesNew != null)
            {
                foreach (var rln in rawLocalitiesNew)
                {
                    // Pairs rows by OID parsed as uint; SingleOrDefault throws if two in-memory
                    // localities share an OID, and a fresh row without a match is saved unchanged.
                    var locality = rawLocalities.SingleOrDefault(rl => uint.Parse(rl["OID"].ToString()).Equals(uint.Parse(rln["OID"].ToString())));
                    if (locality != null)
                    {
                        ((IDictionary<string, object>)rln)["LokalitetsForbindelse_OID"] = locality["LokalitetsForbindelse_OID"];
                    }

                    // Each row is saved with a where clause on its own OID.
                    ISqlCompareCondition sqlCompareCondition = SqlCompareCondition.Equals("OID", rln["OID"]);
                    this.RawDataLayerWrapped.SaveBaseTypeObject(rln, this.DatabaseType, "Lokaliteter", sqlCompareCondition.ToString());
                }
            }
        }

        private uint SaveLocalityConnection(
            IRawBaseTypeObject rawLocalityConnection,
            uint objectType,
            DatabaseType databaseType,
            string tableName)
        {
            LocalityConnectionType connectionType;
            rawLocalityConnection["ForbindelsesMetode"].TryGetParsedEnumValue(out connectionType);
            // Existing rows are looked up by connection method, compared as its byte value.
            var sqlEqualValue = SqlCompareCondition.Equals("ForbindelsesMetode", (byte)connectionType);

            // First try to find a valid lokalitetsforbindelse that matches the data we have for it.
            var newOid = 0u;
            IRawBaseTypeObjects matchingLocalityConnections;
            var localityList = this.RawDataLayerWrapped.LoadBaseTypeObjects(out matchingLocalityConnections, objectType, databaseType, tableName, sqlEqualValue.ToString());
            // Only a result reporting IsOk is scanned; otherwise newOid stays 0 and a new row is
            // saved.
            if (localityList.IsOk)
            {
                var key = int.Parse(rawLocalityConnection["COMPort"].ToString());
                foreach (var localityConnection in matchingLocalityConnections)
                {
                    var existingKey = int.Parse(localityConnection["COMPort"].ToString());
                    // The first existing row that IsExistingLocalityConnection accepts is reused;
                    // for example, a COM connection on port 3 reuses a saved row on port 3, while
                    // any IP connection reuses the first IP row found.
                    if (this.IsExistingLocalityConnection(connectionType, existingKey, key))
                    {
                        newOid = uint.Parse(localityConnection["OID"].ToString());
                        break;
                    }
                }
            }
             
            // If none was found, save the new one and set this as the type for our locality.
            if (newOid == 0)
            {
                // The save receives the object by ref, and the OID is read back from the object
                // the save hands back.
                sqlEqualValue = SqlCompareCondition.Equals("OID", rawLocalityConnection["OID"]);
                this.RawDataLayerWrapped.SaveBaseTypeObject(ref rawLocalityConnection, databaseType, tableName, sqlEqualValue.ToString());
                newOid = uint.Parse(rawLocalityConnection["OID"].ToString());
            }

            return newOid;
        }

        /// <summary>
        /// Decides whether an existing connection row can be reused: IP rows always match
        /// regardless of port, the four listed kinds match only on an equal port, and any other
        /// kind never matches and so always gets its own row.
        /// </summary>
        private bool IsExistingLocalityConnection(
            LocalityConnectionType connectionType,
            int portNumberExisting,
            int portNumber)
        {
            switch (connectionType)
            {
                case LocalityConnectionType.IP:
                    return true;

                case LocalityConnectionType.DirectCOM:
                case LocalityConnectionType.GsmModem:
                case LocalityConnectionType.OldModem:
                case LocalityConnectionType.USB:
                    if (portNumberExisting == portNumber)
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        #endregion
    }
}
