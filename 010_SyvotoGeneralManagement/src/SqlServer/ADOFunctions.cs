using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.General.Management.SqlServer
{
  /// <summary>
  /// Runs ADO.NET queries against one database on the given server, opening a fresh connection per
  /// call.
  /// </summary>
  public class ADOFunctions
  {
    private SQLServer m_Srv;
    private string m_strDbName;

    public ADOFunctions(ref SQLServer Provider, string DatabaseName)
    {
      if (string.IsNullOrEmpty(DatabaseName))
      {
        throw new ArgumentException("Databasename must be supplied!", "DatabaseName");
      }

      this.m_strDbName = DatabaseName;
      this.m_Srv = Provider;
    }

    #region Query Functions
    /// <summary>
    /// Public method to returns a readonly cursor for rapid data navigation
    /// </summary>
    /// <param name="SqlQuery">The SQL query string to retrieve the data from the DB</param>
    /// <param name="CmdType">The type of the query transmitted</param>
    /// <returns>Returns a data reader object for read-only cursor traveling</returns>
    public IDataReader ReadData(string SqlQuery, CommandType CmdType)
    {
      return this.ReadData(SqlQuery, CmdType, null);
    }

    /// <summary>
    /// Returns null if opening the connection or executing the command throws. On success the
    /// caller must dispose the reader, which also closes the connection because of CloseConnection.
    /// </summary>
    public IDataReader ReadData(string SqlQuery, CommandType CmdType, params SqlParameter[] parms)
    {
      var objConn = new SqlConnection(this.ConnectionString);
      var objCmd = new SqlCommand(SqlQuery, objConn);
      SetParamaters(objCmd, parms);
      objCmd.CommandType = CmdType;
      IDataReader rdr = null;

      try
      {
        objConn.Open();
        rdr = objCmd.ExecuteReader(CommandBehavior.CloseConnection);
      }
      catch (Exception)
      {
        if (objConn.State == ConnectionState.Open)
        {
          objConn.Close();
        }
      }

      return rdr;
    }

    public int ExecuteNonQuery(string SqlNonQuery)
    {
      using (var objConn = new SqlConnection(this.ConnectionString))
      {
        using (var objCmd = new SqlCommand(SqlNonQuery, objConn))
        {
          // Failures propagate to the caller; -1 is only returned when SQL Server reports it,
          // for example when NOCOUNT is on.
          int i = -1;
          try
          {
            objConn.Open();
            i = objCmd.ExecuteNonQuery();
          }
          catch (Exception)
          {
            throw;
          }

          return i;
        }
      }
    }

    public DataSet RetreiveDataSet(string SqlQuery)
    {
      using (var objConn = new SqlConnection(this.ConnectionString))
      {
        using (var objCmd = new SqlCommand(SqlQuery, objConn))
        {
          using (var objAdapter = new SqlDataAdapter(objCmd))
          {
            var ds = new DataSet();
            // On failure the error is traced and passed on to the caller, so an empty or partly
            // filled DataSet is never returned as a result.
            try
            {
              objConn.Open();
              objAdapter.Fill(ds);
            }
            catch (Exception ex)
            {
              Trace.TraceError(ex.Message);
              throw;
            }

            return ds;
          }
        }
      }
    }

    private void SetParamaters(SqlCommand Cmd, SqlParameter[] CommandParams)
    {
      if (CommandParams != null)
      {
        Cmd.Parameters.AddRange(CommandParams);
      }
    }
    #endregion

    public string ConnectionString
    {
      get
      {
        // make sure to add the initial catalog so we log onto the correct DB
        return StringExtensions.ConcatPerf(this.m_Srv.ConnectionString, string.Format(";Initial Catalog={0};", this.m_strDbName));
      }
    }
  }
}
