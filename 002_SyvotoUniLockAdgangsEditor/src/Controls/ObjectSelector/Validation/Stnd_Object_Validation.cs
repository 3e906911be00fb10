/*
 * Validators check one or many object infos of any sort id and id type, and views raise Validated
 * to pass results on.
 */
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation
{
    using System;
    using System.Collections.Generic;
    using Containers;
    
    public interface INotifyValidated
    {
        event EventHandler<ValidationResultEventArgs> Validated;
    }

    public interface IObjectInfoValidator
    {
        ObjectInfoValidationResult Validate<TSortId, TId>(ObjectInfoBase<TSortId, TId> objectInfo)
            where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>;


        /// <summary>
        /// Returns a single result for the whole sequence, not one result per object info.
        /// </summary>
        ObjectInfoValidationResult Validate<TSortId, TId>(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
            where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>;
    }
}
