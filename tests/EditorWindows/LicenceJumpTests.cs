/*
 * Calls the editor's private type resolver on a constructor-less editor and checks that the
 * licence object type, requested as New, maps to the licence window type.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class LicenceJumpTests
    {
        /// <summary>The security-level timetable window's licence jump (ShowObjectWindow(ULLicense)) opens the window the editor maps that type to.</summary>
        [Fact]
        public void TheSecurityTimetablesLicenceJumpOpensTheLicenceWindow()
        {
            // No window opens here; only the mapping that WindowManager in the harness binds as
            // the object-type resolver is exercised.
            var editor = FormatterServices.GetUninitializedObject(typeof(Syvoto.UniLock.AdgangsEditor.Editor));
            var windowFor = editor.GetType().GetMethod("GetObjectFormType", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal(typeof(ObjectLicense), windowFor.Invoke(editor, new object[] { UniLockObjectType.ULLicense, ObjectViewKind.New }));
        }
    }
}
