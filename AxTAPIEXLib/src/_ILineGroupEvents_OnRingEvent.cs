using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnRingEvent
    {
        /// <summary>
        /// The constructor stores the call reference as given, without a null check, so handlers
        /// must not assume it is set.
        /// </summary>
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Stored exactly as received; no range check is made here.
        /// </summary>
        public int ringCount;

        public _ILineGroupEvents_OnRingEvent(TAPIEXLib.TAPICall m_Call, System.Int32 ringCount)
        {
            this.m_Call = m_Call;
            this.ringCount = ringCount;
        }

    }
}
