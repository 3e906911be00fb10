/*
 * Reads a button's visual state from the packed flags int held by UIState. The static constructor
 * gives each flag the next bit through BitVector32.CreateMask: Disabled=1, Down=2, Focused=4,
 * ShowingFocusCues=8, Hot=16, AcceptButton=32, Flat=64, Popup=128. Callers build the constructor
 * argument by OR-ing these fields, and IsIdle and IsStandard are computed from several bits.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class ButtonUIState : UIState
  {
    #region Constructors

    /// <summary>
    /// The order of the CreateMask calls fixes every bit value, so reordering them changes the
    /// meaning of any flags int already stored.
    /// </summary>
    static ButtonUIState()
    {
      Disabled = BitVector32.CreateMask();
      Down = BitVector32.CreateMask( Disabled );
      Focused = BitVector32.CreateMask( Down );
      ShowingFocusCues = BitVector32.CreateMask( Focused );
      Hot = BitVector32.CreateMask( ShowingFocusCues );
      AcceptButton = BitVector32.CreateMask( Hot );
      Flat = BitVector32.CreateMask( AcceptButton );
      Popup = BitVector32.CreateMask( Flat );
    }

    public ButtonUIState( int uiStateFlags )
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
    /// ShowingFocusCues, Flat and Popup are not checked here, so flags 64 (Flat only) is idle.
    /// </summary>
    public bool IsIdle
    {
      get
      {
        return ( !this.IsAcceptButton
          && !this.IsDisabled
          && !this.IsDown
          && !this.IsFocused
          && !this.IsHot );
      }
    }

    public bool IsFocused
    {
      get
      {
        return m_state[ Focused ];
      }
    }

    public bool IsShowingFocusCues
    {
      get
      {
        return m_state[ ShowingFocusCues ];
      }
    }

    public bool IsAcceptButton
    {
      get
      {
        return m_state[ AcceptButton ];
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
    /// True only when neither style bit is set; flags with both Flat and Popup give IsFlat and
    /// IsPopup true and IsStandard false.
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

    public static readonly int Focused;

    public static readonly int ShowingFocusCues;

    public static readonly int Hot;

    public static readonly int AcceptButton;

    public static readonly int Flat;

    public static readonly int Popup;

    #endregion //Internal Members
  }
}
