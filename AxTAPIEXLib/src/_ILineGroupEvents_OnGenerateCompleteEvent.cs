using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnGenerateCompleteEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// An int, not a bool; it is stored as received with no normalisation to zero or one.
        /// </summary>
        public int done;

        public _ILineGroupEvents_OnGenerateCompleteEvent(TAPIEXLib.TAPICall m_Call, System.Int32 done)
        {
            this.m_Call = m_Call;
            this.done = done;
        }

    }
}
