/*
 * Marks the end of a silence period on a call, with an int end time and duration; the constructor
 * stores all three arguments unchanged and does not check that they are consistent.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnSilenceEndEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public int endtime;

        public int duration;

        public _ILineGroupEvents_OnSilenceEndEvent(TAPIEXLib.TAPICall m_Call, System.Int32 endtime, System.Int32 duration)
        {
            this.m_Call = m_Call;
            this.endtime = endtime;
            this.duration = duration;
        }

    }
}
