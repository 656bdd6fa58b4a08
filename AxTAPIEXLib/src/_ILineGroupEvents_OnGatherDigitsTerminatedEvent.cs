/*
 * Reports the end of digit gathering on a call, with the gathered digits string and the
 * termination reason. The constructor stores all three arguments unchanged, so an empty or null
 * digit string is passed on as is.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnGatherDigitsTerminatedEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public string gatheredDigits;

        public TAPIEXLib.LINEGATHERTERM terminateReason;

        public _ILineGroupEvents_OnGatherDigitsTerminatedEvent(TAPIEXLib.TAPICall m_Call, System.String gatheredDigits, TAPIEXLib.LINEGATHERTERM terminateReason)
        {
            this.m_Call = m_Call;
            this.gatheredDigits = gatheredDigits;
            this.terminateReason = terminateReason;
        }

    }
}
