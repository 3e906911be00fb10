/*
 * Reads a text box's state from UIState's flags. The bits are Disabled=1, Flat=2,
 * ThreeDimensional=4, Hot=8, ReadOnly=16, Focused=32. The border style comes from the Flat and
 * ThreeDimensional bits, and the borderless case is the one where neither is set.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class TextBoxUIState : UIState
  {
    #region Constructors

    static TextBoxUIState()
    {
      Disabled = BitVector32.CreateMask();
      Flat = BitVector32.CreateMask( Disabled );
      ThreeDimensional = BitVector32.CreateMask( Flat );
      Hot = BitVector32.CreateMask( ThreeDimensional );
      ReadOnly = BitVector32.CreateMask( Hot );
      Focused = BitVector32.CreateMask( ReadOnly );
    }

    public TextBoxUIState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    #endregion //Constructors

    #region Public Members

    public bool IsBorderless
    {
      get
      {
        // If both border bits are set, IsFlat and IsThreeDimensional are both true and this is
        // false.
        return ( !this.IsFlat && !this.IsThreeDimensional );
      }
    }

    public bool IsThreeDimensional
    {
      get
      {
        return m_state[ ThreeDimensional ];
      }
    }

    public bool IsDisabled
    {
      get
      {
        return m_state[ Disabled ];
      }
    }

    public bool IsIdle
    {
      get
      {
        // Border bits are ignored, but ReadOnly counts as activity: flags 4 is idle, and flags 16
        // is not.
        return ( !this.IsDisabled
          && !this.IsFocused
          && !this.IsHot
          && !this.IsReadOnly );
      }
    }

    public bool IsFlat
    {
      get
      {
        return m_state[ Flat ];
      }
    }

    public bool IsHot
    {
      get
      {
        return m_state[ Hot ];
      }
    }

    public bool IsReadOnly
    {
      get
      {
        return m_state[ ReadOnly ];
      }
    }

    public bool IsFocused
    {
      get
      {
        return m_state[ Focused ];
      }
    }

    #endregion //Public Members

    #region Internal Members

    public static readonly int Disabled;

    public static readonly int ThreeDimensional;

    public static readonly int Flat;

    public static readonly int Hot;

    public static readonly int ReadOnly;

    public static readonly int Focused;

    #endregion //Internal Members
  }
}
