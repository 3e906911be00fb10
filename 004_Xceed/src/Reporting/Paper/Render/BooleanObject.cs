namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// A boxed result of a render stage; a null reference stands for a stage that has reported no
  /// result yet.
  /// </summary>
  internal sealed class BooleanObject
  {
    public static readonly BooleanObject True = new BooleanObject( true );
    public static readonly BooleanObject False = new BooleanObject( false );

    private readonly bool m_value;

    private BooleanObject( bool value )
    {
      m_value = value;
    }

    public bool Value
    {
      get
      {
        return m_value;
      }
    }

    public static implicit operator bool( BooleanObject value )
    {
      return value.m_value;
    }

    public static implicit operator BooleanObject( bool value )
    {
      return value ? True : False;
    }

    public override string ToString()
    {
      return m_value.ToString();
    }
  }
}
