/*
 * Holds the data of a speech-recognition notification: the call, an event type and a result
 * string. The constructor stores all three as passed, so a null or empty result reaches handlers
 * unchanged.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnSpeechRecognitionEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public TAPIEXLib.SR_EVENT_TYPE iEvent;

        public string sResult;

        public _ILineGroupEvents_OnSpeechRecognitionEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.SR_EVENT_TYPE iEvent, System.String sResult)
        {
            this.m_Call = m_Call;
            this.iEvent = iEvent;
            this.sResult = sResult;
        }

    }
}
