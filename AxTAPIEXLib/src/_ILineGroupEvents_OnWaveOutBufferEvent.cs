using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnWaveOutBufferEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Stored as received; zero or negative values are not rejected here.
        /// </summary>
        public int bufferSize;

        public _ILineGroupEvents_OnWaveOutBufferEvent(TAPIEXLib.TAPICall m_Call, System.Int32 bufferSize)
        {
            this.m_Call = m_Call;
            this.bufferSize = bufferSize;
        }

    }
}
