using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnToneDetectedEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// An opaque int passed through unchanged.
        /// </summary>
        public int appSpecific;

        public _ILineGroupEvents_OnToneDetectedEvent(TAPIEXLib.TAPICall m_Call, System.Int32 appSpecific)
        {
            this.m_Call = m_Call;
            this.appSpecific = appSpecific;
        }

    }
}
