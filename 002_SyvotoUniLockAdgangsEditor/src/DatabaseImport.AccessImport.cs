/*
 * Imports a UniLock Access database into the editor by reading it through OLE DB and rewriting its
 * content as an XML file in the history folder. CopyAccessDatabase copies the source file into
 * m_HistoryFolder, and DbRevisionUpToDate rejects databases whose revision table is missing, empty
 * or too old. ImportAllFromAccess first calls ImportAccessDatabase, which fills the m_DataFrom*
 * DataSet fields and m_DataFromDatoPerioder from m_ConnectionString. It then opens m_TextWriter
 * and runs the Import...FromAccess section methods in a fixed order, each reading those fields.
 * All steps share the m_Fejl error counter and the Running flag, which stops the remaining
 * sections when it turns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.Security;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class DatabaseImport : _UIBaseWithMinimumSize
    {
        #region Methods

        #region Database Import part

        /// <summary>
        /// Copies the access database if it exists
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        private bool CopyAccessDatabase(string sourcePath, out string targetPath)
        {
            bool success = false;
            //- Create empty to export - in case use aborts
            targetPath = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.EMPTY;

            // targetPath is an out parameter, so it is assigned before the first return; every
            // failure path hands back that empty value, and the catch logs whatever path was set
            // so far.
            try
            {
                // Only an exactly empty string is reported as "not stated"; a null path falls
                // through to File.Exists, which returns false for null, and is logged as not
                // found.
                if (sourcePath == string.Empty)
                {                    
                    this.UpdateListAndWriteToLogFile(LogFileItemData.FileValidationNotStatedError(DateTime.Now, new LogFileObjectDescriptionDataStorage(DataStorageType.AccessDB)));
                    return success;
                }

                // Source file doesn't exist, return
                if (File.Exists(sourcePath) == false)
                {
                    this.UpdateListAndWriteToLogFile(LogFileItemData.FileValidationNotFoundError(DateTime.Now, sourcePath));
                    return success;
                }

                //- Create copy name
                string fileCopyName = new FileInfo(sourcePath).Name;

                // When the source name matches the import log file name, the copy gets a "Source_"
                // prefix, e.g. "Data.mdb" becomes "Source_Data.mdb", so the two files do not share
                // a name in the history folder.
                if (ULServiceClient.UniqueInstance.Data.NameEqualsLogFileName(this.m_LogFileSetupImport, this.m_LogFileToken, sourcePath) == true)
                {
                    fileCopyName = string.Format("{0}{1}", "Source_", fileCopyName);
                }
                //- Create directories etc.
                if (!Directory.Exists(this.m_HistoryFolder))
                {
                    // CreateDirectory also creates any missing parent folders of the history path.
                    Directory.CreateDirectory(this.m_HistoryFolder);
                }
                // The target is the history folder plus the copy name, e.g.
                // <history>\Source_Data.mdb.
                targetPath = Path.Combine(m_HistoryFolder, fileCopyName);

                //- Copy file
                CopyFile(sourcePath, targetPath);
                success = true;
            }
            catch (Exception ex)
            {
                // m_Fejl is the shared error counter that later steps check and report in their
                // summaries.
                this.m_Fejl++;
                this.UpdateListAndWriteToLogFile(LogFileItemData.FileCopyError(DateTime.Now, sourcePath, targetPath, ex.Message));
            }
            return success;
        }

        /// <summary>
        /// Gets the specific tabel in the database.
        /// </summary>
        /// <param name="importSourceDescription"></param>
        /// <param name="connectionString"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private DataSet GetDataFromAccessDatabase(LogFileObjectDescriptionDataStorage importSourceDescription, string connectionString, string tableName)
        {
            // A DataSet is returned even when loading fails, always holding a table named
            // tableName, so callers can index Tables[0] without a null check; after a failure that
            // table may have no rows.
            DataSet returnDataSet = new DataSet();
            try
            {
                DataTable dtTemp = new DataTable(tableName);
                returnDataSet.Tables.Add(dtTemp);

                string SQLString = "SELECT * FROM " + tableName;

                OleDbConnection dbConnection = new OleDbConnection(connectionString);
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(SQLString, dbConnection);
                // Fill opens the closed connection itself and closes it again when done, which is
                // why no explicit Open or Close appears here.
                myDataAdapter.Fill(returnDataSet.Tables[tableName]);
            }
            catch (Exception ex)
            {
                this.m_Fejl++;
                // A failure on the revision table is counted but not logged here, because
                // DbRevisionUpToDate reports it with its own revision message.
                if (tableName != GetAccessTableNameFromType(DatabaseTabel.DatabaseRevision))
                {
                    this.UpdateListAndWriteToLogFile(LogFileItemData.DataCachingTableNotLoadedError(DateTime.Now, importSourceDescription, tableName, ex.Message));
                }
            }
            return returnDataSet;
        }

        /// <summary>
        /// Reads a table through a data reader into typed objects instead of a DataSet; only
        /// DatoPeriode is handled, filling m_DataFromDatoPerioder after clearing it, and any other
        /// table type does nothing.
        /// </summary>
        private void GetSpecialDataFromAccessDatabase(LogFileObjectDescriptionDataStorage importSourceDescription, string connectionString, DatabaseTabel tableType)
        {
            string tableName = GetAccessTableNameFromType(tableType);
            try
            {
                string SQLString;
                OleDbConnection dbConnection;
                OleDbDataReader reader;
                switch (tableType)
                {
                    case DatabaseTabel.DatoPeriode:
                        SQLString = "SELECT * FROM " + tableName;
                        dbConnection = new OleDbConnection(connectionString);
                        dbConnection.Open();
                        reader = new OleDbCommand(SQLString) { Connection = dbConnection }.ExecuteReader();
                        this.m_DataFromDatoPerioder.Clear();
                        // Column 0 is read as the id, column 1 as the start and column 2 as the
                        // end of the period.
                        while ((reader != null) && reader.Read())
                        {
                            // The id is read as Int32 and cast to uint; a non-integer column 0
                            // throws and ends the whole read in the outer catch.
                            dbGyldighedsPeriode obj = new dbGyldighedsPeriode() { TableOid = (uint)reader.GetInt32(0) };
                            try
                            {
                                // A null or non-date start throws and is treated as an open start,
                                // e.g. row (7, null, end) gets FromDateTime = DateTime.MinValue.
                                obj.FromDateTime = reader.GetDateTime(1);
                            }
                            catch (Exception)
                            {
                                obj.FromDateTime = DateTime.MinValue;
                            }
                            try
                            {
                                // An unreadable end likewise becomes DateTime.MaxValue, so the
                                // period has no upper limit.
                                obj.ToDateTime = reader.GetDateTime(2);
                            }
                            catch (Exception)
                            {
                                obj.ToDateTime = DateTime.MaxValue;
                            }
                          
                            try
                            {
                                // An ArgumentException from Add is counted and logged as a
                                // duplicate with the row's id and dates, and the row is skipped
                                // while reading continues with the next one.
                                this.m_DataFromDatoPerioder.Add(obj);
                            }
                            catch (ArgumentException ex)
                            {
                                this.m_Fejl++;
                                this.UpdateListAndWriteToLogFile(LogFileItemData.DataCachingObjectDoubletError(DateTime.Now, importSourceDescription, tableName, string.Format("ID: {0} - Fra: {1} - Til: {2}", obj.TableOid, obj.FromDateTime, obj.ToDateTime), ex.Message));
                            }
                        }
                        // The connection is closed only after every row has been read.
                        dbConnection.Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a missing table, counts one error and stops reading;
                // periods already added stay in m_DataFromDatoPerioder.
                this.m_Fejl++;
                this.UpdateListAndWriteToLogFile(LogFileItemData.DataCachingTableNotLoadedError(DateTime.Now, importSourceDescription, tableName, ex.Message));
            }
        }

        /// <summary>
        /// Initializes the import.
        /// Checks that the access database containging the data is of a valid revision.
        /// </summary>
        /// <param name="importSourceDescription"></param>
        /// <returns>True if TmpTarget database is of a valid revision</returns>
        private bool DbRevisionUpToDate(LogFileObjectDescriptionDataStorage importSourceDescription)
        {
            // status starts true and only the finally block can set it to false.
            bool status = true;
            DateTime minimumDate = new DateTime(2008, 5, 27);//ER REVISIONEN DER SKREV AT PERIODIC ikke duplikere kan ændres uden på uniLock.Dll siden.
            DateTime databaseRev = DateTime.MinValue;
            try
            {
                // The revision table is stored in m_DataFromDatabaseRevision; if it fails to load,
                // GetDataFromAccessDatabase counts the error without logging it.
                this.m_DataFromDatabaseRevision = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.DatabaseRevision));
                // The last row is taken as the current revision; with no rows lastIndex is -1,
                // Rows[-1] throws and the catch counts the error.
                int lastIndex = this.m_DataFromDatabaseRevision.Tables[0].Rows.Count - 1;
                databaseRev = ConvertDateTime(this.m_DataFromDatabaseRevision.Tables[0].Rows[lastIndex], "DatabaseFormatRevDate");
            }
            catch
            {
                // databaseRev then stays DateTime.MinValue, so the revision test in the finally
                // block fails as well.
                ++this.m_Fejl;
            }
            finally
            {
                // m_Fejl is not reset in this method, so an error counted before the call also
                // fails the check; being in finally, the check runs on both the normal and the
                // exception path.
                if (databaseRev < minimumDate || this.m_Fejl != 0)
                {

                    this.UpdateListAndWriteToLogFile(LogFileItemData.ImportDatabaseRevisionIncorrectError(DateTime.Now, importSourceDescription));
                    // Besides the log entry, the user gets a modal warning box.
                    this.ShowMessageBox(UnilockResources.LOG_RESULT_ERROR_DATABASE_REVISION_INCORRECT, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    status = false;
                }          
            }
            return status;
        }

        /// <summary>
        /// Imports the database from the source into storage in memory.
        /// </summary>
        /// <param name="importSourceDescription"></param>
        private bool ImportAccessDatabase(LogFileObjectDescriptionDataStorage importSourceDescription)
        {
            // The counter is reset so the result below reflects only errors from this load.
            this.m_Fejl = 0;
            this.UpdateListAndWriteToLogFile(LogFileItemData.DataCachingStart(DateTime.Now, importSourceDescription));

            // Each table is loaded on its own, so a failing table does not stop the others; every
            // failure adds to m_Fejl.
            this.m_DataFromOperatoerOpsaetninger = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.OperatoerOpsaetninger));
            this.m_DataFromOperatoerRettigheder = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.OperatoerRettigheder));
            // The operator module record is read from the OperatoerAdgangskodeOprettet table.
            this.m_DataFromOperatorModuleEnabling = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.OperatoerAdgangskodeOprettet));
            this.m_DataFromFeltVisningsNavne = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.FeltVisningsNavne));
            this.m_DataFromSpecialdagskalender = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Specialdagskalendere));
            this.m_DataFromSpecialdage = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Specialdage));
            this.m_DataFromKalenderdage = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Kalenderdage));
            this.m_DataFromTidsPerioder = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.TidsPerioder));
            this.m_DataFromSikkerhedsniveauTidstabeller = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.SikkerhedsniveauTidstabeller));
            this.m_DataFromSikkerhedsNiveauskift = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.SikkerhedsNiveauskift));
            this.m_DataFromSikkerhedsniveauTidstabelUndtagelser = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.SikkerhedsniveauTidstabelUndtagelser));
            this.m_DataFromUndtagelsesPerioder = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.UndtagelsesPerioder));
            this.m_DataFromAlarmer = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Alarmer));
            this.m_DataFromAlarmomraader = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Alarmomraader));
            this.m_DataFromLister = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Lister));
            this.m_DataFromPrioritetsLister = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.PrioritetsLister));
            this.m_DataFromLokaliteter = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Lokaliteter));
            this.m_DataFromLokalitetsForbindelser = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.LokalitetsForbindelser));
            this.m_DataFromKPunkter = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.KPunkter));
            this.m_DataFromDoors = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Doere));
            this.m_DataFromInputOpsaetning = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.InputOpsaetning));
            this.m_DataFromLogOpsaetninger = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.LogOpsaetninger));
            this.m_DataFromOutputOpsaetning = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.OutputOpsaetning));
            this.m_DataFromGrupper = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Grupper));
            this.m_DataFromAdgangsrettigheder = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Adgangsrettigheder));
            this.m_DataFromPersoner = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Personer));
            this.m_DataFromNoegleSaet = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Noeglesaet));
            this.m_DataFromNoegler = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Noegler));
            // Date periods are loaded into m_DataFromDatoPerioder by the reader-based path instead
            // of a DataSet field.
            this.GetSpecialDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, DatabaseTabel.DatoPeriode);
            this.m_DataFromTidstabelUndtagelser = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.TidstabelUndtagelser));
            this.m_DataFromTidstabeller = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Tidstabeller));
            this.m_DataFromFaellesPinKoder = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.FaellesPinKoder));
            this.m_DataFromLokalitetsNumre = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.LokalitetsNumre));
            this.m_DataFromOmgivelser = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.Omgivelser));
            this.m_DataFromNavneFeltUdfyldning = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.NavneFeltUdfyldning));
            this.m_DataFromPollerDataChanged = this.GetDataFromAccessDatabase(importSourceDescription, this.m_ConnectionString, this.GetAccessTableNameFromType(DatabaseTabel.PollerDataChanged));

            //At exit of method:
            if (this.m_Fejl != 0)
            {
                // With e.g. 3 failed tables the log shows the count 3 and the method returns
                // false, so ImportAllFromAccess stops before the XML file is created.
                this.UpdateListAndWriteToLogFile(LogFileItemData.DataCachingEndError(DateTime.Now, importSourceDescription, m_Fejl));
                return false;
            }
            this.UpdateListAndWriteToLogFile(LogFileItemData.DataCachingEndOk(DateTime.Now, importSourceDescription));
           
            return true;
        }

        /// <summary>
        /// Imports the data from the access database and into the UniLock Editor facility.
        /// </summary>
        /// <param name="importSourceDescription"></param>
        private bool ImportAllFromAccess(LogFileObjectDescriptionDataStorage importSourceDescription)
        {
            #region Read data from access database into memory

            // Nothing is written unless every table loaded without error.
            if (!ImportAccessDatabase(importSourceDescription))
            {
                return false;
            }

            // The XML file always goes to the history folder under XmlFileName, replacing an
            // earlier export there.
            string xmlFilePath = Path.Combine(m_HistoryFolder, XmlFileName);
            try
            {
                if (File.Exists(xmlFilePath))
                {
                    // Resetting the attributes clears a read-only flag so the writer below can
                    // overwrite the existing file.
                    File.SetAttributes(xmlFilePath, FileAttributes.Normal);
                }
            }
            catch (Exception ex)
            {
                this.UpdateListAndWriteToLogFile(LogFileItemData.FileValidationAccessError(DateTime.Now, xmlFilePath, ex.Message));
                return false;
            }

            UpdateListAndWriteToLogFile(LogFileItemData.FileCreate(DateTime.Now, xmlFilePath));
            XmlWriterSettings xmlSettings = new XmlWriterSettings() { Indent = true};            
            // XmlWriter.Create overwrites any existing file; the section methods write into
            // m_TextWriter until the finally block closes it.
            this.m_TextWriter = XmlWriter.Create(xmlFilePath, xmlSettings);
            this.m_TextWriter.WriteStartDocument();
            // UniLockData is the single root element that holds every section.
            this.m_TextWriter.WriteStartElement("UniLockData");

            bool exportFailed = false;
            try
            {
                #region Eksporter data fra hukommelsen til XML

                // Running is checked before each section, so after cancellation the remaining
                // sections are skipped, yet the document is still closed properly in finally; the
                // creator record and settings are written first.
                if (this.Running)
                    InitCreator();
                if (this.Running)
                    ImportIndstillingerFromAccess();
                if (this.Running)
                    ImportPollerDataChangedFromAccess();
                if (this.Running)
                    ImportOperatoerOpsaetningerFromAccess();
                if (this.Running)
                    ImportSpecialdagskalenderFromAccess();
                if (this.Running)
                    ImportUndtagelsesPerioderFromAccess();
                if (this.Running)
                    ImportTidstabellerFromAccess();
                if (this.Running)
                    ImportSikkerhedsniveauTidstabellerFromAccess();
                if (this.Running)
                    ImportDasGruppeFromAccess();
                if (this.Running)
                    ImportLokaliteterFromAccess();
                if (this.Running)
                    ImportKPunkterFromAccess();
                if (this.Running)
                    ImportGrupperFromAccess();
                if (this.Running)
                    ImportPersonerFromAccess();
                #endregion
            }
            catch (Exception ex)
            {
                // An exception is traced, counted and makes the method fail, and the finally block
                // still closes the root element. The file therefore stays well-formed, but it may be
                // incomplete.
                this.m_Fejl++;
                exportFailed = true;
                // Only the exception type and the inner exception message are traced; the error is
                // not added to the log list.
                Trace.TraceInformation("Exception of type in Close():{0}", ex.GetType());
                if (ex.InnerException != null)
                    Trace.TraceInformation("Exception in :{0}", ex.InnerException.Message);
            }
            finally
            {
                // Closes the UniLockData root on every path, including after an exception or
                // cancellation.
                this.m_TextWriter.WriteEndElement();
                this.m_TextWriter.WriteEndDocument();

                this.m_TextWriter.Close();
            }
            
            #endregion

            // The summary reports m_Fejl, which at this point holds errors from both the load and
            // the export.
            this.UpdateListAndWriteToLogFile(LogFileItemData.DataCachingSummary(DateTime.Now, importSourceDescription, this.m_Fejl));

            // Write sum and end of import
            this.UpdateListAndWriteToLogFile(LogFileItemData.ImportEnd(DateTime.Now, importSourceDescription));

            // The result reflects cancellation and an aborted export. Data errors show in the
            // summary log, not in the return value.
            return this.Running && !exportFailed;
                        
        }

        private void InitCreator()
        {
            // The creator is recorded as the Access conversion, with 0 passed as the second
            // argument.
            StoreCreatorInXml(ProgramCreator.ConvertAccess, 0u);
        }

        private void ImportIndstillingerFromAccess()
        {
            //indstillinger
            this.m_IdCounterXml = 0;

            dbIndstillingsOmgivelse IndstillingsOmgivelse = new dbIndstillingsOmgivelse();
            // Only the first row of the Omgivelser table is used; an empty table throws, which
            // ImportAllFromAccess catches and treats as a failed export.
            DataRow _Omgivelse = this.m_DataFromOmgivelser.Tables[0].Rows[0];
            IndstillingsOmgivelse.ObjectName = _Omgivelse["Navn"].ToString();
            IndstillingsOmgivelse.UniquePinCodes = ConvertBool(_Omgivelse, "UnikkePINKoder", false);
            IndstillingsOmgivelse.HidePinCodeFromOperator = ConvertBool(_Omgivelse, "SkjulPINKoder", false);
            IndstillingsOmgivelse.IndividualPinOnLevel0And1 = ConvertBool(_Omgivelse, "IndividuelPINpåNiveau0og1", false);
            // The last argument of these Convert calls is the default passed for the column, e.g.
            // 4 PIN digits and false for the flags.
            IndstillingsOmgivelse.NumberOfPinCodeDigits = ConvertInt(_Omgivelse, "PINKodeCifre", 4);
            IndstillingsOmgivelse.BrugAlleCifreTilBeregningAfNoeglekode = ConvertBool(_Omgivelse, "Brug37CiffreForBeregningAfNøglekode", false);
            IndstillingsOmgivelse.GetKeyCodeFromControlPointOid = ConvertUInt(_Omgivelse, "HentNøgleKodeFraKPunktID", default(uint));
            IndstillingsOmgivelse.NoeglekodeVisKonverteringsMetode = ConvertInt(_Omgivelse, "NøglekodeVisKonverteretMetode");
            IndstillingsOmgivelse.AutoUdfyldPersonnavn = ConvertInt(_Omgivelse, "AutomatiskUdfyldningAfPersonNavn");

            
            // Every field display name is tagged with the Danish culture, and the numeric field
            // number is mapped through MasterDataFieldNumberUtils.
            List<DomPersonMasterFieldNaming> feltvisningsnavne = (from row in this.m_DataFromFeltVisningsNavne.Tables[0].Rows.Cast<DataRow>() 
                                                                  select new DomPersonMasterFieldNaming(){                                                                  
                                                                      FieldNumber = MasterDataFieldNumberUtils.Get(ConvertInt(row, "FeltNummer", 0)),
                                                                      FieldName = row["FeltVisningsNavn"].ToString(),
                                                                      Culture = FieldNameCulture.da_DK
                                                                  }).ToList();
            
            // The display names are stored in ascending FieldNumber order, whatever the row order
            // in the table.
            feltvisningsnavne = (from i in feltvisningsnavne
                                 orderby i.FieldNumber
                                 select i).ToList();

            // Each row describes one name-fill field: its number, the separator placed before it
            // and the master-data field it takes its value from.
            List<DomPersonMasterFieldSetup> navneFeltUdfyldning = (from row in this.m_DataFromNavneFeltUdfyldning.Tables[0].Rows.Cast<DataRow>()
                                                              select new DomPersonMasterFieldSetup()
                                                              {                                                                  
                                                                  FieldNumber = ConvertInt(row, "UdfyldningsFeltNr", 0),
                                                                  LeadingSeparator = row["Separator"].ToString(),
                                                                  MasterDataFieldNumber = MasterDataFieldNumberUtils.Get(ConvertInt(row, "StamdataFeltNr", 0)),

                                                              }).ToList();


            this.StoreIndstillingerInXml(feltvisningsnavne, IndstillingsOmgivelse, navneFeltUdfyldning);
        }

        private void ImportPollerDataChangedFromAccess()
        {
            // The loop keeps the earliest change time found, starting from the current time; e.g.
            // rows at 10:00 and 09:00 before now give 09:00, and with no rows the current time is
            // stored.
            DateTime lastDatabaseChange = DateTime.Now;

            foreach (DataRow pollerDataChanged in this.m_DataFromPollerDataChanged.Tables[0].Rows)
            {
                // On cancellation the earliest value found so far is still stored below.
                if (Running == false)
                    break;
           
               
                DateTime ld;
                try
                {
                    ld = ConvertDateTime(pollerDataChanged, "LastDatabaseChange");
                }
                catch
                {
                    // An unreadable date becomes DateTime.MaxValue, which can never be the
                    // earliest and so is ignored.
                    ld = DateTime.MaxValue;
                }

                if (ld < lastDatabaseChange)
                    lastDatabaseChange = ld;  
             }


            UpdateListAndWriteToLogFile(this.StorePollerDataChangedInXml(lastDatabaseChange));
        }

        private void ImportOperatoerOpsaetningerFromAccess()
        {
            //DataRow Operator : ID	Navn	NO	LoggeIndNavn	Note	Kodeord
            //DataRow OperatorIndstilling: ID	ObjektID	Gruppeadgang	 Automatisklog-udTid	AsciiTransmision	EgnFormaterIEvoluTekSetupFil	GenvejsAdgangskode	Adgangskode	KommunikationsParametre....
            //DataRow OperatorRettighed: ID	ObjektID	ObjektTypeID	LæseAccess	OmAtregistreringAccess	SletteAccess	SkriveAccess	StyreAccess

            this.m_IdCounterXml = 0;
            // The Operators element wraps every operator record and the module setup record
            // written after the loop.
            this.m_TextWriter.WriteStartElement("Operators");
            // Rows of the OperatoerRettigheder table are treated as operators, each supplying
            // name, login name, note and password columns.
            foreach (DataRow OperatorRow in this.m_DataFromOperatoerRettigheder.Tables[0].Rows)
            {
                DomOperator operatoer = new DomOperator();
                // Settings are matched by OperatørID equal to this row's ID, and only the first
                // match is used.
                DataRow[] OperatorIndstillingRow = this.m_DataFromOperatoerOpsaetninger.Tables[0].Select("OperatørID = " + OperatorRow["ID"]);

                if (OperatorIndstillingRow.Count<DataRow>() != 0)
                {
                    // Handle const settings
                    int automaticLogoutTime = ConvertInt(OperatorIndstillingRow[0], "AutomatiskLoggeudTid");
                    // Bit 30 of the stored value marks auto logout as disabled while the lower
                    // bits hold the delay; e.g. 1073741854 gives delay 30 disabled, and 30 gives
                    // delay 30 enabled.
                    if ((automaticLogoutTime & 1073741824/*BitConstOgVal*/) == 1073741824/*BitConstOgVal*/)
                    {
                        operatoer.AutoLogoutDelay = automaticLogoutTime & ~(1073741824/*BitConstOgVal*/);
                        operatoer.AutoLogoutEnabled = false;
                    }
                    else
                    {
                        operatoer.AutoLogoutDelay = automaticLogoutTime;
                        operatoer.AutoLogoutEnabled = true;
                    }
                }
                else
                {
                    // An operator without a settings row gets a 15 delay with auto logout
                    // disabled.
                    operatoer.AutoLogoutDelay = 15;
                    operatoer.AutoLogoutEnabled = false;
                }


                operatoer.ObjectName = OperatorRow["Navn"].ToString();
                operatoer.LoginName = OperatorRow["LoggeIndNavn"].ToString();
                operatoer.Note = OperatorRow["Note"].ToString();
                // Every space is removed from the stored password; only a non-empty result is
                // converted with ConvertVersion10OperatorPassword, so an empty password stays
                // empty.
                operatoer.Password = OperatorRow["Kodeord"].ToString().Replace(" ", string.Empty);
                if (string.IsNullOrEmpty(operatoer.Password) == false)
                    operatoer.Password = OperatorEncryption.ConvertVersion10OperatorPassword(operatoer.Password);

                // Rights come from Adgangsrettigheder rows whose Nøglesæt equals the operator ID;
                // each row's Steder value must be an Int32 and is expanded by
                // ConvertOldOperatorRight into its rights, all flattened into one list.
                List<DomOperatorRight> operatorRights = (from OperatorRightRow in this.m_DataFromAdgangsrettigheder.Tables[0].Select("Nøglesæt = " + OperatorRow["ID"]) from operatorRight in new ConvertOldOperatorRight((Int32)OperatorRightRow["Steder"]).Rights select operatorRight).ToList();
                // Every operator additionally receives read access to the F40Responses view.
                DomOperatorRight operatorSingleCardRespons = new DomOperatorRight()
                {
                    RightObjectType = UniLockObjectType.View,
                    SubRightObjectType = UniLockObjectType.F40Responses,
                    AccessRight = AccessRight.Read
                };
                operatorRights.Add(operatorSingleCardRespons);

                // One right is kept per AccessRightType: the group is ordered by the numeric
                // AccessRight descending and its first entry taken, so if a type appears as Read
                // and as a higher value, the higher one wins.
                operatorRights = (from r in operatorRights
                                  orderby r.AccessRightType, (int)r.AccessRight descending
                                  group r by r.AccessRightType into n
                                  select n.First()
                                  ).ToList();

                this.UpdateListAndWriteToLogFile(this.StoreOperatorsInXml(operatoer, operatorRights));
                // Running is checked after storing, so the current operator is written completely
                // before the loop stops.
                if (!this.Running)
                {
                    break;
                }
            }

            //- Import des Operatoraktivering
            this.ImportOperatorModuleEnablingFromAccess();

            // The Operators element is closed after the module record, so that record sits inside
            // it, and this also happens after a cancellation break.
            this.m_TextWriter.WriteEndElement();
        }


        /// <summary>
        /// Writes the operator module setup from the first row of the OperatoerAdgangskodeOprettet
        /// table, using its name and timestamp.
        /// </summary>
        private void ImportOperatorModuleEnablingFromAccess()
        {
            this.m_IdCounterXml = 0;

            OperatorModuleSetup myOperatorModeSetup = new OperatorModuleSetup();

            if (this.m_DataFromOperatorModuleEnabling.Tables[0].Rows.Count != 0)
            {
                DataRow _operatorModuleEnablingRow = this.m_DataFromOperatorModuleEnabling.Tables[0].Rows[0];
                // The direct casts throw on a null name or timestamp; the exception reaches the
                // catch in ImportAllFromAccess and fails the export.
                myOperatorModeSetup.Name = (string)_operatorModuleEnablingRow["Navn"];
                myOperatorModeSetup.Timestamp = (DateTime)_operatorModuleEnablingRow["Tidspunkt"];
            }
            else
            {
                // Without a row, an empty name and DateTime.MinValue are stored so the record is
                // still written.
                myOperatorModeSetup.Name = string.Empty;
                myOperatorModeSetup.Timestamp = DateTime.MinValue;
            }

            UpdateListAndWriteToLogFile(this.StoreAdminAccessCodeLastModifyedInXml(myOperatorModeSetup));
        }

        #endregion

        #endregion   
    }
}
