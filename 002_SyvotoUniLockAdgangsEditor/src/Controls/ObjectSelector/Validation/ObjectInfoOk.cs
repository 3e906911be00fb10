namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation
{
/// <summary>
/// Object information vollidation result
/// </summary>
public class ObjectInfoOk: ObjectInfoValidationResult
{
    /// <summary>
    /// Validation Ok
    /// </summary>
    public override bool Ok { get { return true; } }
}
}
