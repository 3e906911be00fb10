/*
 * Holds an object's sort key. Value can be set only by subclasses. The string variant takes the
 * name at construction and has no way to change it afterwards. The generic variant exposes
 * SetValue so the key can be replaced later, as when sort ids are renumbered.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
public class ObjectInfoSortIdBase<TSortId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    public TSortId Value { get; protected set; }
}

public class ObjectInfoSortId : ObjectInfoSortIdBase<string>
{
    public ObjectInfoSortId(string name)
    {
        this.Value = name;
    }
}

public class ObjectInfoSortId<TSortId> : ObjectInfoSortIdBase<TSortId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    public ObjectInfoSortId(TSortId value)
    {
        this.SetValue(value);
    }

    public void SetValue(TSortId value)
    {
        this.Value = value;
    }

}
}
