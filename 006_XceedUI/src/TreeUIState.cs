/*
 * Reads a tree node's expansion from UIState's flags with the fixed mask 2, the same value
 * GroupUIState uses. IsCollapsed is the negation of IsExpanded.
 */
namespace Xceed.UI
{
  public class TreeUIState : UIState
  {
    public TreeUIState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    public bool IsExpanded
    {
      get
      {
        return m_state[ Expanded ];
      }
    }

    /// <summary>
    /// Virtual, so a derived class can define collapsed apart from IsExpanded.
    /// </summary>
    public virtual bool IsCollapsed
    {
      get
      {
        return !this.IsExpanded;
      }
    }

    public static readonly int Expanded = 2;
  }
}
