/*
 * Checks that the control point print names a security level timetable from its loaded dictionary
 * and falls back to the not-found text for an OID that is missing. The creator is made without
 * running its constructor, and its private dictionary field and lookup method are reached through
 * reflection on the base class.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.AdgangsEditor.Print.ControlPoints;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// The control point print names each point's security level timetable from the dictionary it
    /// loaded at the start of the run.
    /// </summary>
    public class ControlPointPrintTests
    {
        [Fact]
        public void DeletedSecurityTimetablePrintsTheNotFoundText()
        {
            // Skipping the constructor leaves the timetable dictionary set below as the only state
            // in place.
            var creator = (PrintOutputCreatorControlPoint)FormatterServices.GetUninitializedObject(typeof(PrintOutputCreatorControlPoint));
            typeof(PrintOutputCreatorControlPointBase).GetField("m_SecurityTimetables", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(creator, new dbOIDDictionary(new Dictionary<long, string> { [7L] = "Nat" }));
            var name = typeof(PrintOutputCreatorControlPointBase).GetMethod("GetSecurityTimetableName", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.Equal("Nat", name.Invoke(creator, new object[] { 7L }));
            // OID 8 is not in the dictionary, so the lookup returns the resource text instead of
            // throwing.
            Assert.Equal(UnilockResources.DEFAULT_TEXT_NOT_FOUND, name.Invoke(creator, new object[] { 8L }));
        }
    }
}
