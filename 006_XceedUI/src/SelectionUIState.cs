/*
 * Reads selection highlighting from UIState's flags with Active=1 and Inactive=2. NotSelected is
 * true when neither bit is set.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public class SelectionUIState : UIState
  {
    #region Constructors

    static SelectionUIState()
    {
      Active = BitVector32.CreateMask();
      Inactive = BitVector32.CreateMask( Active );
    }

    public SelectionUIState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    #endregion //Constructors

    #region Public Members

    public bool IsActive
    {
      get
      {
        return m_state[ Active ];
      }
    }

    public bool IsInactive
    {
      get
      {
        return m_state[ Inactive ];
      }
    }

    public bool NotSelected
    {
      get
      {
        // If both bits are set, IsActive and IsInactive are both true and NotSelected is false.
        return ( !this.IsActive && !this.IsInactive );
      }
    }

    #endregion //Public Members

    #region Internal Members

    public static readonly int Active;

    public static readonly int Inactive;

    #endregion //Internal Members
  }
}
