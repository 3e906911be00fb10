/*
 * Starts the Milestone SDK environment on demand and records success in one static flag shared by
 * every caller. Both SDK initializers must finish before the flag is set, so a failure is traced
 * and the next call tries again.
 */
#region Using Directives

using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.SharedLibrary.Diagnostics;
using VideoOS.Platform;
using VideoOS.Platform.SDK.Media;
using SyvotoTrace = Syvoto.SharedLibrary.Tracing.SyvotoTrace;

#endregion Using Directives

namespace Syvoto.UniLock.DalvaZo.Milestone
{
    public static class EnvironmentMilestone
    {
        #region Methods

        private static bool m_Initialized;
        public static bool Initialized { get { return m_Initialized; } }

        public static bool Initialize()
        {
            if (m_Initialized != true)
            {
                try
                {
                    // The platform environment is initialized before the media environment; an
                    // exception from either skips setting the flag.
                    VideoOS.Platform.SDK.Environment.Initialize();
                    VideoOS.Platform.SDK.Media.Environment.Initialize();
                    m_Initialized = true;
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("EnvironmentMilestone::Initialize  Exception  {0}", ex.ToString());
                }
            }

            return m_Initialized;
        }

        #endregion Methods
    }
}
