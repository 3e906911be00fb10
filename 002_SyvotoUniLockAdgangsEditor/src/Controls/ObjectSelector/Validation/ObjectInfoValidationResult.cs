namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation
{
/// <summary>
/// Base class for object information validation result
/// </summary>
public abstract class ObjectInfoValidationResult
{
    /// <summary>
    /// Access to validation
    /// </summary>
    public abstract bool Ok { get; }
}
}
