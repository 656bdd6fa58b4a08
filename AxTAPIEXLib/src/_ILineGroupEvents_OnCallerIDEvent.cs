/*
 * Holds the data of a caller-ID notification: the call plus caller name and number strings. The
 * constructor stores them exactly as passed, so null or empty strings reach handlers unchanged,
 * and the public fields stay writable.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnCallerIDEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public string callerName;

        public string callerNumber;

        public _ILineGroupEvents_OnCallerIDEvent(TAPIEXLib.TAPICall m_Call, System.String callerName, System.String callerNumber)
        {
            this.m_Call = m_Call;
            this.callerName = callerName;
            this.callerNumber = callerNumber;
        }

    }
}
