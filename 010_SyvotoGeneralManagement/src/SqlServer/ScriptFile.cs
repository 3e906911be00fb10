/*
 * Produces the T-SQL script of a consumer's SMO Backup or Restore object and can write it to disk.
 * SaveScript makes sure the folder exists, joins folder and file name with a backslash, and
 * overwrites any existing file.
 */
using System.Text;
using Microsoft.SqlServer.Management.Smo;
using System.IO;
using System.Collections.Specialized;
using Syvoto.General.IO;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.General.Management.SqlServer
{
  public sealed class ScriptFile
  {
    private SQLConsumer m_consumer;

    // constructor
    public ScriptFile(SQLConsumer sqlObject)
    {
      this.m_consumer = sqlObject;
    }

    public static void SaveScript(SQLAsyncConsumer DbObject, SQLServer Server, string Path, string Filename)
    {
      FileFactory.CreateDirectory(Path);

      var FullFilename = string.Format("{0}\\{1}", Path, Filename);
      SaveScript(DbObject, Server, FullFilename);
    }

    public static void SaveScript(SQLAsyncConsumer DbObject, SQLServer Server, string FullFilename)
    {
      var strb = BuildScript(DbObject, Server);

      // write the script to disk
      byte[] scriptContent = Encoding.UTF8.GetBytes(strb.ToString());

      // The UTF-8 bytes are written raw by BinaryWriter.Write(byte[]) with no length prefix;
      // FileMode.Create replaces an existing file and FileShare.None locks it while writing.
      using (var stream = new FileStream(FullFilename,
                                         FileMode.Create,
                                         FileAccess.ReadWrite,
                                         FileShare.None))
      {
        using (var writer = new BinaryWriter(stream, Encoding.UTF8))
        {
          writer.Write(scriptContent);
          writer.Flush();
        }
      }
    }

    internal static StringBuilder BuildScript(SQLAsyncConsumer DbObject, SQLServer Server)
    {
      var srcCol = new StringCollection();

      // A Backup scripts to one string, anything else is treated as a Restore, whose Script
      // returns a collection; the lines are then appended with no separator between them.
      if (DbObject.BackupRestoreObject is Backup)
      {
        var backup = (DbObject.BackupRestoreObject as Backup);

        srcCol.Add(backup.Script(Server.ServerObject));
      }
      else
      {
        srcCol = (DbObject.BackupRestoreObject as Restore).Script(Server.ServerObject);
      }

      var strb = new StringBuilder();
      foreach (var line in srcCol.NextString())
      {
        strb.Append(line);
      }

      return strb;
    }
  }
}
