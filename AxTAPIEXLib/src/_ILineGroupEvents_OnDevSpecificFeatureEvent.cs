/*
 * Holds the data of a device-specific feature notification that, unlike the call-based events,
 * references only a line, plus three uninterpreted int parameters; the constructor stores all four
 * arguments in public fields without checks.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDevSpecificFeatureEvent
    {
        public TAPIEXLib.TAPILine m_Line;

        public int lParam1;

        public int lParam2;

        public int lParam3;

        public _ILineGroupEvents_OnDevSpecificFeatureEvent(TAPIEXLib.TAPILine m_Line, System.Int32 lParam1, System.Int32 lParam2, System.Int32 lParam3)
        {
            this.m_Line = m_Line;
            this.lParam1 = lParam1;
            this.lParam2 = lParam2;
            this.lParam3 = lParam3;
        }
    }
}
