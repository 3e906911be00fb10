/*
 * Flags-marked enum naming the navigation buttons of a wizard.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Wizards
{
    using System;

    [Flags]
    public enum WizardButton
    {
        Next = 0x0,
        Previous = 0x1,
        Cancel = 0x2
    }
}
