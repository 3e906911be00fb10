/*
 * Event arguments carrying the updated item, which is set once in the constructor.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources {
  using System;

  public class RowUpdatedEventArgs<T> : EventArgs {
    public RowUpdatedEventArgs(T data) => Data = data;

    public T Data { get; private set; }
  }
}
