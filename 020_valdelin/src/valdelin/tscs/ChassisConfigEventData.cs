using System;

namespace valdelin.tscs
{
    /// <summary>
    /// The object a ChassisConfig waits on while the IMMonitor timer runs, and that the timer
    /// hands back to ProcessTimerEvent.
    /// </summary>
    internal class ChassisConfigEventData
    {
        public ChassisConfigEventData()
        {
        }
    }
}
