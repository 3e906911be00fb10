/*
 * Reads a scroll bar's state from UIState's flags. Each part has a hot bit and a down bit, and the
 * parts are the next and previous buttons, the previous and next shafts and the thumb. The bits
 * are Disabled=1, NextButtonHot=2, NextButtonDown=4, PreviousButtonHot=8, PreviousButtonDown=16,
 * PreviousShaftHot=32, PreviousShaftDown=64, NextShaftHot=128, NextShaftDown=256, ThumbHot=512,
 * ThumbDown=1024. These getters test m_state.Data with a bitwise AND instead of the BitVector32
 * indexer, which gives the same result for single-bit masks.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class ScrollBarUIState : UIState
  {
    #region Constructors

    /// <summary>
    /// CreateMask order fixes the values above; the pairing of hot and down per part depends on
    /// this sequence.
    /// </summary>
    static ScrollBarUIState()
    {
      Disabled = BitVector32.CreateMask();
      NextButtonHot = BitVector32.CreateMask( Disabled );
      NextButtonDown = BitVector32.CreateMask( NextButtonHot );
      PreviousButtonHot = BitVector32.CreateMask( NextButtonDown );
      PreviousButtonDown = BitVector32.CreateMask( PreviousButtonHot );
      PreviousShaftHot = BitVector32.CreateMask( PreviousButtonDown );
      PreviousShaftDown = BitVector32.CreateMask( PreviousShaftHot );
      NextShaftHot = BitVector32.CreateMask( PreviousShaftDown );
      NextShaftDown = BitVector32.CreateMask( NextShaftHot );
      ThumbHot = BitVector32.CreateMask( NextShaftDown );
      ThumbDown = BitVector32.CreateMask( ThumbHot );
    }

    public ScrollBarUIState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    #endregion //Constructors

    #region Public Members

    public bool IsDisabled
    {
      get
      {
        // (Data & mask) == mask is true only when that bit is set, for example 513 & 1 == 1.
        return ( m_state.Data & Disabled ) == Disabled;
      }
    }

    public bool IsIdle
    {
      get
      {
        // Idle needs the whole int to be zero, so Disabled alone (flags 1), or any bit above
        // ThumbDown, makes the bar not idle.
        return ( m_state.Data == 0 );
      }
    }

    public bool IsNextButtonDown
    {
      get
      {
        return ( m_state.Data & NextButtonDown ) == NextButtonDown;
      }
    }

    public bool IsNextButtonHot
    {
      get
      {
        return ( m_state.Data & NextButtonHot ) == NextButtonHot;
      }
    }

    public bool IsPreviousButtonDown
    {
      get
      {
        return ( m_state.Data & PreviousButtonDown ) == PreviousButtonDown;
      }
    }

    public bool IsPreviousButtonHot
    {
      get
      {
        return ( m_state.Data & PreviousButtonHot ) == PreviousButtonHot;
      }
    }

    public bool IsNextShaftDown
    {
      get
      {
        return ( m_state.Data & NextShaftDown ) == NextShaftDown;
      }
    }

    public bool IsNextShaftHot
    {
      get
      {
        return ( m_state.Data & NextShaftHot ) == NextShaftHot;
      }
    }

    public bool IsPreviousShaftDown
    {
      get
      {
        return ( m_state.Data & PreviousShaftDown ) == PreviousShaftDown;
      }
    }

    public bool IsPreviousShaftHot
    {
      get
      {
        return ( m_state.Data & PreviousShaftHot ) == PreviousShaftHot;
      }
    }

    public bool IsThumbDown
    {
      get
      {
        return ( m_state.Data & ThumbDown ) == ThumbDown;
      }
    }

    public bool IsThumbHot
    {
      get
      {
        return ( m_state.Data & ThumbHot ) == ThumbHot;
      }
    }

    /// <summary>
    /// A part that is down also counts as hot, and Disabled overrides everything: flags 512 gives
    /// true, and 513 gives false.
    /// </summary>
    public bool IsHot
    {
      get
      {
        bool hot = this.IsThumbHot || this.IsThumbDown
          || this.IsPreviousShaftHot || this.IsPreviousShaftDown
          || this.IsPreviousButtonHot || this.IsPreviousButtonDown
          || this.IsNextShaftHot || this.IsNextShaftDown
          || this.IsNextButtonHot || this.IsNextButtonDown;

        return hot && !this.IsDisabled;
      }
    }

    #endregion //Public Members

    #region Internal Members

    public static readonly int Disabled;

    public static readonly int NextButtonHot;

    public static readonly int NextButtonDown;

    public static readonly int PreviousButtonHot;

    public static readonly int PreviousButtonDown;

    public static readonly int PreviousShaftHot;

    public static readonly int PreviousShaftDown;

    public static readonly int NextShaftHot;

    public static readonly int NextShaftDown;

    public static readonly int ThumbHot;

    public static readonly int ThumbDown;

    #endregion //Internal Members
  }
}
