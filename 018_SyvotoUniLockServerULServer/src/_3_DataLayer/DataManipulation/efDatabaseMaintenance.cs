/*
 * Entity without navigation properties that stores two dates alongside a program build number and
 * a revision date; all four values are non-nullable.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;

    public class efDatabaseMaintenance
    {
        public System.DateTime ScriptDate { get; set; }
        public System.DateTime ExecutionDate { get; set; }
        public int ProgramBuildNumber { get; set; }
        public System.DateTime ProgramRevisionDate { get; set; }
    }
}
