/*
 * Holds the data of one digit notification on a call: key code, digit mode and tick count. The
 * constructor stores them as given, with no range checks, so any int value, negative included,
 * passes to handlers through writable public fields.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDTMFEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public int keyCode;

        public TAPIEXLib.TAPI_DIGITMODE digitMode;

        public int tickCount;

        public _ILineGroupEvents_OnDTMFEvent(TAPIEXLib.TAPICall m_Call, System.Int32 keyCode, TAPIEXLib.TAPI_DIGITMODE digitMode, System.Int32 tickCount)
        {
            this.m_Call = m_Call;
            this.keyCode = keyCode;
            this.digitMode = digitMode;
            this.tickCount = tickCount;
        }

    }
}
