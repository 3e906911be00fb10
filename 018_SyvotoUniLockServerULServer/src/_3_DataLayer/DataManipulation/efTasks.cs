/*
 * Entity for a task row: name, enable flag, timestamps and note. It also links to an optional
 * single efActiveTasks row and to collections of exception list entries, actions and conditions.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    using System.Collections.Generic;

    public class efTasks
    {
        /// <summary>
        /// The collections start empty so a new task can receive actions and conditions before it
        /// is saved; loaded tasks show them empty unless a query Includes them.
        /// </summary>
        public efTasks()
        {
            ExceptionList = new HashSet<efExceptionList>();
            TaskActions = new HashSet<efTaskActions>();
            TaskConditions = new HashSet<efTaskConditions>();
        }

        public long OID { get; set; }
        public string Name { get; set; }
        public bool? Enabled { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Changed { get; set; }
        public string Note { get; set; }
        public DateTime? LastStarted { get; set; }
        public DateTime? LastStopped { get; set; }

        public virtual efActiveTasks ActiveTasks { get; set; }
        public virtual ICollection<efExceptionList> ExceptionList { get; set; }
        public virtual ICollection<efTaskActions> TaskActions { get; set; }
        public virtual ICollection<efTaskConditions> TaskConditions { get; set; }
    }
}
