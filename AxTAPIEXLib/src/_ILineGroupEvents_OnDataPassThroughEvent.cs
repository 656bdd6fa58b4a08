using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDataPassThroughEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// A byte count stored as received; zero or negative values are not rejected here.
        /// </summary>
        public int cbBytesRead;

        public _ILineGroupEvents_OnDataPassThroughEvent(TAPIEXLib.TAPICall m_Call, System.Int32 cbBytesRead)
        {
            this.m_Call = m_Call;
            this.cbBytesRead = cbBytesRead;
        }

    }
}
