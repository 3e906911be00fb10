/*
 * Turns one Nortec export task (a user, tag or lock tag) into a record for the driver. The record
 * holds the task's OID, mode, user number, name, the login credentials and a single numeric tag
 * value. Each public constructor first runs the private one to store the credentials, then records
 * the kind and copies the task fields through ConvertTask, so every property is set once
 * construction ends. GetTag produces the tag number, optionally passing the key code through the
 * MiFare inversion, and TagIds wraps that one value in a list.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec;
using Syvoto.SharedLibrary.Tracing;
using System.Diagnostics;
using Syvoto.UniLock.Server.ULServer.datpro2;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nortec
{
  public class DriverSpecificFormatNortec : DriverSpecificFormatData
  {
    private long m_Oid;
    private ExportTaskModeEnum m_Mode ;
    private readonly NortecTypesEnum m_Type;
    private string m_UserId;
    private string m_UserText;
    private byte[] m_Locations;

    /// <summary>
    /// Shared by every public constructor: the base gets the fixed name "Nortec" and a null second
    /// argument, and the calling constructor fills in the remaining fields afterwards.
    /// </summary>
    private DriverSpecificFormatNortec(string username,string password,DriverSpecificFormatType formatType)
      : base("Nortec",null,formatType)
    {
      Username = username;
      Password = password;
    }

    public DriverSpecificFormatNortec(ExportTaskNortecUser task, string username, string password, bool invertKeyCode)
      : this(username,password,DriverSpecificFormatType.Task)
    {
      m_Type = NortecTypesEnum.User;
      ConvertTask(task,invertKeyCode);
    }

    public DriverSpecificFormatNortec(ExportTaskNortecTag task, string username, string password, bool invertKeyCode)
      : this(username, password, DriverSpecificFormatType.Task)
    {
      m_Type = NortecTypesEnum.Tag;
      ConvertTask(task,invertKeyCode);
    }

    public DriverSpecificFormatNortec(ExportTaskNortecLockTag task, string username, string password, bool invertKeyCode)
      : this(username, password, DriverSpecificFormatType.Task)
    {
      m_Type = NortecTypesEnum.LockTag;
      ConvertTask(task, invertKeyCode);
    }

    public long TagId { get; private set; }

    public NortecTypesEnum NortecType
    {
      get { return m_Type; }
    }

    public ExportTaskModeEnum Mode
    {
      get { return m_Mode; }
    }

    /// <summary>
    /// Each instance wraps exactly one export task, so the count is constant.
    /// </summary>
    public override int CountTasks
    {
      get { return 1; }
    }

    public long OID
    {
      get { return m_Oid; }
    }

    public string UserId
    {
      get { return m_UserId; }
    }

    public string UserText
    {
      get { return m_UserText; }
    }

    public byte[] Locations
    {
      get { return m_Locations; }
    }

    public string Username { get; private set; }

    public string Password { get; private set; }

    /// <summary>
    /// Builds a new one-element list on each call; for example, a TagId of 1234 gives {1234}.
    /// </summary>
    public ArrayOfLong TagIds()
    {
      return new ArrayOfLong() { TagId };
    }

    public override string ToString()
    {
      return string.Format("{0}: {1}", m_Type, base.ToString());
    }

    #region private methodes

    protected void ConvertTask(ExportTaskNortecUser user, bool invertKeyCode)
    {
      m_Oid = user.OID;
      m_Mode = user.Mode;
      m_UserId = user.UserNumber;
      m_UserText = user.Name;
      m_Locations = GetLocations();
      // A user task carries its tag as a separate object, so the key code comes from user.Tag
      // rather than from the user itself.
      TagId = GetTag(user.Tag,invertKeyCode);
    }

    protected void ConvertTask(ExportTaskNortecTag tag, bool invertKeyCode)
    {
      m_Oid = tag.OID;
      m_Mode = tag.Mode;
      m_UserId = tag.UserNumber;
      m_UserText = tag.Name;
      m_Locations = GetLocations();
      TagId = GetTag(tag, invertKeyCode);
    }

    private long GetTag(ExportTaskNortecTag tag,bool invertKeyCode)
    {
      // Stays 0 if the inversion throws, because the empty catch below ignores the exception
      // before any value is assigned.
      long tagValue= 0;
      if (invertKeyCode)
      {
        try
        {
          tagValue = ULKeyCodeConversion.InvertMiFareKeyCode(tag.KeyCode);
          // A negative result is only traced as a warning; it is still returned unchanged.
          if (tagValue<0)
          {
            //There is a problem somewhere in the conversions from after this event and down to driver we will get a signed number and since we use ULONG there it will not work.
            SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, string.Format(@"Data to Nortec should not be Negative({0}: Keydata = {1}, Converted = {2}", 
              tag.Name, ConvertUtil.ConvertToHexString(tag.KeyCode, 0), tagValue));}
        }
        catch
        {
        }
      }
      else
      {
        tagValue = tag.KeyCode;
      }
      return tagValue;
    }

    private byte[] GetLocations()
    {
      return null;
    }

    #endregion
  }
}
