namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// A boolean in a box that can be shared and changed: the result of a render stage (a null
  /// reference standing for a stage that has reported nothing yet), or a flag a search sets.
  /// </summary>
  internal sealed class BooleanObject
  {
    public BooleanObject( bool value )
    {
      Value = value;
    }

    public bool Value;

    public static implicit operator bool( BooleanObject value )
    {
      return value.Value;
    }

    public override string ToString()
    {
      return Value.ToString();
    }
  }
}
