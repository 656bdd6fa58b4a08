using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnSilenceStartEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Kept as the raw int received; the class applies no conversion or unit.
        /// </summary>
        public int starttime;

        public _ILineGroupEvents_OnSilenceStartEvent(TAPIEXLib.TAPICall m_Call, System.Int32 starttime)
        {
            this.m_Call = m_Call;
            this.starttime = starttime;
        }

    }
}
