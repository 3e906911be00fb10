/*
 * Reads a check box's visual state from UIState's packed flags. Its bits are Disabled=1, Down=2,
 * Hot=4, Checked=8, Mixed=16, Flat=32, Popup=64, assigned in that order by CreateMask in the
 * static constructor. Check state and style are each read from bits, and the unset case is derived
 * rather than stored.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class CheckBoxUIState : UIState
  {
    #region Constructors

    static CheckBoxUIState()
    {
      Disabled = BitVector32.CreateMask();
      Down = BitVector32.CreateMask( Disabled );
      Hot = BitVector32.CreateMask( Down );
      Checked = BitVector32.CreateMask( Hot );
      Mixed = BitVector32.CreateMask( Checked );
      Flat = BitVector32.CreateMask( Mixed );
      Popup = BitVector32.CreateMask( Flat );
    }

    public CheckBoxUIState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    #endregion //Constructors

    #region Public Members

    public bool IsDown
    {
      get
      {
        return m_state[ Down ];
      }
    }

    public bool IsHot
    {
      get
      {
        return m_state[ Hot ];
      }
    }

    public bool IsDisabled
    {
      get
      {
        return m_state[ Disabled ];
      }
    }

    /// <summary>
    /// Check state and style are not considered, so flags 8 (Checked only) is idle.
    /// </summary>
    public bool IsIdle
    {
      get
      {
        return ( !this.IsDisabled
          && !this.IsDown
          && !this.IsHot );
      }
    }

    public bool IsChecked
    {
      get
      {
        return m_state[ Checked ];
      }
    }

    public bool IsMixed
    {
      get
      {
        return m_state[ Mixed ];
      }
    }

    /// <summary>
    /// True when neither Checked nor Mixed is set. If both bits are set, IsChecked and IsMixed are
    /// both true.
    /// </summary>
    public bool IsUnChecked
    {
      get
      {
        return ( !this.IsMixed && !this.IsChecked );
      }
    }

    public bool IsFlat
    {
      get
      {
        return m_state[ Flat ];
      }
    }

    public bool IsPopup
    {
      get
      {
        return m_state[ Popup ];
      }
    }

    /// <summary>
    /// Standard means neither Flat nor Popup is set, so flags 0 is standard.
    /// </summary>
    public bool IsStandard
    {
      get
      {
        return ( !this.IsPopup && !this.IsFlat );
      }
    }


    #endregion //Public Members

    #region Internal Members

    public static readonly int Disabled;

    public static readonly int Down;

    public static readonly int Hot;

    public static readonly int Checked;

    public static readonly int Mixed;

    public static readonly int Flat;

    public static readonly int Popup;

    #endregion //Internal Members
  }
}
