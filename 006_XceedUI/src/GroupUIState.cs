/*
 * Reads a group's expansion from UIState's flags using the fixed mask 2 rather than a CreateMask
 * result, so the value-1 bit is never read here. IsCollapsed is the plain negation, so flags 0
 * means collapsed.
 */
namespace Xceed.UI
{
  public class GroupUIState : UIState
  {
    #region Constructors

    public GroupUIState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    #endregion //Constructors

    #region Public Members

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
        return !this.IsExpanded;
      }
    }

    #endregion //Public Members

    #region Internal Members

    public static readonly int Expanded = 2;

    #endregion //Internal Members
  }
}
