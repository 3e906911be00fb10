using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using ExportTaskModeEnum = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.ExportTaskModeEnum;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    /// <summary>
    ///     Main interface for export task generation.
    /// </summary>
    public class TaskGeneratorNortec : TaskGeneratorPoller, ITaskGenerator, IActionInformer
    {
        #region Data Members

        private readonly IIntegrationFactory m_IntegrationFactory;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        ///     Cstor
        /// </summary>
        public TaskGeneratorNortec(IPollerFactory pollerFactory, IIntegrationFactory integrationFactory) : base(pollerFactory)
        {
            m_IntegrationFactory = integrationFactory;
        }
        #endregion
        #region Methods

        /// <summary>
        ///     The onActivityLogAdded() function is called whenever a new activity log is added.
        /// </summary>
        /// <param name="logEntry">the activity log</param>
        public void OnActivityLogAdded(dbLogEntry logEntry)
        {
            if (ExportModulePurchaged == false && DemoMode == false)
            {
                return;
            }

            // Filter activity
            if (logEntry == null || logEntry.Logtype != LogType.OperatorLog)
            {
                return;
            }

            // Compares the nullable value with the enum cast to long; a null object type never
            // matches.
            if (logEntry.OperatorLogObjectType == (long)UniLockObjectType.Person)
            {
                AddNortecTasks(logEntry);
            }
        }

        /// <summary>
        ///     This function performs the sending of all data records from the decider to the target end, if the respective data
        ///     record has not yet been transferred to the target.
        /// </summary>
        public void Sync(ExportChannelType channelType)
        {
            if (channelType == ExportChannelType.WebServiceSoap)
            {
                int leftPersons = int.MaxValue;
                if (ExportModulePurchaged == false)
                {
                    leftPersons = DemoMode ? 10 : 0;
                }
                int i = 1;

                foreach (var personObject in PollerFactory.GetPollerObjects().PersonList)
                {
                    if (i > leftPersons)
                    {
                        return;
                    }
                    // Looked up again for every person; the setup could change between iterations.
                    var numberField = ExportDriverSetupNortec.GetNumberField(m_IntegrationFactory.GetExportDrivers());

                    // Is a valid nortec person without risk of DataValidationException when creating
                    if (LDNortecPerson.IsUserNumberIncluded(personObject.Value.StamData, numberField) == false)
                    {
                        continue;
                    }

                    var nortecPerson = new LDNortecPerson(personObject.Value, numberField);
                    // Persons with an active key are created as tags, all others as locked tags.
                    var nortecType = nortecPerson.KeyActive ? NortecTypesEnum.Tag : NortecTypesEnum.LockTag;
                    AddNortecTask(ExportTaskModeEnum.Create, nortecPerson, nortecType);
                    i++;
                }
            }
        }
        #endregion
        #region Utility

        /// <summary>
        ///     Adds a nortec task for the originally and changed person object.
        /// </summary>
        /// <param name="logEntry">activity context</param>
        private void AddNortecTasks(dbLogEntry logEntry)
        {
            // Leaves only when neither the original nor the updated object is a person.
            if ((logEntry.OriginalObject is LDPerson) == false && (logEntry.UpdatedObject as LDPerson) == null)
            {
                return;
            }

            // Mode from the log number is only a default; it is overridden below when one side has
            // no Nortec person.
            ExportTaskModeEnum mode = GetMode(logEntry.LogNumber);

            // 1. Originally object
            LDNortecPerson origNortecPerson;
            bool origUserExists;
            CreateNortecPerson(logEntry.OriginalObject as LDPerson, out origNortecPerson, out origUserExists);

            // 2. Changed object
            LDNortecPerson nortecPerson;
            bool userExists;
            CreateNortecPerson(logEntry.UpdatedObject as LDPerson, out nortecPerson, out userExists);

            // How log should we log?
            if (origNortecPerson == null && nortecPerson == null)
            {
                // No Log entry
                return;
            }
            if (origNortecPerson == null)
            {
                mode = ExportTaskModeEnum.Create;
            }

            // Checked after the Create override, so if only the updated side is missing the mode
            // ends as Delete.
            if (nortecPerson == null)
            {
                mode = ExportTaskModeEnum.Delete;
            }

            // Evaluate changes
            bool userNumberChanged = IsUserNumberChanged(origNortecPerson, nortecPerson);
            bool keyActiveChanged = IsKeyActiveChanged(origNortecPerson, nortecPerson);
            bool keyDataChanged = IsKeyDataChanged(origNortecPerson, nortecPerson);
            bool userDataChanged = IsUserDataChanged(origNortecPerson, nortecPerson);

            // Generate Orders
            var orders = new List<TaskOrderNortec>();
            // Original orders are generated first, so with a changed user number the old entries
            // are handled before the new ones are sent.
            TaskOrdersGenerator.GenerateOriginal(origNortecPerson, mode, origUserExists, userNumberChanged, keyActiveChanged, keyDataChanged, userDataChanged, ref orders);
            TaskOrdersGenerator.GenerateUpdated(nortecPerson, mode, userExists, userNumberChanged, keyActiveChanged, keyDataChanged, userDataChanged, ref orders);

            // Order Tasks
            foreach (TaskOrderNortec order in orders)
            {
                RunOrder(order);
            }
        }

        /// <summary>
        ///     Run specific task order.
        /// </summary>
        /// <param name="order">specific task order</param>
        private void RunOrder(TaskOrderNortec order)
        {
            AddNortecTask(order.Mode, order.Person, order.Type);
        }

        /// <summary>
        ///     Create NortecPerson by person object, and check if person already exists by user number.
        /// </summary>
        private void CreateNortecPerson(LDPerson person, out LDNortecPerson nortecPerson, out bool origUserExists)
        {
            MasterDataFieldNumber numberField = ExportDriverSetupNortec.GetNumberField(m_IntegrationFactory.GetExportDrivers());
            // Checking the number field first avoids the DataValidationException the constructor
            // would raise.
            if (person != null && LDNortecPerson.IsUserNumberIncluded(person.StamData, numberField))
            {
                // Avoids the DataValidationException in LDNortec()
                nortecPerson = new LDNortecPerson(person, numberField);
                origUserExists = IsUserExisting(nortecPerson);
            }
            else
            {
                nortecPerson = null;
                origUserExists = false;
            }
        }

        /// <summary>
        ///     Task creator method.
        /// </summary>
        /// <param name="mode">task mode</param>
        /// <param name="nortecPerson">Nortec person object</param>
        /// <param name="type">task type</param>
        private void AddNortecTask(ExportTaskModeEnum mode, LDNortecPerson nortecPerson, NortecTypesEnum type)
        {
            // Unknown mode never creates a task of any type.
            if (mode == ExportTaskModeEnum.Unknown)
            {
                return;
            }

            switch (type)
            {
                case NortecTypesEnum.User:
                    AddNortecTaskUser(nortecPerson, mode);
                    break;
                case NortecTypesEnum.Tag:
                    // Tags and locked tags are only created or deleted, never updated; an update
                    // reaches the target as delete plus create orders.
                    if (mode != ExportTaskModeEnum.Update)
                    {
                        AddNortecTaskTag(nortecPerson, mode);
                    }

                    break;
                case NortecTypesEnum.LockTag:
                    if (mode != ExportTaskModeEnum.Update)
                    {
                        AddNortecTaskLockTag(nortecPerson, mode);
                    }

                    break;
            }
        }
        
        /// <summary>
        ///     Check if user number is changed for further usage.
        /// </summary>
        /// <returns>Flag if user number is changeds</returns>
        private bool IsUserNumberChanged(LDNortecPerson origNortecPerson, LDNortecPerson nortecPerson)
        {
            bool changed = true;
            if (origNortecPerson != null && nortecPerson != null)
            {
                changed = origNortecPerson.UserNumber != nortecPerson.UserNumber;
            }

            return changed;
        }

        /// <summary>
        ///     Check if the key active state is changed for further usage.
        /// </summary>
        /// <returns>Flag if key active state is changed</returns>
        private bool IsKeyActiveChanged(LDNortecPerson origNortecPerson, LDNortecPerson nortecPerson)
        {
            bool changed = true;
            if (origNortecPerson != null && nortecPerson != null)
            {
                changed = origNortecPerson.KeyActive != nortecPerson.KeyActive;
            }

            return changed;
        }

        /// <summary>
        ///     Check if the key data is changed for further usage.
        /// </summary>
        /// <returns>Flag if key data is changed</returns>
        private bool IsKeyDataChanged(LDNortecPerson origNortecPerson, LDNortecPerson nortecPerson)
        {
            bool changed = true;
            if (origNortecPerson != null && nortecPerson != null)
            {
                // Compared with !=, so this is reference equality unless the key data type
                // overloads the operator.
                changed = origNortecPerson.FirstActiveKeyData != nortecPerson.FirstActiveKeyData;
            }

            return changed;
        }

        /// <summary>
        ///     Check if the user data is changed for further usage.
        /// </summary>
        /// <returns>Flag if user data is changed</returns>
        private bool IsUserDataChanged(LDNortecPerson origNortecPerson, LDNortecPerson nortecPerson)
        {
            bool changed = true;
            if (origNortecPerson != null && nortecPerson != null)
            {
                changed = origNortecPerson.Name != nortecPerson.Name;
            }

            return changed;
        }

        /// <summary>
        ///     Add nortec task for creating tag.
        /// </summary>
        private void AddNortecTaskTag(LDNortecPerson person, ExportTaskModeEnum mode)
        {
            if (person == null)
            {
                return;
            }

            switch (mode)
            {
                case ExportTaskModeEnum.Unknown:
                case ExportTaskModeEnum.Update:
                    break;
                case ExportTaskModeEnum.Delete:
                case ExportTaskModeEnum.Create:
                default:
                    // Only Create, Delete or any other non-Update mode reach this point; the
                    // default label shares the Create branch.
                    var task = new ExportTaskNortecTag(person.Name, person.UserNumber, mode, person.KeyActive, person.FirstActiveKeyCode, person.OID);
                    SendNewTask(task);
                    break;
            }
        }

        /// <summary>
        ///     Add nortec task for creating lock tag.
        /// </summary>
        private void AddNortecTaskLockTag(LDNortecPerson person, ExportTaskModeEnum mode)
        {
            if (person == null)
            {
                return;
            }

            ExportTaskNortecLockTag task = new ExportTaskNortecLockTag(person.Name, person.UserNumber, mode, person.KeyActive, person.FirstActiveKeyCode, person.OID);

            SendNewTask(task);
        }

        /// <summary>
        ///     Add nortec task for creating user.
        /// </summary>
        private void AddNortecTaskUser(LDNortecPerson person, ExportTaskModeEnum mode)
        {
            if (person == null)
            {
                return;
            }

            ExportTaskNortecUser task = new ExportTaskNortecUser(person, mode);

            SendNewTask(task);
        }

        /// <summary>
        ///     Check if user already exists - comparison by user number.
        /// </summary>
        private bool IsUserExisting(LDNortecPerson checkNortecPerson)
        {
            bool userExists = false;

            // A copy is needed to avoid 'InvalidOperationException: Sequence contains no matching element'
            foreach (var person in PollerFactory.GetPollerObjects().PersonList.Where(p => p.Value.OID != checkNortecPerson.OID).Select(p => p.Value).ToList())
            {
                try
                {
                    var numberField = ExportDriverSetupNortec.GetNumberField(m_IntegrationFactory.GetExportDrivers());
                    // A match by LDNortecPerson.Equals on another person means the user number is
                    // already in use.
                    if (LDNortecPerson.IsUserNumberIncluded(person.StamData, numberField) && new LDNortecPerson(person, numberField).Equals(checkNortecPerson))
                    {
                        userExists = true;
                        break;
                    }
                }
                catch (PersonDoesNotHaveNortecUserNumberException)
                {
                }
            }

            return userExists;
        }
        #endregion
    }

    /// <summary>
    ///     Nortec task order.
    /// </summary>
    public class TaskOrderNortec : IEquatable<TaskOrderNortec>
    {
        #region Data Members

        private readonly ExportTaskModeEnum m_Mode;
        private readonly LDNortecPerson m_Person;
        private readonly NortecTypesEnum m_Type;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        ///     Cstor
        /// </summary>
        public TaskOrderNortec(ExportTaskModeEnum mode, LDNortecPerson person, NortecTypesEnum type)
        {
            this.m_Mode = mode;
            this.m_Person = person;
            this.m_Type = type;
        }
        #endregion
        #region Properties
        /// <summary>
        ///     Gets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public ExportTaskModeEnum Mode => m_Mode;

        /// <summary>
        ///     Gets the person.
        /// </summary>
        /// <value>The person.</value>
        public LDNortecPerson Person => m_Person;

        /// <summary>
        ///     Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public NortecTypesEnum Type => m_Type;

       
        #endregion

        #region Methods


        /// <summary>
        ///     Equals another instance of this type by comparing the hash codes.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>Boolean value whether the object is equal or not.</returns>
        /// <see cref="IEquatable{T}.Equals(T)">IEquatable.Equals(T)</see>
        public bool Equals(TaskOrderNortec other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality is by hash code only, so two different orders that collide on the hash
            // compare as equal.
            return GetHashCode() == other.GetHashCode();
        }

        /// <summary>
        ///     Equals an object with this instance.
        ///     Directs to <see cref="Equals(TaskOrderNortec)">TaskOrderNortec</see>, if the object has an appropriate type.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>Boolean value whether the other object is equal or not.</returns>
        /// <see cref="IEquatable{T}.Equals(T)">IEquatable.Equals(T)</see>
        public override bool Equals(object obj)
        {
            var other = obj as TaskOrderNortec;
            if (other == null)
            {
                return false;
            }

            return Equals(other);
        }

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"></see>.</returns>
        public override int GetHashCode()
        {
            // Mode, person and type all feed the hash; a change in any of them yields a different
            // order.
            return new HashCode(new object[] { m_Mode, m_Person, m_Type }).Value;
        }

        /// <summary>
        ///     Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format("{0} {1} {2}", Mode, Type, Person);
        }

        #endregion
    }
}
