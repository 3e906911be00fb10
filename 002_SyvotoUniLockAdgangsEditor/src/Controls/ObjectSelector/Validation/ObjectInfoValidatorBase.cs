using System;
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation
{
/// <summary>
/// Base object information validator
/// </summary>
public abstract class ObjectInfoValidatorBase : IObjectInfoValidator
{
    /// <summary>
    /// Validate an object info
    /// </summary>
    /// <typeparam name="TSortId">Type of the sort id</typeparam>
    /// <typeparam name="TId">Type of the id</typeparam>
    /// <param name="objectInfo">Object to validate</param>
    /// <returns>Validation result</returns>
    public abstract ObjectInfoValidationResult Validate<TSortId, TId>(
        ObjectInfoBase<TSortId, TId> objectInfo)
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>;

    /// <summary>
    /// Validate a list of object infos
    /// </summary>
    /// <typeparam name="TSortId">Type of the sort id</typeparam>
    /// <typeparam name="TId">Type of the id</typeparam>
    /// <param name="objectInfos">Objects to validate</param>
    /// <returns>Validation result</returns>
    public abstract ObjectInfoValidationResult Validate<TSortId, TId>(
        IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>;
}
}
