/*
 * Forwards calls of GenericHandleEvent to EventFired. The argument is cast with as, so a
 * non-EventArgs object reaches subscribers as null, and nothing is raised when there are no
 * subscribers.
 */
using System;

namespace Xceed.Validation
{
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  [System.ComponentModel.Browsable( false )]
  public class GridEvent
  {
    //******************************************************* CONSTRUCTOR

    public GridEvent()
    {
    }

    //******************************************************* PUBLIC EVENTS

    public event EventHandler EventFired;

    //******************************************************** PUBLIC METHODS

    public void GenericHandleEvent( object sender, object eventArgs )
    {
      if( this.EventFired != null )
        this.EventFired( sender, eventArgs as EventArgs );
    }
  }
}
