/*
 * Root of the data-access contract types. It holds an object-type tag, a type-name string and a
 * dictionary from column names to values, which derived classes fill from their property setters:
 * dbBaseTypeID writes "OID", dbBaseTypeName "Navn", and dbBaseTypeDOM "Oprettet" and "Aendret".
 * GetValue reads that dictionary back by column name. Constructors run from the root down, so Init
 * here creates the dictionary before any derived Init writes into it, and the copy constructor
 * replaces it with a copy of the source's entries. The attribute list registers the types the
 * serializer may meet in place of a declared type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    // DataContractSerializer only accepts a runtime type that differs from the declared one if it
    // is listed as known. That covers subclasses sent where dbBaseType is declared, and every enum
    // or class stored as a value in the Dictionary<string, object>, whose declared value type is
    // object. A new subclass, or a new value type placed in the dictionary, must be added here or
    // serialization fails with a SerializationException.
    [DataContract(Namespace = Constants.ServiceContractNamespace)]
    [KnownType(typeof(PollingLogNumber))]
    [KnownType(typeof(AccessRight))]
    [KnownType(typeof(GeneralElementType))]
    [KnownType(typeof(GeneralElementValidField))]
    [KnownType(typeof(FieldNameCulture))]
    [KnownType(typeof(UniLockObjectType))]
    [KnownType(typeof(ValidityValues))]
    [KnownType(typeof(LiveDataTypes.AreaMonitoring.LDAreaRelationEventTypeEnum))]
    [KnownType(typeof(LiveDataTypes.AreaMonitoring.LDAreaRelationEventGroupEnum))]
    [KnownType(typeof(System.Drawing.Bitmap))]
    [KnownType(typeof(PollerStatusEnum))]
    [KnownType(typeof(CalendarPeriodType))]
    [KnownType(typeof(UdgangsStyringsType))]
    [KnownType(typeof(LogSearchKind))]
    [KnownType(typeof(LogSearchFieldKind))]
    [KnownType(typeof(LogSearchFieldSystemType))]
    [KnownType(typeof(PollingMethod))]
    [KnownType(typeof(LocalityConnectionType))]
    [KnownType(typeof(MasterDataFieldNumber))]
    [KnownType(typeof(CalendarPeriodLockedType))]
    [KnownType(typeof(SecurityLevelType))]
    [KnownType(typeof(BackupType))]
    [KnownType(typeof(BackupDays))]
    [KnownType(typeof(CV72Version))]
    [KnownType(typeof(InputActivationLevel))]
    [KnownType(typeof(TimedTasks.TimedTaskToken))]
    [KnownType(typeof(TimedTasks.TimedTaskInvokeSetup))]
    [KnownType(typeof(TimedTasks.CleanupLogInvokeSetup))]
    [KnownType(typeof(DataExchange.Import.MicrosoftExchangeIntegration.OutlookRoom))]
    [KnownType(typeof(DataExchange.Common.DriverSetup.ExchangeExternalResourceId))]
    [KnownType(typeof(ProgramCreator))]
    [KnownType(typeof(UsedByObjects))]
    [KnownType(typeof(dbBaseType))]
    [KnownType(typeof(dbBaseTypeDOM))]
    [KnownType(typeof(dbBaseTypeDOMNote))]
    [KnownType(typeof(dbBaseTypeName))]
    [KnownType(typeof(dbMachineInfo))]
    [KnownType(typeof(dbWebControl))]
    [KnownType(typeof(DomPersonMasterFieldSetup))]
    [KnownType(typeof(dbOIDDictionary))]
    [KnownType(typeof(dbAfdeling))]
    [KnownType(typeof(ActiveWindow))]
    [KnownType(typeof(dbAlarmSetup))]
    [KnownType(typeof(dbBillede))]
    [KnownType(typeof(dbDASGroup))]
    [KnownType(typeof(dbEffektivAdgangsRettighed))]
    [KnownType(typeof(DomPersonMasterFieldNaming))]
    [KnownType(typeof(dbForholdsordre))]
    [KnownType(typeof(dbGyldighedsPeriode))]
    [KnownType(typeof(dbIndstillingsOmgivelse))]
    [KnownType(typeof(dbInputOpsaetning))]
    [KnownType(typeof(SpecialDayCalendarPeriod))]
    [KnownType(typeof(dbKPunkt))]
    [KnownType(typeof(dbListe))]
    [KnownType(typeof(dbListCustomData))]
    [KnownType(typeof(dbLogEntry))]
    [KnownType(typeof(dbLogOpsaetning))]
    [KnownType(typeof(LogSearchSetupParameter))]
    [KnownType(typeof(LogSearchSetup))]
    [KnownType(typeof(Gateway))]
    [KnownType(typeof(GatewayConnector))]
    [KnownType(typeof(dbLokalitetsNummer))]
    [KnownType(typeof(ModemSetup))]
    [KnownType(typeof(DomPersonMasterFieldSetup))]
    [KnownType(typeof(dbNoegle))]
    [KnownType(typeof(dbOperatoerModulRettighed))]
    [KnownType(typeof(dbOutputOpsaetning))]
    [KnownType(typeof(SpecialDayCalendarPeriodType))]
    [KnownType(typeof(dbPerson))]
    [KnownType(typeof(dbLitePerson))]
    [KnownType(typeof(dbPersonGruppe))]
    [KnownType(typeof(dbPersonsAccessInfo))]
    [KnownType(typeof(PersonGroupMembership))]
    [KnownType(typeof(dbProgramModul))]
    [KnownType(typeof(OperatorSessionConfiguration))]
    [KnownType(typeof(SecurityTimetableLevel))]
    [KnownType(typeof(SecurityTimetable))]
    [KnownType(typeof(SpecialDayCalendar))]
    [KnownType(typeof(dbStamdata))]
    [KnownType(typeof(TimetablePeriod))]
    [KnownType(typeof(Timetable))]
    [KnownType(typeof(TimetableException))]
    [KnownType(typeof(ExceptionFunction))]
    [KnownType(typeof(dbSharedExceptionPeriod))]
    [KnownType(typeof(DataContracts.ExceptionPeriods.ExceptionPeriodsContainer))]
    [KnownType(typeof(dbAutoBackupDaily))]
    [KnownType(typeof(dbAutoBackupInterval))]
    [KnownType(typeof(LiveDataTypes.LDBaseType))]
    [KnownType(typeof(LiveDataTypes.LDBaseTypeDateInfo))]
    [KnownType(typeof(LiveDataTypes.Person.LDPerson))]
    [KnownType(typeof(LiveDataTypes.LDPersonMasterData))]
    [KnownType(typeof(LiveDataTypes.ActivityLog.LDLogEntryId))]
    [KnownType(typeof(dbIDCard))]
    [KnownType(typeof(dbIDCardElement))]
    [KnownType(typeof(dbIDCardGraphics))]
    [KnownType(typeof(dbIDCardPicture))]
    [KnownType(typeof(dbIDCardText))]
    [KnownType(typeof(dbVideoServer))]
    [KnownType(typeof(dbVideoCamera))]
    [KnownType(typeof(dbVideoCameraControlpointLink))]
    [KnownType(typeof(dbSessionInfo))]
    [KnownType(typeof(dbOperatorAction))]
    [KnownType(typeof(DataContracts.EventObjects.FullSoftwareType))]
    [KnownType(typeof(DataContracts.EventObjects.SoftwareRevisionType))]
    [KnownType(typeof(ScreenAlarmContainer))]
    [KnownType(typeof(dbControlPointScreenAlarm))]
    [KnownType(typeof(ScreenAlarmTrigger))]
    [KnownType(typeof(dbForcedSecurityLevelSetup))]
    [KnownType(typeof(dbDataExchangeSummary))]
    [KnownType(typeof(LogFile.Setup.LogFileSetupBase))]
    [KnownType(typeof(LogFile.Setup.LogFileSetupImport))]
    [KnownType(typeof(LogFile.Setup.LogFileSetupMaintenance))]
    [KnownType(typeof(LogFile.Setup.LogFileSetupWebAPI))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetupWindowId))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetup))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetupBasic))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetupPerson))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetupControlpoint))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetupGroup))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetupSecurityLevelTimetable))]
    [KnownType(typeof(LiveDataTypes.PrintSetup.LDPrintSetupTimetable))]
    [KnownType(typeof(LiveDataTypes.ActivityLog.LDAlarmLogsBySource))]
    [KnownType(typeof(dbArea))]
    [KnownType(typeof(dbAreaBoundary))]
    [KnownType(typeof(PersonIdentificationInfo))]
    [KnownType(typeof(System.Type))]
    [KnownType(typeof(DomainBase))]
    [KnownType(typeof(DomainBaseId))]
    [KnownType(typeof(DomainBaseName))]
    [KnownType(typeof(DomainBaseHistory))]
    [KnownType(typeof(DomainBaseNote))]
    [KnownType(typeof(DomOperator))]
    [KnownType(typeof(DomGeneralElement))]
    [KnownType(typeof(OperatorModuleSetup))]
    [KnownType(typeof(DomLanguage))]
    [KnownType(typeof(DomString))]
    [KnownType(typeof(Syvoto.UniLock.Common.Types.ActivityLog.ActivityLogSearchConfigPolling))]
    [KnownType(typeof(Syvoto.UniLock.Common.Types.ActivityLog.ActivityLogSearchConfigOperator))]
    [KnownType(typeof(Syvoto.UniLock.Common.Types.ActivityLog.ActivityLogSearchConfigRarelyUsedKeys))]
    [KnownType(typeof(Syvoto.UniLock.Common.Types.ActivityLog.ActivityLogSearchConfigUnusedKeys))]
    public class dbBaseType : IObjectType, IBaseType
    {
	    // Calls the private Init, so ObjectType is None and the dictionary exists before the
	    // derived constructors' Init methods call setters that write into it.
	    // DataContractSerializer does not run constructors, so a deserialized instance gets its
	    // dictionary only from the message.
	    public dbBaseType()
		{
		    Init();
		}
		
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        protected dbBaseType(dbBaseType other)
            : this()
        {
            // A null source leaves the object as the parameterless path built it.
            if (other == null)
                return;

            ObjectType = other.ObjectType;
            // Builds a new dictionary with the same entries, so adding or removing keys on the
            // copy does not touch the source, while reference-type values are shared by both.
            // TypeName is not copied, because each derived constructor's Init sets it.
            m_ColumnNameObjects = new Dictionary<string, object>(other.m_ColumnNameObjects);
        }


        // Per record: each class's constructor sets the name of its own type.
        string m_TypeName;
        [DataMember]
        public string TypeName
        {
            get { return m_TypeName; }
            // Only this hierarchy sets it, and each level's Init overwrites it, so the constructor
            // that runs last decides the value. For dbBaseTypeDOM the sequence is "dbBaseTypeId"
            // from dbBaseTypeID, "dbBaseTypeId" again from dbBaseTypeName, then "dbBaseTypeDOM".
            protected set { m_TypeName = value; }
        }

        /// <summary>
        /// Har dbMDBase klasser mo븰 i henhold til dictionary.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> m_ColumnNameObjects;

        // Starts as UniLockObjectType.None from Init. Only this class and derived classes can
        // change it, through this field or the protected setter, and the copy constructor carries
        // it over.
        protected UniLockObjectType m_ObjectType;

        /// <summary>
        /// Returns the object type.
        /// </summary>
        [DataMember]
        public UniLockObjectType ObjectType
        {
            get { return m_ObjectType; }
            protected set { m_ObjectType = value; }
        }

        // TryGetValue leaves value at its default when the key is absent, so a missing column and
        // a column stored as null both return null; a null columnName throws
        // ArgumentNullException. Value-type entries come back boxed, for example OID as a boxed
        // long, so callers must cast to the exact type.
        public object GetValue(string columnName)
        {
            object value;
            m_ColumnNameObjects.TryGetValue(columnName, out value);
            return value;
        }

        void Init()
        {
            m_ObjectType = UniLockObjectType.None;

            // Both constructors pass through here; the copy constructor then replaces this empty
            // dictionary with a copy of the source's.
            m_ColumnNameObjects = new Dictionary<string, object>();
        }
    }
}
