/*
 * Holds the data of a device-specific notification that carries both a call and a line plus three
 * int parameters. The constructor stores all five arguments unchanged and gives the parameters no
 * meaning, so interpreting them is left to the code that reads these public fields.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDevSpecificEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public TAPIEXLib.TAPILine m_Line;

        public int lParam1;

        public int lParam2;

        public int lParam3;

        public _ILineGroupEvents_OnDevSpecificEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPILine m_Line, System.Int32 lParam1, System.Int32 lParam2, System.Int32 lParam3)
        {
            this.m_Call = m_Call;
            this.m_Line = m_Line;
            this.lParam1 = lParam1;
            this.lParam2 = lParam2;
            this.lParam3 = lParam3;
        }

    }
}
