using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module;
using ExportTask = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    /// <summary>
    /// Builds the task orders for one person change; orders are appended to the caller's list in
    /// the order they must run, and nothing is ever removed from it.
    /// </summary>
    public class TaskOrdersGenerator : object
    {
        /// <summary>
        /// Only Update and Delete produce orders here; any other mode adds nothing.
        /// </summary>
        public static void GenerateOriginal(LDNortecPerson person, ExportTask.ExportTaskModeEnum mode, 
            bool userExists, bool userNumberChanged, bool keyActiveChanged, bool keyDataChanged, bool userDataChanged,
            ref List<TaskOrderNortec> taskOrders)
        {
            // A person that already exists as a user is addressed as User, otherwise as Tag; the
            // same type is used for every order below except the LockTag ones.
            NortecTypesEnum nortecType = (userExists ? NortecTypesEnum.User : NortecTypesEnum.Tag);

            switch (mode)
            {
                case ExportTask.ExportTaskModeEnum.Update:
                    HandleUpdateOriginal(person, userNumberChanged, keyDataChanged, nortecType, ref taskOrders);
                    break;
                
                case ExportTask.ExportTaskModeEnum.Delete:
                    taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Delete, person, nortecType));
                    break;
            }
        }

        /// <summary>
        /// Only Create and Update produce orders here; Delete and any other mode add nothing.
        /// </summary>
        public static void GenerateUpdated(LDNortecPerson person, ExportTask.ExportTaskModeEnum mode,
            bool userExists, bool userNumberChanged, bool keyActiveChanged, bool keyDataChanged, bool userDataChanged,
            ref List<TaskOrderNortec> taskOrders)
        {
            NortecTypesEnum nortecType = (userExists ? NortecTypesEnum.User : NortecTypesEnum.Tag);

            // NOTE: Hvis brugernavn og nøglenummer eller nøgle er skiftet ud, er det ligesom en ny diskbruger, 
            // idet vi dermed opsætter en ny diskbruger - ellers vil vi kun opdatere data
            switch (mode)
            {
                case ExportTask.ExportTaskModeEnum.Create:
                    HandleCreateUpdated(person, userNumberChanged, nortecType, ref taskOrders);
                    break;

                case ExportTask.ExportTaskModeEnum.Update:
                    HandleUpdateUpdated(person, userNumberChanged, keyActiveChanged, keyDataChanged, userDataChanged, nortecType, ref taskOrders);
                    break;
            }
        }

        #region Original 
        /// <summary>
        /// Adds a Delete only when the user number or key data changed, so the old entry is removed
        /// before a new one is created; a plain data change adds nothing.
        /// </summary>
        private static void HandleUpdateOriginal(LDNortecPerson person, bool userNumberChanged, bool keyDataChanged, NortecTypesEnum nortecType,
            ref List<TaskOrderNortec> taskOrders)
        {
            if (userNumberChanged || keyDataChanged)
            {
                // Delete - oprydning
                taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Delete, person, nortecType));
            }
        }

        #endregion Original


        #region Updated 
        private static void HandleUpdateUpdated(LDNortecPerson person, bool userNumberChanged, bool keyActiveChanged, bool keyDataChanged, bool userDataChanged, 
            NortecTypesEnum nortecType, ref List<TaskOrderNortec> taskOrders)
        {
            // A changed user number or key counts as a new user, so a Create replaces the Update
            // rather than being added next to it.
            if (userNumberChanged || keyDataChanged)
            {
                // Create - Ny tag
                taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Create, person, nortecType));
            }
            else
            {
                // OBS: Her skal vi være nede på et niveau hvor en bruger har fået ændret sin nøglestatus 

                // is user data continuous? a created update will take care of user and tab - rowcommit times
                if (userDataChanged && nortecType == NortecTypesEnum.User)
                {
                    // Plain data changes are sent only for User; a Tag with changed user data
                    // produces no Update.
                    taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Update, person, nortecType));
                }
            }

            // An active-state change always gives exactly one LockTag order, Activate or
            // Deactivate from the current KeyActive value, whatever orders were added above.
            if (keyActiveChanged)
            {
                //laes fra+til status for låstag 
                ExportTask.ExportTaskModeEnum mode = person.KeyActive ? ExportTask.ExportTaskModeEnum.Activate : ExportTask.ExportTaskModeEnum.Deactivate;
                taskOrders.Add(new TaskOrderNortec(mode, person, NortecTypesEnum.LockTag));
            }
            else 
            {
                //opdater datafelterne med samme lock-id (lock-id gemmes med den første create)
                if (userNumberChanged && !person.KeyActive)
                {
                    // Without an active change, a new user number on an inactive key still needs a
                    // LockTag Create so the lock id is written again.
                    taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Create, person, NortecTypesEnum.LockTag));
                }
            }
        }

        private static void HandleCreateUpdated(LDNortecPerson person, bool userNumberChanged, NortecTypesEnum nortecType, ref List<TaskOrderNortec> taskOrders)
        {
            /// nu er det være det ville fungere at tjekke !person.KeyActive, 
            /// men det kan jo også være at personen i virkligheden er en ny inaktiv hvor den kommer ind via en 
            /// import eller anden manipulering af bruger - altså også hvor vi også har sat aktiv = false men selve bruger 
            /// er over i create og ikke gennem activate sammen med key create - 



            // OBS: Hvis vi har en key disk uden valid noegle OR nøglestatus inaktiv -> DROP
            if (nortecType == NortecTypesEnum.Tag && !person.KeyActive && person.FirstActiveKeyCode == 0)
            {
                // A Tag with an inactive key and a zero first key code has nothing to export, so
                // no order at all is added.
                return;
            }

            // The main Create always comes before any Tag or LockTag order, so the entry exists
            // before its tag and lock id are written.
            taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Create, person, nortecType));


            // Opskriv lock-ID for nøgle hvis den ikke er aktiv
            if (userNumberChanged && !person.KeyActive)
            {
                //tilknyt lockidet, men kun hvis vi har en egentlig nøgle på personen            
                if (person.KeyList.FirstOrDefault(k => k.NoegleKode != 0) != null)
                {
                    // For a User the tag is created separately; for a Tag the Create above already
                    // covers it.
                    if (nortecType == NortecTypesEnum.User)
                    {
                        taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Create, person, NortecTypesEnum.Tag));
                    }
                    
                    taskOrders.Add(new TaskOrderNortec(ExportTask.ExportTaskModeEnum.Create, person, NortecTypesEnum.LockTag));
                }
            }
        }
        #endregion Updated 

    }
}
