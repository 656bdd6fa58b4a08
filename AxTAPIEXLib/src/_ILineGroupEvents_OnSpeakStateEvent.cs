namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnSpeakStateEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Unchecked enum value, stored exactly as the event source supplied it.
        /// </summary>
        public TAPIEXLib.TTS_SPEAK_STATE newState;

        public _ILineGroupEvents_OnSpeakStateEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TTS_SPEAK_STATE newState)
        {
            this.m_Call = m_Call;
            this.newState = newState;
        }

    }
}
