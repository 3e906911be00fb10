/*
 * Converts queued Nortec export tasks into DriverSpecificFormatNortec records, one per matched
 * task. Every record gets the same credentials and key-code inversion flag that were given at
 * construction. GenerateData is a lazy iterator: a task is dequeued only when the caller asks for
 * the next item, so stopping enumeration early leaves the remaining tasks in the queue.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer.datpro2;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nortec
{
  public class ExportDataCreaterNortec : ExportDataCreater
  {
    private readonly string m_UserName;
    private readonly string m_Password;
    private readonly bool m_InvertKeyCode;

    public ExportDataCreaterNortec(string username,string password,bool invertKeyCode)
    {
      m_UserName = username;
      m_Password = password;
      m_InvertKeyCode = invertKeyCode;
    }

    public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
    {
      // The loop ends once the queue is empty, so an empty queue yields nothing.
      while (tasks.Count > 0)
      {
        IExportTask task = tasks.Dequeue();
        if (task is ExportTaskNortecUser)
        {
          yield return new DriverSpecificFormatNortec(task as ExportTaskNortecUser, m_UserName, m_Password, m_InvertKeyCode);
        }
        else if (task is ExportTaskNortecLockTag)
        {
          // Lock tags are tested before plain tags, so a task that passes both type checks is
          // built with the lock-tag constructor.
          yield return new DriverSpecificFormatNortec(task as ExportTaskNortecLockTag, m_UserName, m_Password, m_InvertKeyCode);
        }
        else if (task is ExportTaskNortecTag)
        {
          yield return new DriverSpecificFormatNortec(task as ExportTaskNortecTag, m_UserName, m_Password, m_InvertKeyCode);
        }
        else
        {
          // Person and log tasks throw only when enumeration reaches them, after they have already
          // been dequeued; any other unmatched type is dropped without output.
          if (task is ExportTaskPerson)
            throw new ArgumentOutOfRangeException(string.Format("TaskConverterNortec : Cant handle {0}", task.GetType()));
          if (task is ExportTaskLog)
            throw new ArgumentOutOfRangeException(string.Format("TaskConverterNortec : Cant handle {0}", task.GetType()));
        }
      }
    }
  }
}
