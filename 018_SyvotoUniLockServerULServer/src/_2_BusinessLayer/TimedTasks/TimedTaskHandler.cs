/*
 * Front end that owns at most one engine at a time and relays the engine's Finished event to its
 * own subscribers. Start or Add creates that engine lazily through the internal factory. Stop
 * detaches the engine at once and stops and disposes it on a separate task, so the caller does not
 * wait for the thread join. A later Start or Add then builds a fresh engine with the default
 * tasks. Remove, IsExecuting and Invoke return false or an empty result while no engine exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
	public class TimedTaskHandler : ITimedTaskHandler
	{
		#region Events

		public event Action<TimedTaskToken, bool> Finished;

		#endregion

		#region Fields

		private readonly ITimedTaskFactoryInternal m_TimedTaskFactory;

		private ITimedTaskEngine m_TimedTaskEngine;

		#endregion

		#region Constructors

		public TimedTaskHandler( IBusinessLayerFactory businessLayerFactory )
		{
            // The `as` cast yields null if the returned factory does not implement
            // ITimedTaskFactoryInternal.
            m_TimedTaskFactory = businessLayerFactory.GetTimedTaskFactory() as ITimedTaskFactoryInternal;
		}

		#endregion

		#region Public methods

		public void Start()
		{
			// Reuses an engine that Add already created, so tasks added before Start are kept.
			CreateTimedTaskEngine();
			m_TimedTaskEngine.Start();
		}

		public void Stop()
		{
			// Copied then cleared, so other calls see no engine straight away while the old one
			// shuts down in the background.
			ITimedTaskEngine engine = m_TimedTaskEngine;
			m_TimedTaskEngine = null;
			Task.Factory.StartNew(delegate
			{
				try
				{
					if(null != engine)
					{
						engine.Stop();
						// Dispose follows Stop, so tasks are disposed only after the loop has
						// exited or been aborted.
						engine.Dispose();
					}
				}
				catch(Exception exc)
				{
					SyvotoTrace.Tracer.TraceError( DebugInfo.GetMethodInfo( "Exception  {0}", false, 2, exc.Message ));
				}
			} );
		}

		/// <returns>True if added, false if not (if exists with the same token)</returns>
		public bool Add( ITimedTask task )
		{
			// Add may create the engine, but its loop does not run until Start.
			CreateTimedTaskEngine();
			
			return null != m_TimedTaskEngine && m_TimedTaskEngine.Add( task );
		}

		/// <returns>True if removed, false if not</returns>
		public bool Remove( TimedTaskToken token )
		{
			return null != m_TimedTaskEngine && m_TimedTaskEngine.Remove( token );
		}

		/// <returns>True if executing, false if not</returns>
		public bool IsExecuting( TimedTaskToken token )
		{
			return null != m_TimedTaskEngine && m_TimedTaskEngine.IsExecuting( token );
		}

		/// <returns>Instance of result</returns>
		public ITimedTaskInvokeResult Invoke( TimedTaskInvokeSetup setup )
		{
			if(null == m_TimedTaskEngine)
			{
				ITimedTaskInvokeResult invokeResult = new TimedTaskInvokeResult();
				return invokeResult;
			}
			return m_TimedTaskEngine.Invoke( setup );
		}

		#endregion

		#region Private methods

		private void CreateTimedTaskEngine()
		{
			if(null == m_TimedTaskEngine)
			{
				m_TimedTaskEngine = m_TimedTaskFactory.CreateTimedTaskEngine();
				// Subscribed once, when the engine is created.
				m_TimedTaskEngine.Finished += NotifyFinished;
			}
		}

		private void NotifyFinished( TimedTaskToken token, bool result )
		{
			// Local copy guards against an unsubscribe after the null check; subscriber exceptions
			// are swallowed so they never return to the task that raised Finished.
			Action<TimedTaskToken, bool> finished = Finished;
			if(null == finished)
				return;
			try
			{
				finished.Invoke( token, result );
			}
			catch
			{
			}
		}

		#endregion
	}
}
