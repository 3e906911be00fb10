/*
 * Keeps one Task per pair of token Id and method, keyed by an int hash of the token Id and the
 * method's full name. StartTaskIfNotRunning starts a long-running Task only when no entry exists
 * or the stored Task's status is not Running. In that case it replaces any stale entry. The
 * started Task removes its own entry when the delegate returns normally; if the delegate throws,
 * the entry stays until the next start replaces it. Dictionary access goes through a lock on
 * m_TaskPool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
	public class TimedTaskPool
	{
		#region Fields

		/// <summary>
		/// Started tasks keyed by GetID value.
		/// </summary>
		private readonly Dictionary<int, Task> m_TaskPool;

		#endregion

		#region Constructors

		public TimedTaskPool()
		{
			m_TaskPool = new Dictionary<int, Task>();
		}

		#endregion

		#region Properties

		public int Count
		{
			get
			{
				return m_TaskPool.Count;
			}
		}

		#endregion

		#region Public methods

		public bool StartTaskIfNotRunning( TimedTaskToken token, TimedTask timedTask )
		{
			bool result = false;

			int id = GetID( token.Id, timedTask );

			if(!HasRunningTask( id ))
			{
				Task task = StartNewTask( token.Id, timedTask );

				// An entry found here belongs to a task no longer Running; it is dropped first
				// because Dictionary.Add throws on a duplicate key.
				if(HasTask( id ))
					RemoveTask( id );
				AddTask( id, task );

				result = true;
			}
			return result;
		}

		[SuppressMessage( "ReSharper", "ConvertToLocalFunction" )]
		private Task StartNewTask( string taskId, TimedTask timedTask )
		{
			// LongRunning asks the scheduler for a dedicated thread, since a timed task may run
			// for a long time.
			Task task = Task.Factory.StartNew( delegate
			{
				try
				{
				    if(null == timedTask)
				    {
				        SyvotoTrace.Tracer.TraceError("TimedTaskPool::StartNewTask - timedTask==null");
				    }
				    else
				    {
                        timedTask.Invoke();
                    }
					// Recomputes the same id from taskId and the delegate; this removal is skipped
					// when Invoke throws, because control goes to the catch.
					RemoveTask( GetID( taskId, timedTask ) );
				}
				catch(Exception exc)
				{
					SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"{taskId}: {exc}"));
				}
			}, TaskCreationOptions.LongRunning );

			return task;
		}

		/// <summary>
		/// The id ignores the delegate's target object, so a new delegate over the same method and
		/// token matches the stored entry.
		/// </summary>
		public bool HasRunningTask( TimedTaskToken token, TimedTask timedTask )
		{
			return HasRunningTask( GetID( token.Id, timedTask ) );
		}

		private void AddTask( int id, Task task )
		{
			lock(m_TaskPool)
			{
				m_TaskPool.Add( id, task );
			}
		}

		private void RemoveTask( int id )
		{
			lock(m_TaskPool)
			{
				m_TaskPool.Remove( id );
			}
		}

		private bool HasRunningTask( int id )
		{
			// Zero is what GetID returns for a null delegate or method, and it is treated as never
			// running.
			if(0 == id)
				return false;

			bool running = false;

			lock(m_TaskPool)
			{
				Task task;
				if(m_TaskPool.TryGetValue( id, out task ))
				{
					// Only TaskStatus.Running counts; a created, waiting or completed task reads
					// as not running.
					running = task.Status == TaskStatus.Running;
				}
			}
			return running;
		}

		private bool HasTask( int id )
		{
			bool exists;

			lock(m_TaskPool)
			{
				exists = m_TaskPool.ContainsKey( id );
			}
			return exists;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// For example, token Id "X" with method Execute on type A.B.Cmd hashes "X" together with
		/// "A.B.Cmd.Execute"; the declaring type is included when known.
		/// </summary>
		private static int GetID( string taskId, TimedTask timedTask )
		{
			if(null != timedTask && timedTask.Method != null)
			{
				string methodName = timedTask.Method.Name;
				if(timedTask.Method.DeclaringType != null)
				{
					methodName = timedTask.Method.DeclaringType.FullName + "." + methodName;
				}

				HashCode hashCode = new HashCode(taskId, methodName);
			    return hashCode.Value;
			}
			return 0;
		}

		#endregion
	}
}
