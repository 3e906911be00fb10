using System;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation
{
/// <summary>
/// Event arguments carrying an object information validation result
/// </summary>
public class ValidationResultEventArgs : EventArgs
{
    /// <summary>
    /// New instance with the given validation result
    /// </summary>
    /// <param name="validationResult">Validation result</param>
    public ValidationResultEventArgs(ObjectInfoValidationResult validationResult)
    {
        // Stored as given, null included; the parameterless constructor supplies an ObjectInfoOk
        // instead.
        this.ValidationResult = validationResult;
    }

    /// <summary>
    /// New instance with a successful validation result
    /// </summary>
    public ValidationResultEventArgs() : this(new ObjectInfoOk())
    {
    }

    /// <summary>
    /// Access to the validation result
    /// </summary>
    public ObjectInfoValidationResult ValidationResult { get; protected set; }
}
}
