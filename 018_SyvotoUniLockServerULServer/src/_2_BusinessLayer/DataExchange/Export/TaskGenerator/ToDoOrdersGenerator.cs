/*
 * Turns one person's change flags into export orders appended to the caller's list, in two passes.
 * GenerateOriginal adds orders that remove existing entries, and GenerateUpdated adds orders that
 * create or update entries. Both choose Tag when UserExists is set and User otherwise, then
 * dispatch on the mode. In the original pass Create adds nothing, and in the updated pass Delete
 * adds nothing. Lock-tag orders come from the person's KeyActive flag and from user number
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
  public class ToDoOrdersGenerator
  {
    public static void GenerateOriginal(LDNortecPerson Person, ExportTaskModeEnum Mode, bool UserExists, bool UserNumberChanged, bool KeyActiveChanged, bool KeyDataChanged, bool UserDataChanged, ref List<ToDoOrderNortec> ToDoOrders)
    {
      NortecTypesEnum nortecType = NortecTypesEnum.Unknown;
      if(UserExists)
      {
        nortecType = NortecTypesEnum.Tag;
      }
      else
      {
        nortecType = NortecTypesEnum.User;
      }
      switch(Mode)
      {
        case ExportTaskModeEnum.Update:
          {
            HandleUpdateOriginal(Person, UserNumberChanged, KeyActiveChanged, KeyDataChanged, UserDataChanged, nortecType, ref ToDoOrders);
          }
          break;

        case ExportTaskModeEnum.Create:
          break;

        case ExportTaskModeEnum.Delete:
          {
            ToDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Delete, Person, nortecType));
          }
          break;
      }
    }

    public static void GenerateUpdated(LDNortecPerson Person, ExportTaskModeEnum Mode, bool UserExists, bool UserNumberChanged, bool KeyActiveChanged, bool KeyDataChanged, bool UserDataChanged, ref List<ToDoOrderNortec> ToDoOrders)
    {
      NortecTypesEnum nortecType = NortecTypesEnum.Unknown;
      if(UserExists)
      {
        nortecType = NortecTypesEnum.Tag;
      }
      else
      {
        nortecType = NortecTypesEnum.User;
      }
      switch(Mode)
      {
        case ExportTaskModeEnum.Update:
          {
            HandleUpdateUpdated(Person, UserNumberChanged, KeyActiveChanged, KeyDataChanged, UserDataChanged, nortecType, ref ToDoOrders);
          }
          break;

        case ExportTaskModeEnum.Create:
          {
            HandleCreateUpdated(Person, UserNumberChanged, nortecType, ref ToDoOrders);
          }
          break;

        case ExportTaskModeEnum.Delete:
          break;
      }
    }

    private static void HandleUpdateOriginal(LDNortecPerson Person, bool UserNumberChanged, bool KeyActiveChanged, bool KeyDataChanged, bool UserDataChanged, NortecTypesEnum NortecType, ref List<ToDoOrderNortec> ToDoOrders)
    {
      // Both operands are plain booleans, so the non-short-circuit OR gives the same result as ||.
      // A number or key-data change deletes the old entry here, and HandleUpdateUpdated creates it
      // again under the same condition; KeyActiveChanged and UserDataChanged play no part in this
      // pass.
      if(UserNumberChanged | KeyDataChanged)
      {
        ToDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Delete, Person, NortecType));
      }
    }

    private static void HandleUpdateUpdated(LDNortecPerson Person, bool UserNumberChanged, bool KeyActiveChanged, bool KeyDataChanged, bool UserDataChanged, NortecTypesEnum NortecType, ref List<ToDoOrderNortec> ToDoOrders)
    {
      // A number or key-data change becomes a delete followed by a create. A change to user data
      // alone adds an Update order, and only for the User type, so Tag entries never get an
      // Update.
      if(UserNumberChanged | KeyDataChanged)
      {
        ToDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Create, Person, NortecType));
      }
      else if(UserDataChanged && NortecType == NortecTypesEnum.User)
      {
        ToDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Update, Person, NortecType));
      }

      // The lock-tag order is the inverse of KeyActive. For example, KeyActiveChanged with
      // KeyActive true adds Delete LockTag, and with KeyActive false it adds Create LockTag.
      if(KeyActiveChanged)
      {
        ExportTaskModeEnum MyExportTask = ExportTaskModeEnum.Unknown;
        if(Person.KeyActive)
        {
          MyExportTask = ExportTaskModeEnum.Delete;
        }
        else
        {
          MyExportTask = ExportTaskModeEnum.Create;
        }
        ToDoOrders.Add(new ToDoOrderNortec(MyExportTask, Person, NortecTypesEnum.LockTag));
      }
      else
      {
        // When the active flag did not change, a new user number on an inactive key still needs
        // its lock tag created.
        if(UserNumberChanged && !Person.KeyActive)
        {
          ToDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Create, Person, NortecTypesEnum.LockTag));
        }
      }
    }

    private static void HandleCreateUpdated(LDNortecPerson person, bool userNumberChanged, NortecTypesEnum nortecType, ref List<ToDoOrderNortec> toDoOrders)
    {
      if(nortecType == NortecTypesEnum.Tag && !person.KeyActive && person.FirstActiveKeyCode == 0)
      {
        // We are doing a vrtual tag, normally the master will not sppend any live data frame after the first with the virtual value, this check is to prevent that.
        //    Create will be called multiple times, but the actual export scripts will most likely detect the vrtual is already created and do nothing
        return;
      }
      toDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Create, person, nortecType));
      // After the main create, a number change on an inactive key also creates the key entries,
      // but only if some key has a nonzero NoegleKode. The Tag is added first when the main order
      // was for a User, then the LockTag. An empty key list, or one where every code is zero, adds
      // nothing more.
      if(userNumberChanged && !person.KeyActive)
      {
        var key = person.KeyList.FirstOrDefault(k => k.NoegleKode != 0);
        if(key != null)
        {
          if(nortecType == NortecTypesEnum.User)
          {
            toDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Create, person, NortecTypesEnum.Tag));
          }
          toDoOrders.Add(new ToDoOrderNortec(ExportTaskModeEnum.Create, person, NortecTypesEnum.LockTag));
        }
      }
    }
  }
}
