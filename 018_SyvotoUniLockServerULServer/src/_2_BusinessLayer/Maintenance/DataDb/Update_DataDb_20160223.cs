/*
 * Replaces the DataExport and DataImport tables with a DataExchange table of numbered channels and
 * a DataExchangeItems table, and adds ProgramBuildNumber to MachineInfo. The export rows, export
 * items, import row and web control row are all read before any schema change. The items table is
 * then re-keyed and renamed. If any export, import or web data existed, export channels come
 * first, with their items saved under the new channel OIDs, followed by an import channel with
 * three items, a web channel and inactive filler channels. The item keys are then added and the
 * old tables dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20160223 : DataDbUpdate
  {
    public override void Execute()
    {
      List<string> columnNames;
      // Column names of DataExport are read now, because the table is dropped later; they shape
      // the padding export rows.
      this.RawDataLayerWrapped.GetSchema(out columnNames, this.DatabaseType, "DataExport");

      IRawBaseTypeObjects rdes;
      this.RawDataLayerWrapped.LoadBaseTypeObjects(out rdes, (uint)UniLockObjectType.DataExport, this.DatabaseType, "DataExport");

      // bExportData also guards the later padding loop, which needs rdes to be non-null.
      bool bExportData = rdes != null && rdes.Any();


      IRawBaseTypeObjects rdeis;
      this.RawDataLayerWrapped.LoadBaseTypeObjects(out rdeis, (uint)UniLockObjectType.DataExportItem, this.DatabaseType, "DataExportItems");
      // The items are loaded into rdeis before this delete call. Those matching an export row are
      // saved back later under DataExchange OIDs.
      RawDataLayerWrapped.DeleteBaseTypeObjects(this.DatabaseType, "DataExportItems", string.Empty);


      IRawBaseTypeObject rdi;
      this.RawDataLayerWrapped.LoadBaseTypeObject(out rdi, (uint)UniLockObjectType.DataExchange, this.DatabaseType, "DataImport");
      // Import data counts only when both Pathname and Filename are non-empty; a null field value
      // makes ToString throw.
      bool bImportData = rdi != null && !string.IsNullOrEmpty(rdi["Pathname"].ToString()) && !string.IsNullOrEmpty(rdi["Filename"].ToString());


      IRawBaseTypeObject rwc;
      this.RawDataLayerWrapped.LoadBaseTypeObject(out rwc, (uint)UniLockObjectType.WebControl, this.DatabaseType, "WebControl");
      bool bWebData = rwc != null && (Convert.ToBoolean(rwc["DefaultWebPort"]) || Convert.ToBoolean(rwc["CustomWebPort"]));


      List<ColumnSetup> dataExchangeColumns = new List<ColumnSetup>
        {
          new ColumnSetup("OID", ULDataType.Int),
          new ColumnSetup("ExchangeType", ULDataType.Int),
          new ColumnSetup("ChannelType", ULDataType.Int),
          new ColumnSetup("ChannelNumber", ULDataType.Int),
          new ColumnSetup("ChannelActive", ULDataType.Bit)
        };
      PrimaryKeySetup dataExchangePrimaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchange"), "OID");

      SchemaManipulator.CreateTable(this.DatabaseType, "DataExchange", dataExchangeColumns, dataExchangePrimaryKey);
      
      // The key and the foreign key are dropped before the rename. They are re-added under
      // DataExchangeItems names after the data has been written.
      SchemaManipulator.DropPrimaryKey(this.DatabaseType, "DataExportItems");
      SchemaManipulator.DropForeignKeys(this.DatabaseType, "DataExportItems",
        ForeignKeySetup.GetDefaultName("DataExportItems", "DataExport"));

      SchemaManipulator.RenameTable(this.DatabaseType, "DataExportItems", "DataExchangeItems");


      // Channel rows are written only when there was something to migrate; otherwise DataExchange
      // stays empty.
      if (bExportData || bImportData || bWebData)
      {
        
        int idx = 0;

        List<string> rdsx;
        this.RawDataLayerWrapped.GetSchema(out rdsx, this.DatabaseType, "DataExchange");
        
        List<string> rdsxi;
        this.RawDataLayerWrapped.GetSchema(out rdsxi, this.DatabaseType, "DataExchangeItems");
       

        if (bExportData)
        {
          // Pads the export list to at least four rows with inactive rows of ExportType 0; a
          // longer list keeps all its rows.
          while (rdes.Count < 4)
          {
            IRawBaseTypeObject de = new RawBaseTypeObject((uint)UniLockObjectType.DataExport, columnNames)
              {
                ["ChannelActive"] = false,
                ["ExportType"] = 0
              };

            rdes.Add(de);
          }

          foreach (IRawBaseTypeObject rdeo in rdes)
          {
            // Each export row becomes an ExchangeType 1 channel, numbered from 1 in list order,
            // and keeps its ExportType and ChannelActive values.
            IRawBaseTypeObject rdsxo = new RawBaseTypeObject((uint) UniLockObjectType.DataExchange, rdsx)
              {
                ["ExchangeType"] = 1,
                ["ChannelType"] = rdeo["ExportType"],
                ["ChannelNumber"] = ++idx,
                ["ChannelActive"] = rdeo["ChannelActive"]
              };

            // rdsxo is passed by ref, and its OID is read afterwards to repoint the items, so this
            // save must come first.
            this.RawDataLayerWrapped.SaveBaseTypeObject(ref rdsxo, this.DatabaseType, "DataExchange");
            
            // Items whose OID equals this export row's old OID are moved to the new channel OID
            // and saved.
            foreach (IRawBaseTypeObject rdsxio in rdeis.Where(rd => object.Equals(rd["OID"], rdeo["OID"])))
            {
              rdsxio["OID"] = rdsxo["OID"];
              RawDataLayerWrapped.SaveBaseTypeObject(rdsxio, this.DatabaseType, "DataExchangeItems");
            }
          }
        }
        
        
        // Import-side numbering restarts at 1: the import channel, then web, then inactive fillers
        // up to number 4. Example: with both present, import is 1, web is 2 and fillers are 3 and
        // 4; with web alone, web is 1 and fillers are 2 to 4.
        idx = 0;
        if (bImportData)
        {
          IRawBaseTypeObject rdsxo = new RawBaseTypeObject((uint)UniLockObjectType.DataExchange, rdsx)
            {
              ["ExchangeType"] = 2,
              ["ChannelType"] = 1,
              ["ChannelNumber"] = ++idx,
              ["ChannelActive"] = true
            };
          this.RawDataLayerWrapped.SaveBaseTypeObject(ref rdsxo, this.DatabaseType, "DataExchange");

          // The three import items share the channel OID and ItemOrder 0 and differ only by
          // ItemID, which keeps them distinct under the later ItemID, OID and ItemOrder key.
          // BoolValue is true when Pathname equals the local default folder.
          IRawBaseTypeObject rdsxio = new RawBaseTypeObject((uint)UniLockObjectType.DataExchangeItem, rdsxi)
            {
              ["OID"] = rdsxo["OID"],
              ["ItemOrder"] = 0,
              ["ItemID"] = 7,
              ["Description"] = "File import UseDefaultFolder",
              ["ValidFields"] = 4,
              ["BoolValue"] = rdi["Pathname"].ToString() == UnilockFolders.GetFolder(FolderType.LocalDefault)
            };
          this.RawDataLayerWrapped.SaveBaseTypeObject(ref rdsxio, this.DatabaseType, "DataExchangeItems");
          
          rdsxio = new RawBaseTypeObject((uint)UniLockObjectType.DataExchangeItem, rdsxi)
            {
              ["OID"] = rdsxo["OID"],
              ["ItemOrder"] = 0,
              ["ItemID"] = 5,
              ["Description"] = "File import Folder",
              ["ValidFields"] = 1,
              ["TextValue"] = rdi["Pathname"]
            };
          this.RawDataLayerWrapped.SaveBaseTypeObject(ref rdsxio, this.DatabaseType, "DataExchangeItems");
          
          rdsxio = new RawBaseTypeObject((uint)UniLockObjectType.DataExchangeItem, rdsxi)
            {
              ["OID"] = rdsxo["OID"],
              ["ItemOrder"] = 0,
              ["ItemID"] = 6,
              ["Description"] = "File import Filename",
              ["ValidFields"] = 1,
              ["TextValue"] = rdi["Filename"]
            };
          this.RawDataLayerWrapped.SaveBaseTypeObject(ref rdsxio, this.DatabaseType, "DataExchangeItems");
        }

        if (bWebData)
        {
          IRawBaseTypeObject rdsxo = new RawBaseTypeObject((uint)UniLockObjectType.DataExchange, rdsx)
            {
              ["ExchangeType"] = 2,
              ["ChannelType"] = 2,
              ["ChannelNumber"] = ++idx,
              ["ChannelActive"] = true
            };
          
          this.RawDataLayerWrapped.SaveBaseTypeObject(ref rdsxo, this.DatabaseType, "DataExchange");
        }
        
        // Fillers also run when only export data existed, giving four inactive ExchangeType 2
        // channels.
        while (idx < 4)
        {
          IRawBaseTypeObject rdsxo = new RawBaseTypeObject((uint)UniLockObjectType.DataExchange, rdsx)
            {
              ["ExchangeType"] = 2,
              ["ChannelType"] = 0,
              ["ChannelNumber"] = ++idx,
              ["ChannelActive"] = false
            };
          
          this.RawDataLayerWrapped.SaveBaseTypeObject(ref rdsxo, this.DatabaseType, "DataExchange");
        }
      }

      // Added only after every item is written, under the renamed table, with a key spanning
      // ItemID, OID and ItemOrder.
      PrimaryKeySetup dataExchangeItemPrimaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeItems"),
        new List<string>{"ItemID", "OID", "ItemOrder"});
      SchemaManipulator.AddPrimaryKey(this.DatabaseType, "DataExchangeItems", dataExchangeItemPrimaryKey);

      // Cascades updates and deletes from a DataExchange row to the items referencing its OID.
      ForeignKeySetup dataExchangeItemForeignKey =
        new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("DataExchangeItems", "DataExchange"), "OID", "DataExchange");

      SchemaManipulator.AddForeignKeys(this.DatabaseType, "DataExchangeItems", dataExchangeItemForeignKey);

      // The old tables are dropped only after their contents have been read into memory and
      // written to the new tables.
      SchemaManipulator.DropTable(this.DatabaseType, "DataExport");
      SchemaManipulator.DropTable(this.DatabaseType, "DataImport");

      ColumnSetup machineInfoProgramBuildColumn =    new ColumnSetup("ProgramBuildNumber", ULDataType.Int, true);
      SchemaManipulator.AddColumns(DatabaseType, "MachineInfo", machineInfoProgramBuildColumn);
    }
  }
}
