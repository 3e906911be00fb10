/*
 * Reads a group's expansion and hot state from UIState's flags, with Expanded=1 and Hot=2 from
 * CreateMask. GroupUIState uses 2 for Expanded, so the same int means different things in the two
 * classes.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class NormalGroupUIState : UIState
  {
    #region Constructors

    static NormalGroupUIState()
    {
      Expanded = BitVector32.CreateMask();
      Hot = BitVector32.CreateMask( Expanded );
    }

    public NormalGroupUIState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    #endregion //Constructors

    #region Public Members

    public bool IsHot
    {
      get
      {
        return m_state[ Hot ];
      }
    }

    public bool IsExpanded
    {
      get
      {
        return m_state[ Expanded ];
      }
    }

    public bool IsCollapsed
    {
      get
      {
        // Collapsed is simply the absence of the Expanded bit.
        return !this.IsExpanded;
      }
    }

    public bool IsIdle
    {
      get
      {
        // Only Hot is checked, so an expanded group with flags 1 is idle.
        return ( !this.IsHot );
      }
    }

    #endregion //Public Members

    #region Internal Members

    public static readonly int Expanded;

    public static readonly int Hot;

    #endregion //Internal Members
  }
}
