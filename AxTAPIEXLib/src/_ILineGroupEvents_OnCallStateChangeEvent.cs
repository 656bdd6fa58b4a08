namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnCallStateChangeEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Unchecked enum value; handlers should cope with members they do not expect.
        /// </summary>
        public TAPIEXLib.TAPI_CALLSTATE newState;

        public _ILineGroupEvents_OnCallStateChangeEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPI_CALLSTATE newState)
        {
            this.m_Call = m_Call;
            this.newState = newState;
        }

    }
}
