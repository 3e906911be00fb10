/*
 * Event data that carries a value reported by an editor control, together with the value's type.
 * DataRowTemplate forwards both to its CellEditorValueChanged subscribers.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls
{
	public class ControlValueChangedEventArgs : EventArgs
	{
		public ControlValueChangedEventArgs( Type controlValueType, object controlValue )
		{
			ControlValueType = controlValueType;
			ControlValue = controlValue;
		}
		//----------------------------------------------------------------------------------				
		public Type ControlValueType { get; protected set; }
		public object ControlValue { get; protected set; }		
		//----------------------------------------------------------------------------------				
	}
}
