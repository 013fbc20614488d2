/*
 * Callback signature receiving the sender and a ValueChangeEvent.
 */
using System;

namespace valdelin.ct
{
	#region Delegate declarations
	public delegate void ValueChangeHandler(Object i_sender, ValueChangeEvent i_event);
	#endregion
}
