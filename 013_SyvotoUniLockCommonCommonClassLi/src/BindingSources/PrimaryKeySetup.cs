/*
 * Holds one row's primary-key values in key-column order for Rows.Find; there are constructors for
 * a list of values, a single value and an empty key.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources {
  using System;
  using System.Collections.Generic;

  public class PrimaryKeySetup {
    public PrimaryKeySetup(List<Object> value) => this.Value = value;

    public PrimaryKeySetup(Object value) : this(new List<Object> { value }) {
    }

    public PrimaryKeySetup() : this(new List<Object>()) {
    }

    public List<Object> Value { get; private set; }
  }
}
