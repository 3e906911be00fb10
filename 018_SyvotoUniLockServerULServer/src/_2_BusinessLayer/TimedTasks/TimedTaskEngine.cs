/*
 * Runs a background thread that repeatedly walks every registered timed task and hands each task
 * reporting itself due to a TimedTaskPool. The pool starts that task's Execute only if the same
 * task is not already running. Tasks live in a dictionary keyed by token. Add subscribes to each
 * task's Finished event, and the engine re-raises it through its own Finished. That dictionary is
 * the shared state, and every access locks it, including each whole loop pass. Stop uses the
 * thread that Start creates, so Start must come first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
	internal class TimedTaskEngine : ITimedTaskEngine
	{
		#region Constants

		/// <summary>
		/// Pause passed to m_Running.Sleep after every pass over the tasks, so due times are only
		/// checked this often.
		/// </summary>
		private const int TASK_LOOP_INTERVAL = 1000;

		#endregion

		#region Events

		/// <summary>
		/// Raised with the token and result whenever a registered task raises its own Finished,
		/// through NotifyFinished.
		/// </summary>
		public event Action<TimedTaskToken, bool> Finished;

		#endregion

		#region Fields

		/// <summary>
		/// Registered tasks by token; also the lock object for Add, Remove, lookups, Dispose and
		/// each full loop pass.
		/// </summary>
		private readonly Dictionary<TimedTaskToken, ITimedTask> m_TimedTasks;
		private readonly ThreadRunHandler m_Running;
		/// <summary>
		/// Remembers the tasks it started for due timed tasks, so a task that is still running is
		/// not started a second time.
		/// </summary>
		private readonly TimedTaskPool m_TaskPool;
		
		private Thread m_Thread;
		
		#endregion

		#region Constructors

		public TimedTaskEngine()
		{
			m_TimedTasks = new Dictionary<TimedTaskToken, ITimedTask>();
			m_Running = new ThreadRunHandler( true );
			m_TaskPool = new TimedTaskPool();
		}

		#endregion

		#region Public methods

		public void Start()
		{
			// Called before the thread exists, ahead of the first check of m_Running.Running in
			// DoTasks.
			m_Running.Run();

			// Background thread, so it does not keep the process alive on its own.
			m_Thread = new Thread( DoTasks ) { Name = "Timed tasks", IsBackground = true };
			m_Thread.Start();
		}

		public void Stop()
		{
			m_Running.AbortSleep();
			// Waits up to 3000 ms for the loop to leave after AbortSleep; if it has not, the
			// thread is aborted.
			if(!m_Thread.Join( 3000 ))
			{
				m_Thread.Abort();
			}
		}

		/// <returns>True if added, false if not (if exists with the same token)</returns>
		public bool Add(ITimedTask task)
		{
			// Dictionary.Add throws on a duplicate token; the exception is logged here and false
			// is returned.
			try
			{
				lock (m_TimedTasks)
				{
					task.Finished += NotifyFinished;
					m_TimedTasks.Add(task.Token, task);
				}
				return true;
			}
			catch (Exception exc)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
			}
			return false;
		}

		/// <returns>True if removed, false if not</returns>
		public bool Remove( TimedTaskToken token )
		{
			ITimedTask task;
			// An unknown token returns false without touching any task.
			if(GetTask( out task, token ))
			{
				m_TaskPool.HasRunningTask( task.Token, new TimedTask( task.Execute ) );
				task.Finished -= NotifyFinished;
				task.Dispose();
				// The entry is removed last, after the task has been unsubscribed and disposed.
				lock(m_TimedTasks)
					return m_TimedTasks.Remove( token );
			}
			return false;
		}

		/// <returns>True if executing, false if not</returns>
		public bool IsExecuting( TimedTaskToken token )
		{
			ITimedTask task;
			if(GetTask( out task, token ))
			{
				// The pool is keyed by token Id and method name, so a fresh delegate over
				// task.Execute finds the entry the loop created.
				return m_TaskPool.HasRunningTask( task.Token, new TimedTask( task.Execute ) );
			}
			return false;
		}

		/// <returns>Instance of result</returns>
		public ITimedTaskInvokeResult Invoke( TimedTaskInvokeSetup setup )
		{
			// Returned unchanged when the token is unknown or the task is not
			// ITimedTaskInvokeable, because GetTask's cast then yields null.
			ITimedTaskInvokeResult invokeResult = new TimedTaskInvokeResult();
			ITimedTaskInvokeable task;
			if(GetTask( out task, setup.Token ))
			{
				invokeResult = task.Invoke( setup );
			}
			return invokeResult;
		}

		/// <summary>
		/// Disposes every task but leaves them registered and the thread running; an exception
		/// leaves the foreach, so later tasks are not disposed.
		/// </summary>
		public void Dispose()
		{
			try
			{
				lock(m_TimedTasks)
				{
					foreach(KeyValuePair<TimedTaskToken, ITimedTask> timedTaskPair in m_TimedTasks)
					{
						timedTaskPair.Value.Dispose();
					}
				}
			}
			catch(Exception exc)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
			}
		}

		#endregion

		#region Private methods

		private void DoTasks()
		{
			try
			{
				
				while(m_Running.Running)
				{
					TaskLoop();
				}
			}
			catch(Exception exc)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
			}
		}

		[SuppressMessage( "ReSharper", "ForCanBeConvertedToForeach" )]
		private void TaskLoop()
		{
			try
			{
				lock(m_TimedTasks)
				{
					// The lock is held for the whole pass, so Add and Remove on other threads wait
					// until it ends; TaskExecution only starts work, keeping the pass short.
					foreach(KeyValuePair<TimedTaskToken, ITimedTask> task in m_TimedTasks)
					{
						TaskExecution( task );
					}
				}
			}
			catch(Exception exc)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
			}
			finally
			{
				// In finally so a failed pass still waits before the next one instead of spinning.
				m_Running.Sleep( TASK_LOOP_INTERVAL );
			}
		}

		private void TaskExecution( KeyValuePair<TimedTaskToken, ITimedTask> task )
		{
			try
			{
				// The per-task catch keeps one failing task from skipping the rest of the pass;
				// the engine never resets due times itself.
				if(task.Value.IsDueNow())
				{
					m_TaskPool.StartTaskIfNotRunning( task.Key, new TimedTask( task.Value.Execute ) );
				}
			}
			catch(Exception exc)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
			}
		}

		/// <summary>
		/// The class constraint allows the `as` cast, so callers can ask for ITimedTask or a
		/// narrower interface; false means absent or wrong type.
		/// </summary>
		private bool GetTask<T>( out T timedTask, TimedTaskToken token ) where T : class, ITimedTask
		{
			timedTask = default( T );
			lock(m_TimedTasks)
			{
				if(m_TimedTasks.ContainsKey( token ))
				{
					timedTask = m_TimedTasks[token] as T;
				}
			}
			return null != timedTask;
		}

		private void NotifyFinished( TimedTaskToken token, bool result )
		{
		    // The null-conditional call reads the delegate once, so a concurrent unsubscribe
		    // cannot cause a null invocation.
		    Finished?.Invoke(token, result);
		}

		#endregion
	}
}
