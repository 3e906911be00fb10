/*
 * Accepts everything: both overloads ignore their argument and return a new ObjectInfoOk, whose Ok
 * is true. Validation through this class always passes, even for null or empty input.
 */
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation
{
public class ObjectInfoValidatorDefault : ObjectInfoValidatorBase
{
    public override ObjectInfoValidationResult Validate<TSortId, TId>(ObjectInfoBase<TSortId, TId> objectInfo)
    {
        return new ObjectInfoOk();
    }

    public override ObjectInfoValidationResult Validate<TSortId, TId>(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
    {
        return new ObjectInfoOk();
    }
}
}
