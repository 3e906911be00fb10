/*
 * Base of every state class. It keeps the flags int in a BitVector32 that derived classes read by
 * mask. ToInt returns the same int, so passing it to a derived constructor recreates an equivalent
 * state.
 */
using System.Collections.Specialized;

namespace Xceed.UI
{
  public abstract class UIState
  {
    #region m_state Protected Member Variable

    /// <summary>
    /// The zero initializer is always replaced by the constructor's value.
    /// </summary>
    protected internal BitVector32 m_state = new BitVector32( 0 );

    #endregion //m_state Protected Member Variable

    #region Constructors

    public UIState( int uiStateFlags )
    {
      m_state = new BitVector32( uiStateFlags );
    }

    #endregion //Constructors

    #region Public Methods

    public int ToInt()
    {
      return m_state.Data;
    }

    #endregion //Public Methods
  }
}
