/*
 * Saves and loads a print setup made of a header record and its item records, where each item is
 * linked to the header by holding the header's OID in its OID column. A save converts the live
 * setup into a header and an item list, saves the header and then replaces every stored item for
 * that header OID, all in one transaction. A load finds the header by PC name, operator OID and
 * window number, reads its items by the header OID and builds the live object through
 * PrintSetupFactory. Both public methods return a UniLockDBResult, and a failed load leaves the
 * print setup null.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
   using System.Collections.Generic;
   using System.Transactions;

   using Syvoto.SharedLibrary;
   using Syvoto.SharedLibrary.Diagnostics;
   using Syvoto.SharedLibrary.Sql;
   using Syvoto.SharedLibrary.Tracing;
   using Syvoto.UniLock.Common.CommonClassLib;
   using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
   using Syvoto.UniLock.Common.Types;
   using Syvoto.UniLock.Common.Types.DataContracts.DAO;
   using Syvoto.UniLock.Common.Types.DataContracts.Enums;
   using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
   using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
   using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

   public class PrintSetupManipulator : DataManipulatorBase, IPrintSetupManipulator
   {
      #region private member variables

      /// <summary>
      /// Created once per instance and used only by Load to build the live object from the header
      /// and its items.
      /// </summary>
      private readonly PrintSetupFactory m_PrintSetupFactory;

      #endregion

      #region constructor

      public PrintSetupManipulator(
         IBusinessLayerFactory bizLayerFactory )
         : base( bizLayerFactory )
      {
         this.m_PrintSetupFactory = new PrintSetupFactory();
      }

      #endregion

      #region IPrintSetupManipulator members

      public UniLockDBResult Save( LDPrintSetup printSetup )
      {
         UniLockDBResult result = UniLockDBResult.OK;

         try
         {
            using ( TransactionScope scope = TransactionScopeFactory.Get() )
            {
               dbPrintSetup dbPrintSetup;
               // The header is converted and saved first because the items are stored under
               // dbPrintSetup.OID, which is read after this save.
               printSetup.Convert( out dbPrintSetup );
               this.DataLayerWrapped.SaveBaseTypeIdObject( dbPrintSetup );

               List<dbPrintSetupItem> setupItems = new List<dbPrintSetupItem>();
               // Fills the list passed in by reference; it starts empty here.
               printSetup.Convert( ref setupItems );
               // Runs in the same scope as the header save, so a failure here discards the header
               // change too.
               this.SavePrintSetupItems( dbPrintSetup.OID, setupItems );

               scope.Complete();
            }
         }
         catch ( DataManipulationException dme )
         {
            result = dme.Result;
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "DataManipulationException  {0}", false, 2, dme.ToString() ) );
         }
         catch ( System.Exception ex )
         {
            result = PersistFactories.UniLockDbResult.Get( ex, UniLockDBResultEnums.SQL_SERVER_ERROR, PersistenceAction.SAVE,
               PersistFactories.ObjectInfo.Get( UniLockObjectType.PRINT_SETUP ), FunctionFailSeverity.CRITICAL );

            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }

         return result;
      }

      public UniLockDBResult Load( out LDPrintSetup printSetup, LDPrintSetupWindowId windowId )
      {
         UniLockDBResult result = UniLockDBResult.OK;
         printSetup = null;

         try
         {
            dbPrintSetup setup;
            // The header's OID found here is the only key used to load the items below.
            this.LoadPrintSetup( out setup, windowId );
                  
            List<dbPrintSetupItem> setupItems;
            this.LoadPrintSetupItems( out setupItems, setup.OID );

            // printSetup is assigned only at this step, so any exception earlier in the try leaves
            // it null.
            this.ConvertPrintSetup( out printSetup, setup, setupItems );
         }
         catch ( DataManipulationException dme )
         {
            result = dme.Result;
            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "DataManipulationException  {0}", false, 2, dme.ToString() ) );
         }
         catch ( System.Exception ex )
         {
            result = PersistFactories.UniLockDbResult.Get( ex, UniLockDBResultEnums.SQL_SERVER_ERROR, PersistenceAction.LOAD,
               PersistFactories.ObjectInfo.Get( UniLockObjectType.PRINT_SETUP ), FunctionFailSeverity.CRITICAL );

            SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, ex.ToString() ) );
         }

         return result;
      }

      #endregion

      #region private methods

      private void SavePrintSetupItems( long printSetupOid, List<dbPrintSetupItem> setupItems )
      {
         // Delete then insert: every stored item with this OID is removed first, so items dropped
         // from the setup disappear, and an empty list leaves the setup with no items.
         this.DataLayerWrapped.DeleteBaseTypeObjects( UniLockObjectType.PRINT_SETUP_ITEM, "OID", printSetupOid );
         foreach ( dbPrintSetupItem setupItem in setupItems )
         {
            // Each item's OID is overwritten with the header OID, the same column used by the
            // delete above and by LoadPrintSetupItems.
            setupItem.OID = printSetupOid;
            this.DataLayerWrapped.SaveBaseTypeObject( setupItem );
         }
      }

      private void LoadPrintSetup( out dbPrintSetup setup, LDPrintSetupWindowId windowId )
      {
         // The three window id parts are joined with AND, so all of them must match; the condition
         // is passed to the data layer as a string.
         ISqlLogicCondition whereCondition = new SqlLogicCondition( SqlCompareCondition.Equals("PcName", windowId.PcName) );
         whereCondition.Append( SqlLogicOperator.And, SqlCompareCondition.Equals("OperatorOid", windowId.OperatorOid) );
         whereCondition.Append( SqlLogicOperator.And, SqlCompareCondition.Equals("WindowNumber", windowId.WindowNumber));

         this.DataLayerWrapped.LoadBaseTypeObject( out setup, DatabaseType.SERVER_DB, UniLockObjectType.PRINT_SETUP, 
            whereCondition.ToString() );
      }

      private void LoadPrintSetupItems( out List<dbPrintSetupItem> setupItems, long printSetupOid )
      {
         // Matches the OID column that SavePrintSetupItems sets to the header OID on every item.
         ISqlCondition whereCondition = SqlCompareCondition.Equals( "OID", printSetupOid);
         this.DataLayerWrapped.LoadBaseTypeObjects( out setupItems, DatabaseType.SERVER_DB, UniLockObjectType.PRINT_SETUP_ITEM, 
            whereCondition.ToString() );
      }

      private void ConvertPrintSetup( out LDPrintSetup printSetup, dbPrintSetup setup, List<dbPrintSetupItem> setupItems )
      {
         // The factory builds one live object from the header and its items.
         printSetup = this.m_PrintSetupFactory.Create( setup, setupItems );
      }

      #endregion
   }
}
