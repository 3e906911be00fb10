/*
 * Searches persisted objects and stores or loads ID-card elements and video cameras, all against
 * the master database. Each method builds SQL text, either by string formatting or with the
 * SqlQuery builder, and runs it through the ExecuteReader, ExecuteNonQuery or
 * ExecuteReaderAndCreateObjects helpers of the class. The rows become an out parameter:
 * OID-to-name dictionaries for searches, typed object lists for loads. Exceptions are caught,
 * attached to the returned UniLockDBResult and traced, so callers must check the result rather
 * than expect a throw. The video camera loaders make a second lookup per camera, through
 * LoadVideoCameraControlpointLinks, to attach its control point OIDs.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Linq;
	using System.Text;
	using Syvoto.SharedLibrary.Metadata;
	using Syvoto.SharedLibrary.Sql;
	using Syvoto.SharedLibrary.Times;
	using Syvoto.SharedLibrary.Tracing;
	using Syvoto.UniLock.Common.CommonClassLib;
	using Syvoto.UniLock.Common.Types;
	using Syvoto.UniLock.Common.Types.ApplicationProtocol.Api;
	using Syvoto.UniLock.Common.Types.ClassLib.Settings;
	using Syvoto.UniLock.Common.Types.Common.Interaction;
	using Syvoto.UniLock.Common.Types.DataContracts;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO.ApplicationProtocol;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO.ApplicationProtocol.Request;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO.ApplicationProtocol.Response;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO.ApplicationProtocol.Update;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO.Server;
	using Syvoto.UniLock.Common.Types.DataContracts.Enums;
	using Syvoto.UniLock.Common.Types.Translation;
	using Syvoto.UniLock.Server.ULServer._3_DataLayer.Utility;

	public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
	{
		#region Public methods

		#region User interface

		/// <summary>
		/// Free-text search for one object type that returns matching OIDs with their Navn values.
		/// The switch picks which columns the text is matched against. One reader is opened, copied
		/// into searchResult and closed in the finally block.
		/// </summary>
		public UniLockDBResult SearchPersistedULObject(UniLockObjectType objectType, string searchParam, out dbOIDDictionary searchResult)
		{
			searchResult = new dbOIDDictionary();
			UniLockDBResult dbResult = UniLockDBResult.OK;
			StringBuilder query = new StringBuilder();
			System.Data.Common.DbDataReader dataReader = null;
			string tableName = UTDatabase.TableNameFromType(objectType, false);

			string errorString = string.Format("DataLayerManagerType:SearchPersistedULObject({0},{1}...", objectType, searchParam);

			// Doubles single quotes because the text is pasted directly inside the quoted LIKE
			// literals below. For example, O'Brien becomes O''Brien and stays one literal.
			searchParam = searchParam.Replace("'", "''");

			try
			{
				switch (objectType)
				{
					case UniLockObjectType.dbPerson:
						// Søger igennem personer samt informationskortfelterne
						long noegleKode = 0;
						try
						{
							// Reads the text as a hexadecimal key code: "1A" gives 26. A name such
							// as "Hansen" throws FormatException, which is swallowed, so
							// noegleKode stays 0. A word made only of the letters a to f, such as
							// "abc", parses to 2748 and also gets the key-code clause.
							noegleKode = Convert.ToInt64(searchParam, 16);
						}
						catch (FormatException) { }
						catch (InvalidCastException) { }
						// The LEFT JOINs keep persons that have no key-owner or information rows.
						// DISTINCT collapses the repeated rows produced when a person has several
						// joined rows.
						query.AppendFormat("SELECT DISTINCT {0}.OID, {0}.Navn ", tableName);
						query.AppendFormat("FROM {0} ", tableName);
						query.AppendFormat("LEFT JOIN {0} ", UTDatabase.TableNameFromType(UniLockObjectType.dbKeyOwnerBaseData, false));
						query.AppendFormat("ON {0}.OID={1}.NoegleEjer_OID ", tableName, UTDatabase.TableNameFromType(UniLockObjectType.dbKeyOwnerBaseData, false));
						query.AppendFormat("LEFT JOIN {0} ", UTDatabase.TableNameFromType(UniLockObjectType.dbInformationPerson, false));
						query.AppendFormat("ON {0}.OID={1}.Person_OID ", tableName, UTDatabase.TableNameFromType(UniLockObjectType.dbInformationPerson, false));
						query.AppendFormat("WHERE {0}.Navn LIKE '%{3}%' OR {0}.Note LIKE '%{3}%' OR {1}.NoegleData LIKE '%{3}%' OR {1}.NoegleText LIKE '%{3}%' OR {2}.FieldValue LIKE '%{3}%' ",
							tableName,
							UTDatabase.TableNameFromType(UniLockObjectType.dbKeyOwnerBaseData, false),
							UTDatabase.TableNameFromType(UniLockObjectType.dbInformationPerson, false),
							searchParam);
						// Zero means no code parsed, so the input "0" adds no key-code clause
						// either. The OR joins the earlier LIKE alternatives.
						if (noegleKode != 0)
						{
							query.AppendFormat("OR {0}.NoegleKode = {1} ",
								UTDatabase.TableNameFromType(UniLockObjectType.dbKeyOwnerBaseData, false), noegleKode);
						}
						break;
					// These types are matched on Navn and Note only, without any joins.
					case UniLockObjectType.dbLocalArticles:
					case UniLockObjectType.dbLocalClocks:
					case UniLockObjectType.dbKeyGroup:
					case UniLockObjectType.dbLocalContactList:
					case UniLockObjectType.dbLocalTimeZones:
					case UniLockObjectType.dbLocalWorkCodes:
					case UniLockObjectType.dbMasterControlPakke:
					case UniLockObjectType.dbSubset:
						query.AppendFormat("SELECT DISTINCT {0}.OID, {0}.Navn ", tableName);
						query.AppendFormat("FROM {0} ", tableName);
						query.AppendFormat("WHERE {0}.Navn LIKE '%{1}%' OR {0}.Note LIKE '%{1}%'", tableName, searchParam);
						break;
					case UniLockObjectType.dbVideoServer:
						query.AppendFormat("SELECT DISTINCT {0}.OID, {0}.Navn ", tableName);
						query.AppendFormat("FROM {0} ", tableName);
						query.AppendFormat("WHERE {0}.Navn LIKE '%{1}%'", tableName, searchParam);
						break;
					case UniLockObjectType.dbControlpoint:
						// HexStrToDec converts the search text for the exact IDNummer comparison,
						// while the same text is still matched against Navn and Note with LIKE.
						uint IDNummer = Syvoto.SharedLibrary.Conversion.ConvertUtil.HexStrToDec(searchParam);
						query.AppendFormat("SELECT DISTINCT {0}.OID, {0}.Navn ", tableName);
						query.AppendFormat("FROM {0} ", tableName);
						query.AppendFormat("WHERE {0}.Navn LIKE '%{2}%' OR {0}.IDNummer={1} OR {0}.Note LIKE '%{2}%' ",
							tableName, IDNummer, searchParam);
						break;
					default:
						break;
				}

				// On success the reader walks the rows. Any other result turns the whole search
				// into Error, and searchResult stays empty.
				if (this.ExecuteReader(out dataReader, DatabaseType.MasterDb, query.ToString(), errorString) == UniLockDBResult.OK)
				{
					while (dataReader.Read())
					{
						// Column 0 is read as Int32 and cast to uint, and column 1 is the name.
						// Both positions follow the column order of the SELECT clauses above.
						uint oid = (uint)dataReader.GetInt32(0);
						string name = dataReader.GetString(1);
						searchResult.Elements[oid] = name;
					}
				}
				else
				{
					dbResult = UniLockDBResult.Error;
				}
			}
			catch (Exception e)
			{
				dbResult = UniLockDBResult.Error;
				dbResult.Exception = e;
				SyvotoTrace.Tracer.TraceError("DataLayerManager::SearchPersistedULObject  Exception  {0}", e.Message);
			}
			finally
			{
				// Runs on every path, including after a caught exception, so the reader opened by
				// ExecuteReader is released.
				this.CloseReader(dataReader);
			}

			return dbResult;
		}

		/// <summary>
		/// Person search with structured criteria, all ANDed together. In searchParam, key 0
		/// filters on Navn and any other key k filters information field k-1. In searchObjects,
		/// entries restrict to key group membership or control point access. With both dictionaries
		/// empty it returns OK and an empty result without touching the database.
		/// </summary>
		public UniLockDBResult SearchPersistedULObjectAdvanced(Dictionary<long, string> searchParam, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult)
		{
			searchResult = new dbOIDDictionary();
			var dbResult = UniLockDBResult.OK;
			if (!searchParam.Any() && !searchObjects.Any())
			{
				return UniLockDBResult.OK;
			}

			string errorString = string.Format("DataLayerManagerType:SearchPersistedULObjectAdvanced({0}...", searchParam);

			try
			{
				ISqlTable mainTable = SqlTable.Get(UTDatabase.TableNameFromType(UniLockObjectType.dbPerson, false));
				var mainOid = mainTable.Field("OID");
				var name = mainTable.Field("Navn");
				// Only OID and Navn are selected, and joins added later narrow the set of persons
				// without adding columns.
				var select = SqlQuery.Select(mainTable).Distinct(true).Fields(mainOid, name);

				SqlLogicConditionCreator conditions = null;

				ISqlTable personInformationTable = SqlTable.Get(UTDatabase.TableNameFromType(UniLockObjectType.dbInformationPerson, false));

				string name_param;
				if (searchParam.TryGetValue(0, out name_param))
				{
					// The name condition starts the chain. Its value is handed to the query
					// builder as is, with no quote doubling here.
					conditions = SqlCondition.Get(SqlCompareCondition.Like(name, string.Format("%{0}%", name_param)), false);
				}

				foreach (var param in searchParam)
				{
					if (param.Key == 0)
						continue;

					// Example: key 3 with value "Blue" keeps persons whose information row has
					// FieldNumber 2 and a FieldValue LIKE %Blue%. The nested SELECT of Person_OID
					// is used as an IN list.
					var con = SqlCompareCondition.In(mainOid,
						SqlQuery.Select(personInformationTable)
							.Distinct(true)
							.Fields(personInformationTable.Field("Person_OID"))
							.Where(SqlCondition.Get(SqlCompareCondition.Equals(personInformationTable.Field("FieldNumber"), param.Key - 1), false)
							.And(SqlCompareCondition.Like(personInformationTable.Field("FieldValue"), string.Format("%{0}%", param.Value)), false).Condition
							)
						.Query
						);
					// The first condition creates the chain and later ones are ANDed onto it, so a
					// person must satisfy every parameter.
					if (conditions == null)
					{
						conditions = SqlCondition.Get(con, false);
					}
					else
					{
						conditions.And(con, false);
					}
				}

				foreach (var con in searchObjects)
				{
					ISqlCondition condition = null;

					switch (con.Key)
					{
						case UniLockObjectType.dbKeyGroup:
							// The entry is used only when its OID really encodes a key group.
							// Otherwise it is ignored and adds neither a join nor a condition.
							if (UniLockOID.GetTypeFromOID(con.Value) == UniLockObjectType.dbKeyGroup)
							{
								var keyGroupMembers = SqlTable.Get(UTDatabase.TableNameFromType(UniLockObjectType.dbKeyGroupMember, false));
								// The inner join drops persons without a membership row. The
								// condition then keeps only rows whose Element_OID is the
								// requested group.
								select.InnerJoin(keyGroupMembers, SqlJoinCondition.Equals(mainOid, keyGroupMembers.Field("ListeID")));
								condition = SqlCompareCondition.Equals(keyGroupMembers.Field("Element_OID"), con.Value);
							}
							break;
						case UniLockObjectType.dbControlpoint:
							if (UniLockOID.GetTypeFromOID(con.Value) == UniLockObjectType.dbControlpoint)
							{
								// The table is named literally here, not through
								// TableNameFromType. It links a person to the control points the
								// person may access.
								var pda = SqlTable.Get("PersonDoorAccessRights");
								select.InnerJoin(pda, SqlJoinCondition.Equals(mainOid, pda.Field("PersonOID")));
								condition = SqlCompareCondition.Equals(pda.Field("ControlPointOID"), con.Value);
							}
							break;
					}

					if (condition != null)
					{
						if (conditions == null)
						{
							conditions = SqlCondition.Get(condition, false);
						}
						else
						{
							conditions.And(condition, false);
						}
					}
				}

				// The collected chain becomes the single WHERE clause of the query.
				select.Where(conditions.Condition);

				// Maps each row to an OID and name entry. ExecuteReader calls it and returns its
				// dictionary through the out parameter searchResult.
				Func<DbDataReader, dbOIDDictionary> action = reader =>
				{
					dbOIDDictionary result = new dbOIDDictionary();
					while (reader.Read())
					{
						long personoid = reader.GetInt32(0);
						string persondescription = reader.GetString(1);
						result.Elements[personoid] = persondescription;
					}
					return result;
				};

				// On success searchResult already holds the rows, so the only work left is to mark
				// a failure.
				if (this.ExecuteReader(DatabaseType.MasterDb, select.Query.ToString(), errorString, action, out searchResult).IsOk)
				{
				}
				else
				{
					dbResult = UniLockDBResult.Error;
				}
			}
			catch (Exception e)
			{
				dbResult = UniLockDBResult.Error;
				dbResult.Exception = e;
				SyvotoTrace.Tracer.TraceError("DataLayerManager::SearchPersistedULObjectAdvanced  Exception  {0}", e.Message);
			}

			return dbResult;
		}

		#endregion

		#region District Info

		/// <summary>
		/// Stores an IDCard OID on a Person.
		/// </summary>
		/// <param name="personOID"></param>
		/// <param name="idCardOID"></param>
		/// <returns></returns>
		public UniLockDBResult SaveIDCardOIDToPerson(long personOID, long idCardOID)
		{
			string errorString = string.Format("SaveIDCardOIDToPerson - PersonOID={0}, IDCardOID={1}", personOID, idCardOID);
			UniLockDBResult dBResult = UniLockDBResult.None;

			try
			{
				// Points the person row at the ID card design. The affected-row count is not
				// inspected, so the result is whatever ExecuteNonQuery reports.
				string command = string.Format("UPDATE {0} SET Kortdesign_OID={1} WHERE OID={2}", UTDatabase.TableNameFromType(UniLockObjectType.dbPerson, false), idCardOID, personOID);
				int affectedRows;
				dBResult = this.ExecuteNonQuery(out affectedRows, DatabaseType.MasterDb, command, errorString, 0);
			}
			catch (Exception e)
			{
				dBResult = UniLockDBResult.Error;
				dBResult.Exception = e;
				SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveIDCardOIDToPerson  Exception  {0}", e.Message);
			}

			return dBResult;
		}

		/// <summary>
		/// Gemmer et ID-kort.
		/// </summary>
		/// <param name="oid">OID på ID-kortet.</param>
		/// <param name="idCardElements">Elementer indeholdt i ID-kortet.</param>
		/// <returns>Operationens resultat</returns>
		public UniLockDBResult SaveIDCardElements(long oid, List<dbIDCardElement> idCardElements)
		{
			UniLockDBResult dBResult = UniLockDBResult.None;
			UniLockObjectType objectType = UniLockObjectType.None;
			String errorString;

			errorString = String.Format("DataLayerManagerType:SaveIDCardElements({0},{1}...", oid.ToString(), idCardElements.ToString());

			// I SQL er prioritet en linet størrelse - højt tal = høj prio, og de elementer med højest prio vises øverst.
			// Samtidig er der ingen naturlig prioritet på ID-kortelementer, men kun reference til en simpel liste
			// derfor skal vi sørge for at slette hvert element for sig da vi ellers risikerer at slette korrekte elementer.
			// Derudover gør denne fremgangsmetode at det er nemt at håndtere plugin-objekter til ID-kort.
			dBResult = DeleteBaseTypeObjects(UniLockObjectType.dbIDCardGraphics, "OID", oid);
			dBResult = DeleteBaseTypeObjects(UniLockObjectType.dbIDCardPicture, "OID", oid);
			dBResult = DeleteBaseTypeObjects(UniLockObjectType.dbIDCardText, "OID", oid);

			try
			{
				foreach (dbIDCardElement element in idCardElements)
				{
					bool save = false;
					// Every element is stamped with the card OID so the inserted row belongs to
					// this card.
					element.OID = oid;
					// Only the three known element kinds are saved. Any other subclass leaves save
					// false and is skipped.
					if (element is dbIDCardGraphics)
					{
						objectType = UniLockObjectType.dbIDCardGraphics;
						save = true;
					}
					else if (element is dbIDCardPicture)
					{
						objectType = UniLockObjectType.dbIDCardPicture;
						save = true;
					}
					else if (element is dbIDCardText)
					{
						objectType = UniLockObjectType.dbIDCardText;
						save = true;
					}

					// Inserts continue only while the previous step returned OK. After the first
					// failed insert the rest are skipped, and that failure is returned.
					if (dBResult == UniLockDBResult.OK & save)
					{
						errorString = string.Format("SaveIDCardElements - {0}", objectType.ToString());

						// ValuelistFromType supplies the column and value part of the INSERT for
						// the element's concrete type.
						string command = String.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(objectType, false), ValuelistFromType(objectType, element, UpdateOrInsert.Insert));
						int affectedRows;
						dBResult = this.ExecuteNonQuery(out affectedRows, DatabaseType.MasterDb, command, errorString, 0);
					}
				}
			}
			catch (Exception e)
			{
				dBResult = UniLockDBResult.Error;
				dBResult.Exception = e;
				SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveIDCardElements  Exception  {0}", e.Message);
			}

			return dBResult;
		}

		/// <summary>
		/// Henter et ID-kort.
		/// </summary>
		/// <param name="oid">OID på ID-kortet.</param>
		/// <param name="idCardElements">Elementer indeholdt i ID-kortet.</param>
		/// <returns>Operationens resultat</returns>
		public UniLockDBResult LoadIDCardElements(long oid, out List<dbIDCardElement> idCardElements)
		{
			// Loads graphics, then picture, then text rows for one card OID, in that order. The
			// flag result accumulates success, so once a step fails the rows of later steps are
			// not added to the list.
			string command;
			string errorString;
			UniLockDBResult dBResult = UniLockDBResult.None;
			UniLockDBResult graphicsResult = UniLockDBResult.OK;
			UniLockDBResult pictureResult = UniLockDBResult.OK;
			UniLockDBResult textResult = UniLockDBResult.OK;
			bool result = true;

			UniLockObjectType objectType;
			List<dbBaseType> data = null;
			idCardElements = new List<dbIDCardElement>();

			errorString = String.Format("DataLayerManagerType:LoadIDCardElements({0},{1}...", oid.ToString(), idCardElements.ToString());

			try
			{
				objectType = UniLockObjectType.dbIDCardGraphics;
				command = String.Format("SELECT * FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType, false), oid);
				graphicsResult = this.ExecuteReaderAndCreateObjects(out data, DatabaseType.MasterDb, objectType, command, errorString);
				// Each loop casts every created object to the element type expected for that
				// table.
				result &= (graphicsResult == UniLockDBResult.OK);
				if (result)
				{
					foreach (dbIDCardGraphics graphics in data)
					{
						idCardElements.Add(graphics);
					}
				}

				objectType = UniLockObjectType.dbIDCardPicture;
				command = String.Format("SELECT * FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType, false), oid);
				pictureResult = this.ExecuteReaderAndCreateObjects(out data, DatabaseType.MasterDb, objectType, command, errorString);
				result &= (graphicsResult == UniLockDBResult.OK);
				if (result)
				{
					foreach (dbIDCardPicture picture in data)
					{
						idCardElements.Add(picture);
					}
				}

				objectType = UniLockObjectType.dbIDCardText;
				command = String.Format("SELECT * FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType, false), oid);
				textResult = this.ExecuteReaderAndCreateObjects(out data, DatabaseType.MasterDb, objectType, command, errorString);
				result &= (textResult == UniLockDBResult.OK);
				if (result)
				{
					foreach (dbIDCardText text in data)
					{
						idCardElements.Add(text);
					}
				}
			}
			catch (Exception e)
			{
				dBResult = UniLockDBResult.Error;
				dBResult.Exception = e;
				SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadIDCardElements  Exception  {0}", e.Message);
			}

			// The returned status is the first non-OK result in the order graphics, picture, text,
			// or OK when all three succeeded.
			if (graphicsResult != UniLockDBResult.OK)
			{
				dBResult = graphicsResult;
			}
			else if (pictureResult != UniLockDBResult.OK)
			{
				dBResult = pictureResult;
			}
			else if (textResult != UniLockDBResult.OK)
			{
				dBResult = textResult;
			}
			else
			{
				dBResult = UniLockDBResult.OK;
			}
			return dBResult;
		}

		#endregion

		#region Videocameras

		/// <summary>Henter en given videokamera med et givent OID</summary>
		public UniLockDBResult LoadVideoCamera(long videoCameraOid, out dbVideoCamera videoCamera, bool loadVideoAssociations )
		{
			// Loads one camera by OID. The camera is accepted only when exactly one row comes
			// back. Zero rows leave videoCamera as a new empty dbVideoCamera, and the method still
			// returns OK.
			UniLockDBResult dBResult = UniLockDBResult.None;
			UniLockDBResult result = UniLockDBResult.OK;
			UniLockObjectType objectType = UniLockObjectType.dbVideoCamera;
			List<dbBaseType> data = null;
			videoCamera = new dbVideoCamera();

			string errorString = string.Format("DataLayerManagerType:LoadVideoCamera({0},{1}...", videoCameraOid, videoCamera);

			try
			{
				string command = string.Format("SELECT * FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType, false), videoCameraOid);
				result = this.ExecuteReaderAndCreateObjects(out data, DatabaseType.MasterDb, objectType, command, errorString);

				if (result == UniLockDBResult.OK && data.Count == 1)
				{
					// Ok we should only have one  
					videoCamera = data[0] as dbVideoCamera;

					// Load controlpoints 
					if ( loadVideoAssociations && videoCamera != null ) 
					{
						// Get a list of OID and assosicated controlpoints 
						List<long> videoToCpOIDs; 
						// The status returned by the link lookup is ignored. A null list leaves
						// VideoControlpoints unchanged.
						LoadVideoCameraControlpointLinks(videoCamera.OID,out videoToCpOIDs, VideoObjectLink.Controlpoint); 

						// Update associated controlpoints on video camera 
						if (videoToCpOIDs != null) 
						{ 
							// Only the OIDs matter here: each control point is stored with an
							// empty string as its name.
							dbOIDDictionary controlpoints = new dbOIDDictionary(); 
							foreach ( var cpOID in videoToCpOIDs ) 
								controlpoints.Elements[cpOID] = string.Empty; 
							videoCamera.VideoControlpoints = controlpoints; 
						} 

					}

				}
			}

			catch (Exception e)
			{
				dBResult = UniLockDBResult.Error;
				dBResult.Exception = e;
				SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadVideoCamera  Exception  {0}", e.Message);
			}

			if (result != UniLockDBResult.OK)
			{
				dBResult = result;
			}
			else
			{
				dBResult = UniLockDBResult.OK;
			}

			return dBResult;
		}

		/// <summary>Henter alle videokameraer med et givent serverOID</summary>
		/// <param name="videoServerOID">OID på serveren de skal hentes under</param>
		/// <param name="videoCameras">out parameter som indeholder listen af videocameraer</param>
		/// <returns>Operationens resultat</returns>
		public UniLockDBResult LoadVideoCameras(long videoServerOID, out List<dbVideoCamera> videoCameras)
		{
			bool result = true;
			UniLockDBResult dBResult = UniLockDBResult.None;
			UniLockDBResult cameraResult = UniLockDBResult.OK;
			UniLockObjectType objectType = UniLockObjectType.dbVideoCamera;
			List<dbBaseType> data = null;
			videoCameras = new List<dbVideoCamera>();

			string errorString = string.Format("DataLayerManagerType:LoadVideoCameras({0},{1}...", videoServerOID, videoCameras);

			try
			{
				string command = string.Format("SELECT * FROM {0} WHERE VideoServerOID={1}", UTDatabase.TableNameFromType(objectType, false), videoServerOID);
				cameraResult = this.ExecuteReaderAndCreateObjects(out data, DatabaseType.MasterDb, objectType, command, errorString);
				result &= cameraResult == UniLockDBResult.OK;

				if (result)
				{
					foreach (var baseObject in data)
					{
						// Objects that are not dbVideoCamera are skipped and never added to the
						// output list.
						var videoCamera = baseObject as dbVideoCamera;
						if (videoCamera != null)
						{
							// Get a list of OID and VideoControlpoints 
							List<long> videoToCpOIDs; 
							LoadVideoCameraControlpointLinks(videoCamera.OID,out videoToCpOIDs, VideoObjectLink.Controlpoint); 

							// Update associated controlpoints on video camera 
							if (videoToCpOIDs != null) 
							{ 
								dbOIDDictionary controlpoints = new dbOIDDictionary(); 
								foreach ( var cpOID in videoToCpOIDs ) 
									controlpoints.Elements[cpOID] = string.Empty; 
								videoCamera.VideoControlpoints = controlpoints; 
							} 

							// Cameras are added even when their link lookup returned null, just
							// without control points.
							videoCameras.Add(videoCamera);
						}
					}
				}
			}

			catch (Exception e)
			{
				dBResult = UniLockDBResult.Error;
				dBResult.Exception = e;
				SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadVideoCameras  Exception  {0}", e.Message);
			}
			// Only the camera query decides the returned status. Link lookups do not affect it.
			if (cameraResult != UniLockDBResult.OK)
			{
				dBResult = cameraResult;
			}
			else
			{
				dBResult = UniLockDBResult.OK;
			}

			return dBResult;
		}

		#endregion

		#endregion
	}
}
