/*
 * Reads a row header's state from UIState's flags in three groups. Interaction is Disabled, Hot
 * and Down, selection mode is Edit, Current and Insert, and position is First, Last and Alone.
 * IsIdle, IsUnselected and IsMiddle report the case where none of their group's bits is set. The
 * static constructor alone fixes the bit values; the field declaration order differs from it and
 * has no effect.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class RowHeaderUIState : UIState
  {
    #region Constructors

    /// <summary>
    /// Disabled=1, Hot=2, Down=4, First=8, Last=16, Alone=32, Edit=64, Current=128, Insert=256.
    /// Note that Hot comes before Down here, unlike ButtonUIState.
    /// </summary>
    static RowHeaderUIState()
    {
      Disabled = BitVector32.CreateMask();
      Hot = BitVector32.CreateMask( Disabled );
      Down = BitVector32.CreateMask( Hot );
      First = BitVector32.CreateMask( Down );
      Last = BitVector32.CreateMask( First );
      Alone = BitVector32.CreateMask( Last );
      Edit = BitVector32.CreateMask( Alone );
      Current = BitVector32.CreateMask( Edit );
      Insert = BitVector32.CreateMask( Current );
    }

    public RowHeaderUIState( int uiStateFlags )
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

    public bool IsIdle
    {
      get
      {
        // Selection and position bits are ignored, so flags 128 (Current only) is idle.
        return ( !this.IsDisabled && !this.IsHot && !this.IsDown );
      }
    }

    public bool IsUnselected
    {
      get
      {
        // Any one selection bit makes this false: flags 256 (Insert) gives false, and flags 2
        // (Hot) gives true.
        return !( this.IsEdit || this.IsCurrent || this.IsInsert );
      }
    }

    public bool IsEdit
    {
      get
      {
        return m_state[ Edit ];
      }
    }

    public bool IsCurrent
    {
      get
      {
        return m_state[ Current ];
      }
    }

    public bool IsInsert
    {
      get
      {
        return m_state[ Insert ];
      }
    }

    public bool IsFirst
    {
      get
      {
        return m_state[ First ];
      }
    }

    public bool IsLast
    {
      get
      {
        return m_state[ Last ];
      }
    }

    public bool IsAlone
    {
      get
      {
        return m_state[ Alone ];
      }
    }

    public bool IsMiddle
    {
      get
      {
        // Flags 8 (First) is not middle, and flags 64 (Edit only) is.
        return ( !this.IsFirst && !this.IsLast && !this.IsAlone );
      }
    }

    #endregion //Public Members

    #region Internal Members

    public static readonly int Disabled;

    public static readonly int Hot;

    public static readonly int Down;

    public static readonly int Edit;

    public static readonly int Current;

    public static readonly int Insert;

    public static readonly int First;

    public static readonly int Last;

    public static readonly int Alone;

    #endregion //Internal Members
  }
}
