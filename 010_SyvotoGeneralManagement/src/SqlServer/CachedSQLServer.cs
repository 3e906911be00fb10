using System;
using System.Diagnostics;
using System.Threading;

namespace Syvoto.General.Management.SqlServer
{
  /// <summary>
  /// A single process-wide SQLServer connection, guarded by a one-slot semaphore. CacheServer takes
  /// the slot, and the caller must call ReleaseInstance when finished, or every later CacheServer
  /// call blocks.
  /// </summary>
  public class CachedSQLServer
  {
    private readonly static Semaphore m_Semaphore;
    private static string m_CachedInstance;
    private static SQLServer m_CachedServer;

    static CachedSQLServer()
    {
      m_Semaphore = new Semaphore(1, 1);
    }

    ///<summary>
    ///Returns true if a server has been cached
    ///</summary>
    public static bool CachePresent
    {
      get {return (m_CachedServer != null);}
    }

    ///<summary>
    ///Gets the instance name of the cached server.
    ///</summary>
    public static string CachedInstanceName
    {
      get { return (m_CachedInstance); }
    }
    
    ///<summary>
    /// This function locks the cache and caches a server object for the instance. If the instance paramater doesn't match the cached instance name then the cached server is closed.
    /// The function then creates a proper cachedserver object.
    ///</summary>
    public static void CacheServer(string dataInstance)
    {
      if (String.IsNullOrEmpty(dataInstance))
        throw new ArgumentNullException("dataInstance");

      /*
       * Lets lock the cache. We currently doesnt have any way of knowing if we are operating in a multithreaded environment or not.
       * If you forget, then remember to lock the cache in your application otherwise you are risking trouble in a multithreaded
       * environment
      */
      m_Semaphore.WaitOne();
      
      try
      {
        if (m_CachedServer == null)
        {
          OpenCachedInstance(dataInstance);
          return;
        }

        //If we are trying to change instance.. The first we do is to close the cached serverobject
        if (dataInstance.ToLower().Equals(m_CachedInstance) == false)
        {
          Clear();
          OpenCachedInstance(dataInstance);
        }
      }
      catch
      {
        m_Semaphore.Release();
        throw;
      }
    }

    public static SQLServer GetInstance()
    {
      return (m_CachedServer);
    }

    static public void ReleaseInstance()
    {
      m_Semaphore.Release();
    }

    /// <summary>
    /// Clear does not take the semaphore, so it should be called while holding the slot.
    /// </summary>
    static public void Clear()
    {
      if (m_CachedServer != null)
      {
        m_CachedServer.Dispose();
        m_CachedServer = null;
        m_CachedInstance = null;
      }
    }

    private static void OpenCachedInstance(string dataInstance)
    {
      m_CachedInstance = dataInstance.ToLower();
      // If Connect throws, m_CachedInstance has already been set while m_CachedServer stays null,
      // so the next CacheServer call tries to connect again.
      m_CachedServer = SQLServer.Connect(dataInstance);
      m_CachedServer.Info += new Action<string>((mesg) => Trace.TraceInformation(mesg));
    }
  }
}
