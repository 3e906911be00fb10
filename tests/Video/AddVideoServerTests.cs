/*
 * Drives the add-video-server dialog through its private members. It selects the Milestone radio
 * button, runs the OK handler, then asks the internal camera manufacturer factory for a factory
 * for the manufacturer the form reports, and checks which factory type comes back.
 */
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Video
{
    public class AddVideoServerTests
    {
        [Fact]
        public void AMilestoneServerCanBeChosenAndTheVideoServerWindowsFactoryBuildsIt()
        {
            using (var form = new AddNewVideoServer())
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // The radio button is a private field and the factory class is internal, so both
                // are reached through reflection by name. A rename breaks the test at run time,
                // not at compile time.
                var choice = (RadioButton)typeof(AddNewVideoServer).GetField("rbMilestone", flags).GetValue(form);
                choice.Checked = true;
                // The OK handler is called directly with null sender and event arguments.
                typeof(AddNewVideoServer).GetMethod("BtnOkClick", flags).Invoke(form, new object[] { null, null });

                // ObjectVideoServer.OnAdd hands the chosen kind to MVCHandler(VideoManufacturer.Axis), whose factory is:
                Assert.Equal(VideoManufacturer.Axis, form.Manufacturer);
                // GetFactory is static, so Invoke gets a null target. It is given the form's
                // manufacturer and a null second argument.
                var factory = typeof(AddNewVideoServer).Assembly.GetType("Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View.CameraManufactorerFactory")
                    .GetMethod("GetFactory").Invoke(null, new object[] { form.Manufacturer, null });
                Assert.Equal("MVCFactoryMilestone", factory.GetType().Name);
            }
        }
    }
}
