/*
 * Reads a column header's visual state from UIState's packed flags. The bits are Disabled=1,
 * Down=2, Hot=4, TextLeft=8, TextRight=16, SortAscending=32, SortDescending=64, First=128,
 * Last=256, Alone=512. Text alignment, sort direction and position each have a default case that
 * no bit stores: centered, unsorted and middle. IsTextCentered, IsUnsorted and IsMiddle report
 * that default when none of their group's bits is set.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class ColumnHeaderUIState : UIState
  {
    #region Constructors

    /// <summary>
    /// Each CreateMask call takes the previous mask and returns the next bit up, so this order
    /// alone fixes the values listed above.
    /// </summary>
    static ColumnHeaderUIState()
    {
      Disabled = BitVector32.CreateMask();
      Down = BitVector32.CreateMask( Disabled );
      Hot = BitVector32.CreateMask( Down );
      TextLeft = BitVector32.CreateMask( Hot );
      TextRight = BitVector32.CreateMask( TextLeft );
      SortAscending = BitVector32.CreateMask( TextRight );
      SortDescending = BitVector32.CreateMask( SortAscending );
      First = BitVector32.CreateMask( SortDescending );
      Last = BitVector32.CreateMask( First );
      Alone = BitVector32.CreateMask( Last );
    }

    public ColumnHeaderUIState( int uiStateFlags )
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
        // Alignment, sort and position bits are ignored, so flags 32 (SortAscending only) is idle.
        return ( !this.IsDisabled && !this.IsHot && !this.IsDown );
      }
    }

    public bool IsTextCentered
    {
      get
      {
        // Centered when neither alignment bit is set: flags 4 (Hot only) gives true, and flags 8
        // gives false.
        return !( this.IsTextLeft || this.IsTextRight );
      }
    }

    public bool IsTextLeft
    {
      get
      {
        return m_state[ TextLeft ];
      }
    }

    public bool IsTextRight
    {
      get
      {
        return m_state[ TextRight ];
      }
    }

    public bool IsUnsorted
    {
      get
      {
        // Flags 64 (SortDescending) gives false, and flags 0 gives true.
        return !( this.IsSortAscending || this.IsSortDescending );
      }
    }

    public bool IsSortAscending
    {
      get
      {
        return m_state[ SortAscending ];
      }
    }

    public bool IsSortDescending
    {
      get
      {
        return m_state[ SortDescending ];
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
        // Middle means none of First, Last or Alone is set: flags 2 (Down only) is a middle
        // header, and flags 512 is not.
        return ( !this.IsAlone && !this.IsLast && !this.IsFirst );
      }
    }

    #endregion //Public Members

    #region Internal Members

    public static readonly int Disabled;

    public static readonly int Down;

    public static readonly int Hot;

    public static readonly int TextLeft;

    public static readonly int TextRight;

    public static readonly int SortAscending;

    public static readonly int SortDescending;

    public static readonly int First;

    public static readonly int Last;

    public static readonly int Alone;

    #endregion //Internal Members
  }
}
