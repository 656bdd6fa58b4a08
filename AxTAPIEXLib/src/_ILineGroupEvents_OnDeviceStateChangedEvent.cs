/*
 * Pairs a line, not a call, with its new device state; the constructor stores both arguments in
 * public fields without validation or null checks.
 */
namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDeviceStateChangedEvent
    {
        public TAPIEXLib.TAPILine m_Line;

        public TAPIEXLib.LINEDEVSTATE deviceState;

        public _ILineGroupEvents_OnDeviceStateChangedEvent(TAPIEXLib.TAPILine m_Line, TAPIEXLib.LINEDEVSTATE deviceState)
        {
            this.m_Line = m_Line;
            this.deviceState = deviceState;
        }

    }
}
