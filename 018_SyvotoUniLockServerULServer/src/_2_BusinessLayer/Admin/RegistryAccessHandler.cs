/*
 * Reads, writes and deletes single values under the application's fixed registry key, opening a
 * fresh RegistrySettings for each call so nothing is kept between calls. Save and Delete return
 * true only when the operation raised no exception. GetRegistrySetting falls back to an empty
 * string when reading throws. Every failure is traced as Critical together with the key involved.
 */
using System;
using Syvoto.SharedLibrary.Configuration;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin
{
    public class RegistryAccessHandler : IRegistryAccessHandler
    {
        public bool SaveSyvotoRegistrySetting(string key, string value)
        {
            bool result = false;

            try
            {
                RegistrySettings settings = new RegistrySettings("Syvoto", @"UniLock\2.0");
                settings[key] = value;
                result = true;
            }
            catch (Exception ex)
            {
                // The trace also records the value that was being written.
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::SaveSyvotoRegistrySetting  Exception  {0} - Key={1} - Value={2}", new object[] { ex.ToString(), key, value });
            }

            return result;
        }

        public bool DeleteSyvotoRegistrySetting(string key)
        {
            bool result = false;

            try
            {
                RegistrySettings settings = new RegistrySettings("Syvoto", @"UniLock\2.0");
                // True only shows that DeleteValue returned without throwing.
                settings.DeleteValue(key);
                result = true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::DeleteSyvotoRegistrySetting  Exception  {0} - Key={1}", new object[] { ex.ToString(), key });
            }

            return result;
        }

        public string GetRegistrySetting(string key)
        {
            string value = string.Empty;

            try
            {
                RegistrySettings settings = new RegistrySettings("Syvoto", @"UniLock\2.0");
                value = settings[key];
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::GetRegistrySetting  Exception  {0} - Key={1}", new object[] { ex.ToString(), key });
            }

            return value;
        }
    }
}
