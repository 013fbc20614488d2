/*
 * Delegate signature for timer callbacks, taking a source and EventArgs.
 */
using System;

namespace valdelin.ct
{
#region Delegate declarations
public delegate void TimerHandler(Object source, System.EventArgs eventArgs);
#endregion
}
