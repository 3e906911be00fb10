/*
 * Holds a flags int with no named bits or properties of its own, so only UIState.ToInt reads it
 * back.
 */
namespace Xceed.UI
{
  public class GroupByRowState : UIState 
  {
    #region Constructors

    static GroupByRowState()
    {
    }

    public GroupByRowState( int uiStateFlags )
      : base( uiStateFlags )
    {
    }

    #endregion //Constructors
  }
}
