using System.Collections.Generic;
using System.Data;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DatabaseMaintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.DatabaseMaintenance
{
	/// <summary>
	/// Adatbázis karbantartó műveleteket hajtja végre
	/// </summary>
	public class DatabaseMaintenanceManipulator : IDatabaseMaintenanceManipulator
	{
		/// <summary>
		/// az adatbázis műveleteket elvégző objektum
		/// </summary>
		private readonly IDatabaseMaintenanceRepository m_DatabaseMaintenanceRepository;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="databaseMaintenanceRepository">Adatbázis karbantartó műveletek repogitory-ja</param>
		public DatabaseMaintenanceManipulator(IDatabaseMaintenanceRepository databaseMaintenanceRepository)
		{
			m_DatabaseMaintenanceRepository = databaseMaintenanceRepository;
		}

		#region IDatabaseMaintenanceManipulator interface metódusainak implementálása

		/// <summary>
		/// VISSZATÉRÉSI ÉRTÉKEK : OK, NotFound, Error
		/// Betölti az összes lefutott scriptet, a megadott adatbázisból
		/// </summary>
		/// <param name="databaseType">Milyen típusú adatbázisból töltse ki az ÖSSZES lefutott script-et</param>
		/// <param name="executedUpdates">Out paraméter az ÖSSZES lefutott sript (SAJÁT DAO TÍÍÍPUSÚ BETÖLTÉSE)</param>
		/// <returns>sikeresség</returns>
		public UniLockDBResult LoadAllExecutedUpdates(DatabaseType databaseType, out Dictionary<System.DateTime, DatabaseMaintenanceScriptInfo> executedUpdates)
		{
			UniLockDBResult result = UniLockDBResult.OK;
			// The out dictionary is created up front, so it is never null for the caller, even
			// when the type is unknown or an exception is thrown. The repository may replace it.
			executedUpdates = new Dictionary<System.DateTime, DatabaseMaintenanceScriptInfo>();

			try
			{
				// Only Data and Log databases are supported. Any other DatabaseType returns
				// NotFound and an empty dictionary.
				switch (databaseType)
				{
					case DatabaseType.Data:
                        this.m_DatabaseMaintenanceRepository.LoadAllExecutedScriptsDataDatabase(out executedUpdates);
                        break;
                    case DatabaseType.Log:
                        this.m_DatabaseMaintenanceRepository.LoadAllExecutedScriptsLogDatabase(out executedUpdates);
                        break;
                    default:
                        result = UniLockDBResult.NotFound;
                        break;
                }
            }
            catch (DataException dEx)
			{
				result = UniLockDBResult.Error;
				SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{dEx.GetType().Name}  {dEx}");
			}
			catch (System.Exception ex)
			{
				result = UniLockDBResult.Error;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name}  {ex}");
			}
			return result;
		}

		/// <summary>
		/// DAO-ja alapján elmenti az azt említő sor/ok elé egy IN (legyen egy értek, comma seperated) script nevét/nevéit.
		/// VISSZATÉRÉSI ÉRTÉKEK : OK, NotFound, Error
		/// </summary>
		/// <param name="databaseType">milyen típusú adatbázisba mentse</param>
		/// <param name="executedUpdateInfo">lefutott script DAO objektum</param>
		/// <returns>sikeresség</returns>
		public UniLockDBResult SaveExecutedUpdate(DatabaseType databaseType, DatabaseMaintenanceScriptInfo executedUpdateInfo)
		{
			UniLockDBResult result = UniLockDBResult.OK;

			try
			{
				// Same dispatch as loading: an unsupported DatabaseType returns NotFound and
				// nothing is saved.
				switch (databaseType)
				{
					case DatabaseType.Data:
                        m_DatabaseMaintenanceRepository.SaveRunScriptDataDatabase(executedUpdateInfo);
                        break;
                    case DatabaseType.Log:
                        m_DatabaseMaintenanceRepository.SaveRunScriptLogDatabase(executedUpdateInfo);
                        break;
                    default:
						result = UniLockDBResult.NotFound;
						break;
				}
			}
			catch (DataException dEx)
			{
				result = UniLockDBResult.Error;
				SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{dEx.GetType().Name}  {dEx}");
			}
			catch (System.Exception ex)
			{
				result = UniLockDBResult.Error;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name}  {ex}");
			}

			return result;
		}

		#endregion IDatabaseMaintenanceManipulator interface metódusainak implementálása
	}
}
