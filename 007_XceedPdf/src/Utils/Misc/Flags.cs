/*
 * Wraps an int as a set of bit flags to set, clear and test.
 */
using System;

namespace Xceed.Pdf.Utils.Misc
{
  public class Flags
  {
    // Fields
    private int _value;

    // Constructors
    public Flags() : this(0)
    {
    }

    public Flags(int value)
    {
      _value = value;
    }

    // Properties
    public int Value
    {
      get { return _value; }
      set { _value = value; }
    }

    // Methods
    public void Flag(int flag)
    {
      _value |= flag;
    }

    public void Clear(int flag)
    {
      _value &= ~flag;
    }

    public void Clear()
    {
      _value = 0;
    }

    public bool Check(int flag)
    {
      // A zero flag never counts as set, and a mask counts only if all of its bits are on. For
      // example, a value of 6 passes Check(2) but fails Check(3).
      if ((flag != 0) && ((_value & flag) == flag))
        return true;

      return false;
    }

  }
}
