using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnTTYDetectionEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// The character arrives as an int, not a char; convert it before use as text.
        /// </summary>
        public int recvChar;

        public _ILineGroupEvents_OnTTYDetectionEvent(TAPIEXLib.TAPICall m_Call, System.Int32 recvChar)
        {
            this.m_Call = m_Call;
            this.recvChar = recvChar;
        }

    }
}
