/*
 * Reads operators and special-day calendars from the XML held in m_XmlData and saves them to the
 * database. Each method first projects the XML into anonymous records, then walks them in order,
 * stopping early once Running is false. For each record it builds a data object and hands it to a
 * SaveToDb helper. Both methods reset the shared m_Warnings, m_Errors and m_StoredObjectsCounter
 * fields, and any exception ends the whole loop with a single log entry. When data is present, a
 * buffered summary log item and a total trace duration follow; an early return on empty data skips
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
	public partial class XmlImport : ImportBase
	{
		/// <summary>
		/// Operators in Create mode get their fields from the XML; others keep constructor
		/// defaults. A non-admin operator gets its own group built from the nested rights and is
		/// then saved. An operator identified as SysAdmin is never created; it can only update the
		/// existing admin operator.
		/// </summary>
		private void ImportOperators(IImportSetup importSetup)
		{
			var sw = TraceDurationStart();
			m_Warnings = 0;
			m_Errors = 0;
			try
			{
				// ToList runs only the outer query. The nested AccessRights, ObjectRights and
				// FunctionRights sequences stay lazy and are evaluated from the XML each time the
				// loops below iterate them.
				var operatorsData = m_XmlData
					.Descendants("Operators")
					.Descendants("Operator")
					.Select(data =>
						new
						{
							Name = GetAttributeValue(data, new[] { "Name", "Value" }),
							Mode = GetAttributeValue(data, new[] { "Mode", "Value" }),
							Note = GetAttributeValue(data, new[] { "Note", "Value" }),
							AccessCode = GetAttributeValue(data, new[] { "AccessCode", "Value" }),
							LoginName = GetAttributeValue(data, new[] { "Login", "LogInName" }),
							AutoLogOutTimeEnabled = GetAttributeValue(data, new[] { "Login", "AutoLogOutTimeEnabled" }),
							AutoLogOutTime = GetAttributeValue(data, new[] { "Login", "AutoLogOutTime" }),
							AccessRights = data
								.Descendants("AccessRights")
								.Descendants("ProgramRight")
								.Select(accessRightsData =>
									new
									{
										Name = GetAttributeValue(accessRightsData, new[] { "Name" }),
										Access = GetAttributeValue(accessRightsData, new[] { "Access" }),
										ObjectRights = accessRightsData
											.Descendants("ObjectRight")
											.Select(objectRightsData =>
												new
												{
													Name = GetAttributeValue(objectRightsData, new[] { "Name" }),
													Access = GetAttributeValue(objectRightsData, new[] { "Access" }),
													FunctionRights = objectRightsData
														.Descendants("FunctionRight")
														.Select(functionRightsData =>
															new
															{
																Name = GetAttributeValue(functionRightsData, new[] { "Name" }),
																Access = GetAttributeValue(functionRightsData, new[] { "Access" })
															})
												})
									})
						})
						.ToList();
				// Only the SysAdmin branch reads this list. SingleOrDefault there throws if more
				// than one entry exists, and the outer catch then aborts the remaining operators.
				var adminLastModifyedData = m_XmlData
					.Descendants("Operators")
					.Descendants("AdminAccessCodeLastModifyed")
					.Select(data =>
						new
						{
							Name = GetAttributeValue(data, new[] { "Name", "Value" }),
							Time = GetAttributeValue(data, new[] { "Time", "Value" })
						})
					.ToList();

				// Returning here also skips the summary log item and the final trace, although the
				// error and warning counters have already been zeroed.
				if (!operatorsData.Any())
				{
					return;
				}

				// The counter is incremented before an operator is processed, so logs see a
				// 1-based position. After an interrupt it holds the number of operators started.
				m_StoredObjectsCounter = 0;

				//---------------------------------------
				// dequeue operators ...
				//---------------------------------------
				foreach (var item in operatorsData)
				{
					//	user interrupt
					if (Running == false)
					{
						break;
					}

					m_StoredObjectsCounter++;

					var swo = TraceDurationStart();

					var newOperator = new Syvoto.UniLock.Common.Types.DataContracts.DAO.DomOperator();
					// Only Create mode copies XML values. An operator in any other mode still
					// passes through group creation and saving with default values.
					if (GetPersistMode(item.Mode) == PersistMode.Create)
					{
						if (!string.IsNullOrEmpty(item.Name))
						{
							newOperator.ObjectName = item.Name;
						}
						// Matching the resource name is the only way an operator becomes SysAdmin,
						// which decides both branches below.
						if (newOperator.ObjectName == Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.UniLockOperatorName_Admin)
						{
							newOperator.OperatorType = Syvoto.UniLock.Common.Types.DataContracts.Enums.OperatorType.SysAdmin;
						}
						if (!string.IsNullOrEmpty(item.Note))
						{
							newOperator.Note = item.Note;
						}
						if (!string.IsNullOrEmpty(item.AccessCode))
						{
							// A missing access code yields an empty password, and for the admin
							// this later sets the module setup's Enabled to false.
							newOperator.Password = Syvoto.SharedLibrary.Crypto.ULEncryption.EncryptWithUniLockKey(item.AccessCode, true);
						}
						else
						{
							newOperator.Password = string.Empty;
						}
						if (!string.IsNullOrEmpty(item.LoginName))
						{
							newOperator.LoginName = item.LoginName;
						}
						if (!string.IsNullOrEmpty(item.AutoLogOutTime))
						{
							// A non-numeric delay or non-boolean flag throws here; the outer catch
							// ends the import of all remaining operators.
							newOperator.AutoLogoutDelay = Convert.ToInt32(item.AutoLogOutTime);
						}
						if (!string.IsNullOrEmpty(item.AutoLogOutTimeEnabled))
						{
							newOperator.AutoLogoutEnabled = Convert.ToBoolean(item.AutoLogOutTimeEnabled);
						}
					}

					// Each non-admin operator gets a dedicated group named after it with the
					// suffix appended, so two operators with the same name produce groups with the
					// same name.
					if (newOperator.OperatorType != Syvoto.UniLock.Common.Types.DataContracts.Enums.OperatorType.SysAdmin)
					{
						var group = new Syvoto.UniLock.Common.Types.DataContracts.DAO.DomOperatorGroup();
						group.ObjectName = newOperator.ObjectName + " - gruppe";
						var accessRights = new OperatorRights();

						long saveGroupId = 0;

						// Rights cascade down the hierarchy. An ObjectRight without Access
						// inherits its ProgramRight's value, and a FunctionRight without Access
						// inherits its ObjectRight's value. For example, a ProgramRight with
						// Access X and a child ObjectRight with none both populate X.
						foreach (var accessRight in item.AccessRights)
						{
							Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType uniLockObjectType;
							// The parse result is not checked here, unlike the access value below.
							accessRight.Name.TryGetParsedEnumValue(out uniLockObjectType);
							Syvoto.UniLock.Common.Types.DataContracts.Enums.AccessRight accessRightValue = Syvoto.UniLock.Common.Types.DataContracts.Enums.AccessRight.None;
							if (!string.IsNullOrEmpty(accessRight.Access))
							{
								accessRight.Access.TryGetParsedEnumValue(out accessRightValue);
							}
							// A right of None is not populated but is still inherited as the
							// default by the object rights below.
							if (accessRightValue != Syvoto.UniLock.Common.Types.DataContracts.Enums.AccessRight.None)
							{
								accessRights.Populate(uniLockObjectType, accessRightValue);
							}

							foreach (var objectRights in accessRight.ObjectRights)
							{
								// An unnamed object right is skipped along with all of its
								// function rights.
								if (String.IsNullOrEmpty(objectRights.Name))
								{
									continue;
								}
								Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType uniLockObjectType2;
								objectRights.Name.TryGetParsedEnumValue(out uniLockObjectType2);

								Syvoto.UniLock.Common.Types.DataContracts.Enums.AccessRight accessRightValue2 = accessRightValue;
								if (!string.IsNullOrEmpty(objectRights.Access))
								{
									objectRights.Access.TryGetParsedEnumValue(out accessRightValue2);
								}
								if (accessRightValue2 != Syvoto.UniLock.Common.Types.DataContracts.Enums.AccessRight.None)
								{
									accessRights.Populate(uniLockObjectType2, accessRightValue2);
								}

								foreach (var functionRights in objectRights.FunctionRights)
								{
									// If the function right has no name, its type stays Undefined.
									Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType uniLockObjectType3 =
										Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Undefined;
									if (!string.IsNullOrEmpty(functionRights.Name))
									{
										functionRights.Name.TryGetParsedEnumValue(out uniLockObjectType3);
									}

									Syvoto.UniLock.Common.Types.DataContracts.Enums.AccessRight accessRightValue3 = accessRightValue2;
									if (!string.IsNullOrEmpty(functionRights.Access))
									{
										functionRights.Access.TryGetParsedEnumValue(out accessRightValue3);
									}

									// Function rights are added even when the resolved value is
									// None. They are keyed by the parent object's type plus their
									// own type.
									accessRights.Add(uniLockObjectType2, uniLockObjectType3, accessRightValue3);
								}
							}
						}

						// The group id is used only when the save reports IsOk. Otherwise the
						// operator is saved with no membership.
						if (SaveToDbOperatorGroup(out saveGroupId, group, accessRights.Rights).IsOk)
						{
							newOperator.Memberships = new List<long> { saveGroupId };
						}
					}

					if (newOperator.OperatorType == Syvoto.UniLock.Common.Types.DataContracts.Enums.OperatorType.SysAdmin)
					{
						Syvoto.UniLock.Common.Types.DataContracts.DAO.DomOperator adminOperator;
						Syvoto.UniLock.Common.Types.DataContracts.DAO.DomOperatorGroup op;
						// The admin is updated only during a database conversion, and only if the
						// existing admin operator loads. Login name, logout settings and password
						// are copied over, but the note is not.
						if (importSetup is ImportSetupDatabaseConversion
							&& m_DataManipulationHandler.Operator.Load(out adminOperator, out op,
								Syvoto.UniLock.Common.CommonClassLib.Operators.AdminOperator.Instance.OID).IsOk)
						{
							adminOperator.LoginName = newOperator.LoginName;
							adminOperator.AutoLogoutDelay = newOperator.AutoLogoutDelay;
							adminOperator.AutoLogoutEnabled = newOperator.AutoLogoutEnabled;
							adminOperator.Password = newOperator.Password;
							SaveToDbOperator(adminOperator);
						}
						else
						{
							// Any other setup, or a failed load, counts as an error, and the admin
							// record from the XML is discarded.
							m_Errors++;

							WriteToLog(Syvoto.UniLock.Common.Types.LogFile.LogFileItemData.ObjectCreateError(
								m_StoredObjectsCounter,
								DateTime.Now,
								Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.DomOperator,
								newOperator.ObjectName,
								m_ImportTargetDescription,
								Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.IMPORT_OF_SYSADMIN_OPERATOR_NOT_POSSIBLE
							));
						}

						// This step runs even when the admin update above failed.
						var adminOperatorModuleSetupData = adminLastModifyedData.SingleOrDefault();
						if (adminOperatorModuleSetupData != null && !string.IsNullOrEmpty(adminOperatorModuleSetupData.Name))
						{
							// A missing Time converts to DateTime.MinValue, while an unparseable
							// one throws into the outer catch.
							var setup = new Syvoto.UniLock.Common.Types.DataContracts.DAO.OperatorModuleSetup
							{
								Name = adminOperatorModuleSetupData.Name,
								Timestamp = Convert.ToDateTime(adminOperatorModuleSetupData.Time),
								Enabled = !string.IsNullOrEmpty(newOperator.Password)
							};
							m_DataManipulationHandler.OperatorModuleSetup.Save(setup);
						}
					}
					else
					{
						SaveToDbOperator(newOperator);
					}

					// Logs the duration for this single operator; the final call after the loop
					// logs the whole import.
					TraceDurationLog("ImportOperators", m_StoredObjectsCounter, swo);
				}
			}
			catch (Exception ex)
			{
				// One exception stops all remaining operators. The log entry uses "-" as the name
				// and the counter of the operator that failed.
				m_Errors++;

				// write logfile item
				WriteToLog(Syvoto.UniLock.Common.Types.LogFile.LogFileItemData.ObjectPersistenceError(
					m_StoredObjectsCounter,
					DateTime.Now,
					Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.DomOperator,
					"-",
					m_ImportTargetDescription,
					ex.Message
				));

				Syvoto.SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo(
					"Exception  {0}",
					false,
					2,
					ex.ToString()
				));
			}

			// Import database log item...
			CreateLogItemBuffered(
				Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.DomOperator,
				m_StoredObjectsCounter,
				m_Errors,
				m_Warnings);

			// The trailing true marks this as the total for the method rather than a per-item
			// entry.
			TraceDurationLog("ImportOperators", m_StoredObjectsCounter, sw, true);
		}

		/// <summary>
		/// Calendars in Create mode receive a name and their dated periods. Every calendar gets an
		/// OID and period types, and is saved whatever its mode.
		/// </summary>
		private void ImportSpecialDayCalendar()
		{
			var sw = TraceDurationStart();
			var objectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.SpecialDayCalendar; // object type for import evaluation table
			m_Warnings = 0;
			m_Errors = 0;
			try
			{
				// Descendants matches SpecialDayCalendar elements at any depth in the document.
				var calendarsData = m_XmlData
					.Descendants("SpecialDayCalendar")
					.Select(data =>
						new
						{
							Name = GetAttributeValue(data, new[] { "Name", "Value" }),
							Mode = GetAttributeValue(data, new[] { "Mode", "Value" }),
							Enabled = GetAttributeValue(data, new[] { "Enabled", "Value" }),
							FictiveDayNamesA = GetAttributeValue(data, new[] { "FictiveDayNames", "A" }),
							FictiveDayNamesB = GetAttributeValue(data, new[] { "FictiveDayNames", "B" }),
							FictiveDayNamesC = GetAttributeValue(data, new[] { "FictiveDayNames", "C" }),
							FictiveDayNamesD = GetAttributeValue(data, new[] { "FictiveDayNames", "D" }),
							FictiveDayNamesE = GetAttributeValue(data, new[] { "FictiveDayNames", "E" }),
							FictiveDayNamesF = GetAttributeValue(data, new[] { "FictiveDayNames", "F" }),
							SpecialDays = data
								.Descendants("SpecialDays")
								.Descendants("SpecialDay")
								.Select(specialDaysData => new
								{
									Year = GetAttributeValue(specialDaysData, new[] { "Year" }),
									Month = GetAttributeValue(specialDaysData, new[] { "Month" }),
									Day = GetAttributeValue(specialDaysData, new[] { "Day" }),
									SpecialDay = GetAttributeValue(specialDaysData, new[] { "SpecialDay" }),
									Repeat = GetAttributeValue(specialDaysData, new[] { "Repeat" })
								})
						})
						.ToArray();
				if (!calendarsData.Any())
				{
					return;
				}

				m_StoredObjectsCounter = 0;

				//---------------------------------------
				// dequeue SpecialDayCalendars ...
				//---------------------------------------
				List<string> fictiveDaysList = null;
				// These names are captured from the first calendar only and reused for all later
				// calendars, so fictive day names on later calendars are ignored.
				string fictiveDayNamesA = null;
				string fictiveDayNamesB = null;
				string fictiveDayNamesC = null;
				string fictiveDayNamesD = null;
				string fictiveDayNamesE = null;
				string fictiveDayNamesF = null;
				foreach (var item in calendarsData)
				{
					//	user interrupt
					if (Running == false)
					{
						break;
					}

					m_StoredObjectsCounter++;

					var swo = TraceDurationStart();

					var newSpecialDayCalendar = new Syvoto.UniLock.Common.Types.DataContracts.DAO.SpecialDayCalendar();
					// Each calendar gets whatever GetFirstOid returns, and that OID selects the
					// period types loaded next.
					newSpecialDayCalendar.OID = Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars.SpecialDayCalendarsUtils.GetFirstOid();
					newSpecialDayCalendar.PeriodTypes = m_PeriodTypes.GetAll(newSpecialDayCalendar.OID);

					// A null list means the first calendar is being processed; once it has been
					// assigned, this block never runs again.
					if (fictiveDaysList == null)
					{
						fictiveDayNamesA = item.FictiveDayNamesA;
						fictiveDayNamesB = item.FictiveDayNamesB;
						fictiveDayNamesC = item.FictiveDayNamesC;
						fictiveDayNamesD = item.FictiveDayNamesD;
						fictiveDayNamesE = item.FictiveDayNamesE;
						fictiveDayNamesF = item.FictiveDayNamesF;
						fictiveDaysList = new List<string> { fictiveDayNamesA, fictiveDayNamesB, fictiveDayNamesC, fictiveDayNamesD, fictiveDayNamesE, fictiveDayNamesF };
					}
					// An empty fictive day name leaves that period type's existing ObjectName
					// unchanged.
					foreach (var periodType in newSpecialDayCalendar.PeriodTypes)
					{
						if (periodType.PeriodType == Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType.FictiveDayA && !string.IsNullOrEmpty(fictiveDayNamesA))
						{
							periodType.ObjectName = fictiveDayNamesA;
						}
						if (periodType.PeriodType == Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType.FictiveDayB && !string.IsNullOrEmpty(fictiveDayNamesB))
						{
							periodType.ObjectName = fictiveDayNamesB;
						}
						if (periodType.PeriodType == Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType.FictiveDayC && !string.IsNullOrEmpty(fictiveDayNamesC))
						{
							periodType.ObjectName = fictiveDayNamesC;
						}
						if (periodType.PeriodType == Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType.FictiveDayD && !string.IsNullOrEmpty(fictiveDayNamesD))
						{
							periodType.ObjectName = fictiveDayNamesD;
						}
						if (periodType.PeriodType == Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType.FictiveDayE && !string.IsNullOrEmpty(fictiveDayNamesE))
						{
							periodType.ObjectName = fictiveDayNamesE;
						}
						if (periodType.PeriodType == Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType.FictiveDayF && !string.IsNullOrEmpty(fictiveDayNamesF))
						{
							periodType.ObjectName = fictiveDayNamesF;
						}
					}

					// A calendar not in Create mode is still saved, but without a name and with no
					// special-day periods.
					if (GetPersistMode(item.Mode) == PersistMode.Create)
					{
						// An unnamed calendar is named from the counter, so the third calendar
						// without a name becomes "Specialdagskalender 3".
						newSpecialDayCalendar.ObjectName = string.IsNullOrEmpty(item.Name) ? string.Format("Specialdagskalender {0}", m_StoredObjectsCounter) : item.Name;

						foreach (var specialday in item.SpecialDays)
						{
							var specialDayPeriod = new Syvoto.UniLock.Common.Types.DataContracts.DAO.SpecialDayCalendarPeriod();

							Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodLockedType lockedType;
							// Only EveryYear and FakeY2KYear are kept. Any other parsed value, or
							// a Repeat that fails to parse, becomes EveryYear.
							if (specialday.Repeat.TryGetParsedEnumValue(out lockedType))
							{
								specialDayPeriod.LockedType = lockedType;
								if (specialDayPeriod.LockedType != Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodLockedType.EveryYear
									&& specialDayPeriod.LockedType != Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodLockedType.FakeY2KYear)
								{
									specialDayPeriod.LockedType = Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodLockedType.EveryYear;
								}
							}
							else
							{
								specialDayPeriod.LockedType = Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodLockedType.EveryYear;
							}

							Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType periodType;
							// When SpecialDay is empty, PeriodType keeps its constructor default
							// instead of becoming Undefined.
							if (!string.IsNullOrEmpty(specialday.SpecialDay))
							{
								specialDayPeriod.PeriodType =
									specialday.SpecialDay.TryGetParsedEnumValue(out periodType)
									? periodType
									: Syvoto.UniLock.Common.Types.DataContracts.Enums.CalendarPeriodType.Undefined;
							}

							// A missing part converts to 0, and 0 or an impossible date such as
							// month 13 makes the DateTime constructor throw. That ends the import
							// of all remaining calendars.
							var specialDate = new DateTime(Convert.ToInt32(specialday.Year), Convert.ToInt32(specialday.Month), Convert.ToInt32(specialday.Day));
							specialDayPeriod.PeriodBegin = specialDate;
							// Each period covers exactly one day, from midnight of the date to
							// midnight of the next day.
							specialDayPeriod.PeriodEnd = specialDate.AddDays(1);

							newSpecialDayCalendar.Periods.Add(specialDayPeriod);
						}
					}

					// Saved regardless of mode, after its period types and any periods have been
					// filled.
					SaveToDbSpecialDayCalendar(newSpecialDayCalendar);

					// Trace execution time
					TraceDurationLog("ImportSpecialDayCalendar", m_StoredObjectsCounter, swo);
				} // end foreach (var item in calendarsData)
			}
			catch (Exception ex)
			{
				// One failure stops all remaining calendars and logs the counter of the calendar
				// that failed.
				m_Errors++;
				// write logfile item
				WriteToLog(Syvoto.UniLock.Common.Types.LogFile.LogFileItemData.ObjectPersistenceError(
					m_StoredObjectsCounter,
					DateTime.Now,
					objectType,
					"-",
					m_ImportTargetDescription,
					ex.Message));

				Syvoto.SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo(
					"Exception  {0}",
					false,
					2,
					ex.ToString()
				));
			}

			// Import database log item...
			CreateLogItemBuffered(
				objectType,
				m_StoredObjectsCounter,
				m_Errors,
				m_Warnings);

			// Logs the total duration for all calendars processed before completion or
			// interruption.
			TraceDurationLog("ImportSpecialDayCalendar", m_StoredObjectsCounter, sw, true);
		}
	}
}
