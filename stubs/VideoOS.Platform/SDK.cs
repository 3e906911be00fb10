// Stand-in for Milestone's XProtect MIP SDK environment (VideoOS.Platform.SDK*, VideoOS.Platform.Login):
// servers can be added, but no Milestone server answers, so logging in fails with
// ServerNotFoundMIPException and nothing is ever logged in.
using System;
using System.Collections.Generic;
using System.Net;

namespace VideoOS.Platform.SDK
{
    public static class Environment
    {
        private static readonly object s_Lock = new object();
        private static readonly Dictionary<Uri, ICredentials> s_Servers = new Dictionary<Uri, ICredentials>();
        private static bool s_Initialized;

        public static void Initialize()
        {
            s_Initialized = true;
        }

        public static void AddServer(Uri uri, ICredentials credentials)
        {
            lock (s_Lock)
            {
                s_Servers[uri] = credentials;
            }
        }

        public static void Login(Uri uri)
        {
            if (!s_Initialized)
                throw new MIPException("Environment not initialized");

            throw new ServerNotFoundMIPException("Server not found: " + uri);
        }

        public static bool IsLoggedIn(Uri uri)
        {
            return false;
        }

        public static void Logout()
        {
        }

        public static void RemoveAllServers()
        {
            lock (s_Lock)
            {
                s_Servers.Clear();
            }
        }
    }
}

namespace VideoOS.Platform.SDK.Media
{
    public static class Environment
    {
        public static bool Initialized { get; private set; }

        public static void Initialize()
        {
            Initialized = true;
        }
    }
}

namespace VideoOS.Platform.SDK.PlaybackAPI
{
    /// <summary>Playback modes of the SDK's playback API (the namespace is imported by the camera code).</summary>
    public enum PlaybackMode
    {
        Stop,
        Forward,
        Reverse
    }
}

namespace VideoOS.Platform.SDK.Platform
{
    /// <summary>Kinds of servers the SDK platform logs in to (the namespace is imported by the server connection).</summary>
    public enum ServerType
    {
        Corporate,
        Enterprise
    }
}

namespace VideoOS.Platform.Login
{
    public static class Util
    {
        public static CredentialCache BuildCredentialCache(Uri uri, string userName, string password, string authenticationType)
        {
            var cache = new CredentialCache();
            cache.Add(uri, authenticationType, new NetworkCredential(userName, password));
            return cache;
        }
    }
}

namespace VideoOS.Platform.SDK.Proxy.RecorderServices
{
    /// <summary>Image size as the recording server's service proxy gives it.</summary>
    [Serializable]
    public class Size
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
